using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Reuses every DrawBounds setting; only the drawing differs.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Draw Bounds Frame")]
    [Help("en", "Draws the 2D frame of the bounding cube of the specified Object.")]
    [Help("es", "Dibuja el marco 2D del cubo que delimita al objeto especificado.")]
    public class DrawBoundsFrame
        : DrawBounds
    {
        /// <summary>
        /// Draws the box's face across x and y, at its center's depth: the frame a 2D view shows.
        /// </summary>
        protected override void Draw(Bounds bounds)
        {
            Gizmos.DrawWireCube(bounds.center, new Vector3(bounds.size.x, bounds.size.y, 0));
        }
    }
}
