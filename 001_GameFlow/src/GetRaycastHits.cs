/*
 * Casts a GameFlow Ray into the scene with Physics.RaycastAll and appends each hit to the list
 * resolved by ListAction, converted to the form chosen by OutputType. The instance Execute
 * resolves the ray and gathers the settings, then delegates to the public static Execute. Other
 * code can call the static Execute with its own ray, mask, list and type.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Añade a una lista (@GameFlow{List}) dada los impactos resultantes de lanzar el rayo (@GameFlow{Ray}) especificado.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Raycast Hits")]
    [Help("en", "Adds to a given @GameFlow{List} the resulting hits after casting the specified @GameFlow{Ray}.")]
    [Help("es", "Añade a una lista (@GameFlow{List}) dada los impactos resultantes de lanzar el rayo (@GameFlow{Ray}) especificado.")]
    public class GetRaycastHits : ListAction
    {
        public enum OutputType
        {
            Colliders, Distances, GameObjects, ImpactPoints, RaycastHits, Rigidbodies, Transforms
        }
        
        [SerializeField] private Ray _ray;
        [SerializeField] private Variable _rayVar;
        [SerializeField] private LayerMask _layers;
        [SerializeField] private OutputType _outputType = OutputType.GameObjects;

        protected override void OnReset()
        {
            // Reset assigns the default mask as an integer, which LayerMask converts implicitly.
            _layers = 65531;
        }

        public override void Execute()
        {
            Execute(_rayVar.GetValue(_ray) as Ray, _layers, GetList(), _outputType);
        }

        /// <summary>
        /// Returns without touching the list when the ray or the list is null. With no hits the
        /// list's type is still set, but nothing is added.
        /// </summary>
        public static void Execute(Ray ray, LayerMask layers, List list, OutputType outputType)
        {
            if (ray == null)
                return;

            if (list == null)
                return;

            UnityEngine.Ray _ray = ray.ToUnityRay();
            // The cast distance is the ray's own length. RaycastAll does not guarantee any order
            // of hits, so the list order need not follow distance.
            UnityEngine.RaycastHit[] _hits = Physics.RaycastAll(_ray, ray.length, layers);

            switch(outputType)
            {
                case OutputType.Colliders :
                    // Each branch sets the list's element type before appending, so the list
                    // records the kind of value it holds.
                    list.type = typeof(Collider);
                    for (int i = 0; i < _hits.Length; i++)
                        list.AddValue(_hits[i].collider);
                    break;

                case OutputType.Distances :
                    list.type = typeof(float);
                    for (int i = 0; i < _hits.Length; i++)
                        list.AddValue(_hits[i].distance);
                    break;

                case OutputType.GameObjects :
                    list.type = typeof(GameObject);
                    for (int i = 0; i < _hits.Length; i++)
                        list.AddValue(_hits[i].collider.gameObject);
                    break;

                case OutputType.ImpactPoints :
                    list.type = typeof(Vector3);
                    for (int i = 0; i < _hits.Length; i++)
                        list.AddValue(_hits[i].point);
                    break;
                    
                case OutputType.RaycastHits :
                    list.type = typeof(RaycastHit);
                    for (int i = 0; i < _hits.Length; i++)
                    {
                        // Each Unity hit is wrapped in a new GameFlow RaycastHit through
                        // CreateInstance, matching the type set on the list.
                        RaycastHit _rayhit = RaycastHit.CreateInstance(_hits[i]);
                        list.AddValue(_rayhit);
                    }
                    break;

                case OutputType.Rigidbodies :
                    list.type = typeof(Rigidbody);
                    // A hit collider with no attached Rigidbody adds a null entry.
                    for (int i = 0; i < _hits.Length; i++)
                        list.AddValue(_hits[i].rigidbody);
                    break;

                case OutputType.Transforms :
                    list.type = typeof(Transform);
                    for (int i = 0; i < _hits.Length; i++)
                        list.AddValue(_hits[i].transform);
                    break;
            }
        }
    }
}
