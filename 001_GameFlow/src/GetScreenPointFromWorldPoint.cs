/*
 * Projects a world position onto the screen through the main camera and writes the pixel position
 * to _output. The static Execute overload does the projection, so other code can call it without
 * an action instance.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Screen Point From World Point")]
    [Help("en", "Get a 2D screen point from the specified 3D world point.")]
    [Help("es", "Obtiene un punto 2D de pantalla a partir del punto 3D especificado.")]
    public class GetScreenPointFromWorldPoint : Action, IExecutableInEditor
    {
        [SerializeField] private Vector3 _position;
        [SerializeField] private Variable _positionVar;
        [SerializeField] private Variable _output;

        /// <summary>
        /// Current position.
        /// </summary>
        public Vector3 position
        {
            get { return _positionVar.GetValue(_position); }
        }


        /// <summary>
        /// Execute the action.
        /// </summary>
        public override void Execute()
        {
            if (_output == null)
                return;

            _output.SetValue(Execute(position));
        }


        /// <summary>
        /// Execute the action.
        /// </summary>
        /// <param name="position">Position.</param>
        public static Vector2 Execute(Vector3 position)
        {
            // Vector2.zero is also the bottom-left pixel, so this value by itself does not show
            // that no camera was found.
            if (Camera.main == null)
                return Vector2.zero;

            // WorldToScreenPoint returns a Vector3 whose z is the distance in front of the camera.
            // The implicit conversion to Vector2 drops z and leaves pixels measured from the
            // bottom-left corner.
            return Camera.main.WorldToScreenPoint(position);
        }
    }
}
