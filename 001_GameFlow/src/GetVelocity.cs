namespace GameFlow
{
    using UnityEngine;

    /// <summary>
    /// An action that get the velocity of a rigidbody.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Velocity")]
    [Help("en", "Gets the velocity of the object containing the specified @UnityManual{Rigidbody} component.")]
    [Help("es", "Obtiene la velocidad del objeto que contiene al @UnityManual{Rigidbody} especificado.")]
    public class GetVelocity : Action, IExecutableInEditor
    {
        [SerializeField]
        private Rigidbody _target;

        [SerializeField]
        private Variable _targetVar;

        [SerializeField]
        private Variable _output;

        /// <summary>
        /// Called to get the default settings of this action.
        /// </summary>
        protected override void OnReset()
        {
        }

        public override void Setup()
        {
        }

        /// <summary>
        /// Called when action is executed.
        /// </summary>
        public override void Execute()
        {
            // Without an output there is nowhere to store the result, so the rigidbody is never
            // looked up.
            if (_output == null) return;

            Rigidbody target = _target;

            if (target == null)
            {
                target = _targetVar.GetValueAsComponent(_target, typeof(Rigidbody)) as Rigidbody;
            }

            // If no Rigidbody resolves, the output keeps its previous value.
            if (target != null)
            {
                _output.SetValue(target.velocity);
            }
        }
    }
}
