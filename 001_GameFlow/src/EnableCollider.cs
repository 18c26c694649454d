/*
 * Enables a Collider read from _targetVar or the serialized _target; the static Execute does the
 * null-checked assignment so other code can reuse it.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Enable Collider")]
    [Help("en", "Enables the specified Collider component.")]
    [Help("es", "Habilita el componente Collider especificado.")]
    public class EnableCollider
        : Action, IExecutableInEditor
    {
        [SerializeField]
        private Collider _target;

        [SerializeField]
        private Variable _targetVar;
        
        public override void Execute()
        {
            Execute(_targetVar.GetValueAsComponent(_target, typeof(Collider)) as Collider);
        }

        public static void Execute(Collider collider)
        {
            // A null collider is ignored, including a Variable value that is not a Collider.
            if (collider != null)
                collider.enabled = true;
        }
    }
}
