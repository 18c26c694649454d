/*
 * Counts how many colliders a GameFlow Ray hits within its length on the chosen layers and stores
 * the count in the output Variable. The static Execute does the cast and can be called on its own;
 * it returns 0 for a null ray.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Devuelve el número de impactos tras lanzar el rayo (@GameFlow{Ray}) especificado.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Raycast Hits Count")]
    [Help("en", "Get the number of impacts after casting the specified @GameFlow{Ray}.")]
    [Help("es", "Devuelve el número de impactos tras lanzar el rayo (@GameFlow{Ray}) especificado.")]
    public class GetRaycastHitsCount : ListAction
    {
        [SerializeField] private Ray _ray;
        [SerializeField] private Variable _rayVar;
        [SerializeField] private LayerMask _layers;
        [SerializeField] private Variable _output;

        protected override void OnReset()
        {
            // Reset assigns the default mask as an integer.
            _layers = 65531;
        }

        public override void Execute()
        {
            if (_output == null)
                return;

            _output.SetValue(Execute(_rayVar.GetValue(_ray) as Ray, _layers));
        }

        public static int Execute(Ray ray, LayerMask layers)
        {
            if (ray == null)
                return 0;

            UnityEngine.Ray _ray = ray.ToUnityRay();
            UnityEngine.RaycastHit[] _hits = Physics.RaycastAll(_ray, ray.length, layers);
            // Only the number of hits is kept; the hit data itself is discarded.
            return _hits.Length;
        }
    }
}
