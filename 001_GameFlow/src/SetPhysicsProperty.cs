using UnityEngine;

namespace GameFlow
{
    [Help("es", "Modifica una propiedad de los ajustes globales de Física.")]
    [Help("en", "Sets a property of the global Physics Settings.")]
    [AddComponentMenu("GameFlow/Actions/Set Physics Property")]
    public class SetPhysicsProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Represents the possible physics properties.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Relative velocity below which colliding objects will not bounce.
            /// </summary>
            BounceThreshold,

            /// <summary>
            /// Global physics engine gravity.
            /// </summary>
            Gravity,

            /// <summary>
            /// Determines how accurately Rigidbody joints are resolved.
            /// </summary>
            SolverIterationCount,
        }

        [SerializeField] float _floatValue;
        [SerializeField] int _intValue;
        [SerializeField] Variable _valueVar;
        /// <summary>
        /// Gravity is the default selection, matching the default vector below.
        /// </summary>
        [SerializeField] Property _property = Property.Gravity;
        /// <summary>
        /// Default gravity of 9.81 downward on Y, so choosing Gravity without editing keeps a
        /// typical Earth-like setting.
        /// </summary>
        [SerializeField] Vector3 _vector3Value = new Vector3(0.0f, -9.81f, 0.0f);

        /// <summary>
        /// Executes this action.
        /// </summary>
        public override void Execute()
        {
            // These are global Physics settings, so the change affects every physics object in the
            // scene, not only this GameObject.
            switch (_property)
            {
                case Property.BounceThreshold:

                    Physics.bounceThreshold = _valueVar.GetValue(_floatValue);

                    break;

                case Property.Gravity:

                    Physics.gravity = _valueVar.GetValue(_vector3Value);

                    break;

                case Property.SolverIterationCount:

                    Physics.solverIterationCount = _valueVar.GetValue(_intValue);

                    break;
            }
        }
    }
}
