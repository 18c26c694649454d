/*
 * Reads one of twenty-two Rigidbody values and writes it into _output. Execute takes the body from
 * _sourceVar when one is bound and otherwise uses the _source reference, which OnReset fills from
 * the same GameObject. With no body it writes nothing. Both quaternion values are converted to
 * Euler angles before they are stored, so rotations always reach the output as a Vector3.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Rigidbody Property")]
    [Help("en", "Gets a property of the specified @UnityManual{Rigidbody} component.")]
    [Help("es", "Lee una propiedad del componente @UnityManual{Rigidbody} especificado.")]
    public class GetRigidbodyProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Defines a Rigidbody property.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Members are serialized by integer, so new ones must go at the end to keep existing
            /// actions reading the same property.
            /// </summary>
            AngularDrag,
            AngularVelocity,
            CenterOfMass,
            CollisionDetectionMode,
            Constraints,
            DetectCollisions,
            Drag,
            FreezeRotation,
            InertiaTensor,
            InertiaTensorRotation,
            Interpolation,
            IsKinematic,
            IsSleeping,
            Mass,
            MaxAngularVelocity,
            Position,
            Rotation,
            SolverIterationCount,
            UseConeFriction,
            UseGravity,
            Velocity,
            WorldCenterOfMass
        }

        #region Member Variables

        [SerializeField] private Rigidbody _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;
        [SerializeField] private Variable _output;

        #endregion


        protected override void OnReset()
        {
            // Picks up a Rigidbody on the same GameObject, or leaves the reference null when there
            // is none.
            _source = GetComponent<Rigidbody>();
        }


        public override void Setup()
        {
        }

        /// <summary>
        /// Execute the action.
        /// </summary>
        public override void Execute()
        {
            Rigidbody source = _source;
            // A bound variable wins over the direct reference.
            if(_sourceVar != null) source = _sourceVar.GetValueAsComponent(_source, typeof(Rigidbody)) as Rigidbody;
            // Covers a missing reference and also a bound value that the as cast rejects, since
            // that cast yields null.
            if(source == null) return;

            switch(_property)
            {
                case Property.AngularDrag: _output.SetValue(source.angularDrag); break;
                case Property.AngularVelocity: _output.SetValue(source.angularVelocity); break;
                case Property.CenterOfMass: _output.SetValue(source.centerOfMass); break;
                case Property.CollisionDetectionMode: _output.SetValue(source.collisionDetectionMode); break;
                case Property.Constraints: _output.SetValue(source.constraints); break;
                case Property.DetectCollisions: _output.SetValue(source.detectCollisions); break;
                case Property.Drag: _output.SetValue(source.drag); break;
                case Property.FreezeRotation: _output.SetValue(source.freezeRotation); break;
                case Property.InertiaTensor: _output.SetValue(source.inertiaTensor); break;
                // Quaternions become Euler angles in degrees, each between 0 and 360, so a -90
                // degree turn about Y reads back as (0, 270, 0).
                case Property.InertiaTensorRotation: _output.SetValue(source.inertiaTensorRotation.eulerAngles); break;
                case Property.Interpolation: _output.SetValue(source.interpolation); break;
                case Property.IsKinematic: _output.SetValue(source.isKinematic); break;
                // Sleep state comes from a method call rather than a property and reports whether
                // physics has put the body to rest.
                case Property.IsSleeping: _output.SetValue(source.IsSleeping()); break;
                case Property.Mass: _output.SetValue(source.mass); break;
                case Property.MaxAngularVelocity: _output.SetValue(source.maxAngularVelocity); break;
                // Rigidbody.position is the physics body's position, which can differ from the
                // Transform's position while interpolation is active.
                case Property.Position: _output.SetValue(source.position); break;
                case Property.Rotation: _output.SetValue(source.rotation.eulerAngles); break;
                case Property.SolverIterationCount: _output.SetValue(source.solverIterationCount); break;
                case Property.UseConeFriction: _output.SetValue(source.useConeFriction); break;
                case Property.UseGravity: _output.SetValue(source.useGravity); break;
                case Property.Velocity: _output.SetValue(source.velocity); break;
                // This is centerOfMass expressed in world space, while CenterOfMass above is local
                // to the body.
                case Property.WorldCenterOfMass: _output.SetValue(source.worldCenterOfMass); break;
            }
        }
    }
}
