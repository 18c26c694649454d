/*
 * Enables a Behaviour read from _targetVar or the serialized _target; the static Execute is also
 * called for each entry by EnableBehavioursInList.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Enable Behaviour")]
    [Help("en", "Enables the specified Behaviour component.")]
    [Help("es", "Activa el componente de comportamiento (Behaviour) especificado.")]
    public class EnableBehaviour
        : Action, IExecutableInEditor
    {
        [SerializeField]
        private Behaviour _target;

        [SerializeField]
        private Variable _targetVar;
        
        public override void Execute()
        {
            Execute(_targetVar.GetValueAsComponent(_target, typeof(Behaviour)) as Behaviour);
        }

        public static void Execute(Behaviour behaviour)
        {
            // A null is skipped, including a value whose cast to Behaviour fails.
            if (behaviour != null)
                behaviour.enabled = true;
        }
    }
}
