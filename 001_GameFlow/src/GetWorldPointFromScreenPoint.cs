/*
 * Converts a screen position into the world point hit by a ray cast from the main camera through
 * it, and stores that point in the output.
 */
namespace GameFlow
{
    using UnityEngine;

    [Help("es", "Obtiene un punto 3D a partir del punto de pantalla 2D especificado.")]
    [Help("en", "Get a 3D world point from the specified 2D screen point.")]
    [AddComponentMenu("GameFlow/Actions/Get World Point From Screen Point")]
    public class GetWorldPointFromScreenPoint : Action, IExecutableInEditor
    {
        [SerializeField]
        private Vector2 _position;

        [SerializeField]
        private Variable _positionVar;

        [SerializeField]
        private Variable _output;

        protected override void OnReset()
        {
        }

        public override void Setup()
        {
        }

        public override void Execute()
        {
            if (_output == null) return;
            Vector2 position = _positionVar.GetValue(_position);
            // The screen position is in pixels, and Camera.main is the enabled camera tagged
            // MainCamera. z is 0 because only the ray through the point is needed.
            UnityEngine.Ray ray = Camera.main.ScreenPointToRay(new Vector3(position.x, position.y, 0.0f));
            UnityEngine.RaycastHit hit;

            // If the ray hits no collider, the output keeps its previous value.
            if (Physics.Raycast(ray, out hit))
            {
                _output.SetValue(hit.point);
            }
        }
    }
}
