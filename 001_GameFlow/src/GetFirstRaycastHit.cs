/*
 * Casts a GameFlow Ray into the physics scene and reports the nearest hit, in the form chosen by
 * _outputType. The instance Execute resolves the ray from _rayVar or _ray and writes the result.
 * The static overload converts the ray to a Unity ray, casts it up to its length against the layer
 * mask, sorts the hits and picks the first one.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get First Raycast Hit")]
    [Help("es", "Devuelve el primer impacto resultado de lanzar el rayo (@GameFlow{Ray}) especificado")]
    [Help("en", "Gets the first hit after casting the specified @GameFlow{Ray}.")]
    public class GetFirstRaycastHit : Action
    {
        public enum OutputType
        {
            Collider,
            GameObject,
            RaycastHit,
            Rigidbody,
            Transform
        }

        [SerializeField] Ray _ray;
        [SerializeField] Variable _rayVar;
        [SerializeField] LayerMask _layers;
        [SerializeField] Variable _output;
        /// <summary>
        /// The nearest hit's GameObject is the default output form.
        /// </summary>
        [SerializeField] OutputType _outputType = OutputType.GameObject;

        protected override void OnReset()
        {
            // Layer mask applied when the component is reset. Only colliders on layers included in
            // it can be hit.
            _layers = 65531;
        }

        public override void Execute()
        {
            if (_output == null)
            {
                return;
            }

            _output.SetValue(Execute(_rayVar.GetValue(_ray) as Ray, _layers, _outputType));
        }

        public static Object Execute(Ray ray, LayerMask layers, OutputType outputType)
        {
            if (ray == null)
            {
                return null;
            }

            UnityEngine.Ray source = ray.ToUnityRay();
            // RaycastAll returns an empty array when nothing is hit, which the following check
            // handles.
            UnityEngine.RaycastHit[] hits = Physics.RaycastAll(source, ray.length, layers);
            if (hits.Length == 0)
            {
                return null;
            }
            // RaycastAll gives the hits in no particular order: the first hit is the nearest.
            System.Array.Sort(hits, (a, b) => a.distance.CompareTo(b.distance));

            switch (outputType)
            {
                case OutputType.Collider:
                    return hits[0].collider;
                case OutputType.GameObject:
                    return hits[0].collider.gameObject;
                case OutputType.RaycastHit:
                    // Wraps Unity's RaycastHit struct in a RaycastHit object created from the
                    // nearest hit, so it can be returned as a UnityEngine.Object.
                    RaycastHit hit = RaycastHit.CreateInstance(hits[0]);
                    return hit;
                case OutputType.Rigidbody:
                    // rigidbody is null when the hit collider has no attached Rigidbody.
                    return hits[0].rigidbody;
                case OutputType.Transform:
                    return hits[0].transform;
                default:
                    return null;
            }
        }
    }
}
