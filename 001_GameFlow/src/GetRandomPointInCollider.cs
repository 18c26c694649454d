/*
 * Resolves a Collider from the target field or its Variable and writes a random point inside it to
 * the output, using RandomUtils for the sampling. Only box and sphere colliders are handled; any
 * other collider type, or no collider, leaves the output unchanged.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Devuelve un punto aleatorio dentro del espacio del Collider.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Random Point In Collider")]
    [Help("en", "Get a random point inside the space of the specified Collider.")]
    [Help("es", "Devuelve un punto aleatorio dentro del espacio del Collider.")]
    public class GetRandomPointInCollider : Action, IExecutableInEditor
    {
        [SerializeField] private Collider _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Variable _output;
        
        public override void Setup() { }

        public override void Execute()
        {
            var _collider = _targetVar.GetValueAsComponent(_target, typeof(Collider)) as Collider;

            // The box case is tested first and returns early, so at most one point is written per
            // call.
            var _box = _collider as BoxCollider;
            if (_box != null)
            {
                _output.SetValue(RandomUtils.GetRandomPointInCollider(_box));
                return;
            }

            var _sphere = _collider as SphereCollider;
            if (_sphere != null)
            {
                _output.SetValue(RandomUtils.GetRandomPointInCollider(_sphere));
                return;
            }
        }
    }
}
