/*
 * Draws a Collider as a wire gizmo. The collider comes from _colliderVar or the serialized
 * _collider, and reset points it at the collider on the action's own GameObject. The colours
 * likewise come from Variables or fields.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Draw Collider")]
    [Help("en", "Draws the specified @UnityManual{Collider}.")]
    [Help("es", "Dibuja el @UnityManual{Collider} especificado.")]
    public class DrawCollider
        : DrawGizmosAction
    {
        [SerializeField]
        private Collider _collider;

        [SerializeField]
        private Variable _colliderVar;

        /// <summary>
        /// Color.clear is fully transparent, so by default nothing visible is drawn while the
        /// object is selected; the unselected default is white.
        /// </summary>
        [SerializeField]
        private Color _selectedColor = Color.clear;

        [SerializeField]
        private Color _unselectedColor = Color.white;

        [SerializeField]
        private Variable _selectedColorVar;

        [SerializeField]
        private Variable _unselectedColorVar;

        public Collider target
        {
            get
            {
                return (_colliderVar.GetValueAsComponent(_collider, typeof(Collider)) as Collider);
            }
        }

        public Color selectedColor
        {
            get
            {
                return _selectedColorVar.GetValue(_selectedColor);
            }
        }

        public Color unselectedColor
        {
            get
            {
                return _unselectedColorVar.GetValue(_unselectedColor);
            }
        }

        /// <summary>
        /// Draws the collider in the selected colour when the engine draws the gizmos of the
        /// selected object: a sphere collider as its sphere, any other as its world box.
        /// </summary>
        public override void Execute()
        {
            Collider c = target;

            if (c == null)
            {
                return;
            }

            // The world-space, axis-aligned bounds serve every shape, so a rotated box collider
            // shows as the larger box that encloses it.
            Bounds bounds = c.bounds;
            Gizmos.color = DrawGizmosProgram.selected ? selectedColor : unselectedColor;

            if (c is SphereCollider)
            {
                // The radius is half the box width: a sphere of radius 0.5 on an object scaled by
                // 3 gives bounds 3 wide, drawn with radius 1.5.
                Gizmos.DrawWireSphere(bounds.center, bounds.size.x / 2);
            }
            else
            {
                Gizmos.DrawWireCube(bounds.center, bounds.size);
            }
        }

        protected override void OnReset()
        {
            _collider = gameObject.GetComponent<Collider>();
        }
    }
}
