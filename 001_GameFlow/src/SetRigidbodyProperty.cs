/*
 * Sets one chosen property of a Rigidbody when the action runs, and it can also run in the editor.
 * The body is the serialized _target unless a _targetVar is bound, in which case the variable
 * resolves it. Values come from _valueVar, which is given one of a few typed serialized fields
 * shared by all properties of that type. Rotation-like properties take Euler angles and convert
 * them to quaternions. Constraints are rebuilt from a stored integer bit mask.
 */
using System;
using GameFlow;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the specified @UnityManual{Rigidbody}.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Set Rigidbody Property")]
    [Help("en", "Sets a property of the specified @UnityManual{Rigidbody}.")]
    [Help("es", "Modifica una propiedad de la @UnityManual{Rigidbody} especificada.")]
    public class SetRigidbodyProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Each name maps to one case in Execute; a value with no case writes nothing.
        /// </summary>
        public enum Property
        {
            AngularDrag,
            AngularVelocity,
            CenterOfMass,
            CollisionDetectionMode,
            Constraints,
            DetectCollisions,
            Density,
            Drag,
            FreezeRotation,
            InertiaTensor,
            InertiaTensorRotation,
            Interpolation,
            IsKinematic,
            Mass,
            MaxAngularVelocity,
            Position,
            Rotation,
            SolverIterationCount,
            UseConeFriction,
            UseGravity,
            Velocity
        }

        /// <summary>
        /// Set by OnReset to the Rigidbody on the same GameObject, or null when there is none.
        /// </summary>
        [SerializeField] private Rigidbody _target = null;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Property _property;

        /// <summary>
        /// Used only by SolverIterationCount.
        /// </summary>
        [SerializeField] private int _intValue;
        /// <summary>
        /// Shared by AngularDrag, Density, Drag, Mass and MaxAngularVelocity.
        /// </summary>
        [SerializeField] private float _floatValue;
        /// <summary>
        /// Shared by DetectCollisions, FreezeRotation, IsKinematic, UseConeFriction and UseGravity.
        /// </summary>
        [SerializeField] private bool _boolValue;
        /// <summary>
        /// Shared by seven properties; for InertiaTensorRotation and Rotation it holds Euler angles
        /// in degrees.
        /// </summary>
        [SerializeField] private Vector3 _vector3Value;
        [SerializeField] private CollisionDetectionMode _collisionDetectionModeValue;
        /// <summary>
        /// Stored as a plain int bit mask; only bits 2, 4, 8, 16, 32 and 64 are read when building
        /// constraints, and bit 1 or any higher bits are ignored.
        /// </summary>
        [SerializeField] private int _rigidbodyConstraintsValue;
        [SerializeField] private RigidbodyInterpolation _rigidbodyInterpolationValue;

        [SerializeField] private Variable _valueVar;

        protected override void OnReset()
        {
            _target = GetComponent<Rigidbody>();
        }

        public override void Setup()
        {
        }

        /// <summary>
        /// A bound variable wins over the serialized reference, and nothing happens if both fail.
        /// </summary>
        public override void Execute()
        {
            // Starts from the serialized reference so an unbound variable leaves it in use.
            var t = _target;
            if (_targetVar != null)
            {
                t = _targetVar.GetValueAsComponent(_target, typeof(Rigidbody)) as Rigidbody;
            }
            if (t == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.AngularDrag:
                    t.angularDrag = _valueVar.GetValue(_floatValue);
                    break;
                case Property.AngularVelocity:
                    t.angularVelocity = _valueVar.GetValue(_vector3Value);
                    break;
                case Property.CenterOfMass:
                    t.centerOfMass = _valueVar.GetValue(_vector3Value);
                    break;
                case Property.CollisionDetectionMode:
                    t.collisionDetectionMode = (CollisionDetectionMode)_valueVar.GetValue((Enum)_collisionDetectionModeValue);
                    break;
                case Property.Constraints:
                    // Maps each tested bit to one freeze flag, e.g. a mask of 18 (2 + 16) gives
                    // FreezePositionX | FreezeRotationX; a mask of 0 gives no constraints.
                    RigidbodyConstraints constraints = ((_rigidbodyConstraintsValue & 2) == 0 ? 0 : RigidbodyConstraints.FreezePositionX) |
					                                   ((_rigidbodyConstraintsValue & 4) == 0 ? 0 : RigidbodyConstraints.FreezePositionY) |
					                                   ((_rigidbodyConstraintsValue & 8) == 0 ? 0 : RigidbodyConstraints.FreezePositionZ) |
                                                       ((_rigidbodyConstraintsValue & 16) == 0 ? 0 : RigidbodyConstraints.FreezeRotationX) |
                                                       ((_rigidbodyConstraintsValue & 32) == 0 ? 0 : RigidbodyConstraints.FreezeRotationY) |
                                                       ((_rigidbodyConstraintsValue & 64) == 0 ? 0 : RigidbodyConstraints.FreezeRotationZ);
                    // The rebuilt flags only serve as the value handed to the variable read, which
                    // can supply a whole different set.
                    t.constraints = (RigidbodyConstraints)_valueVar.GetValue((Enum)constraints);
                    break;
                case Property.DetectCollisions:
                    t.detectCollisions = _valueVar.GetValue(_boolValue);
                    break;
                case Property.Density:
                    // Density is a method call rather than a property, so it takes the float
                    // directly.
                    t.SetDensity(_valueVar.GetValue(_floatValue));
                    break;
                case Property.Drag:
                    t.drag = _valueVar.GetValue(_floatValue);
                    break;
                case Property.FreezeRotation:
                    t.freezeRotation = _valueVar.GetValue(_boolValue);
                    break;
                case Property.InertiaTensor:
                    t.inertiaTensor = _valueVar.GetValue(_vector3Value);
                    break;
                case Property.InertiaTensorRotation:
                    // The stored Euler triple is turned into a quaternion, e.g. (0, 90, 0) becomes
                    // a 90-degree turn about Y.
                    t.inertiaTensorRotation = Quaternion.Euler(_valueVar.GetValue(_vector3Value));
                    break;
                case Property.Interpolation:
                    t.interpolation = (RigidbodyInterpolation)_valueVar.GetValue((Enum)_rigidbodyInterpolationValue);
                    break;
                case Property.IsKinematic:
                    t.isKinematic = _valueVar.GetValue(_boolValue);
                    break;
                case Property.Mass:
                    t.mass = _valueVar.GetValue(_floatValue);
                    break;
                case Property.MaxAngularVelocity:
                    t.maxAngularVelocity = _valueVar.GetValue(_floatValue);
                    break;
                case Property.Position:
                    t.position = _valueVar.GetValue(_vector3Value);
                    break;
                case Property.Rotation:
                    // Like InertiaTensorRotation, this reads the same shared Vector3 as Euler
                    // degrees.
                    t.rotation = Quaternion.Euler(_valueVar.GetValue(_vector3Value));
                    break;
                case Property.SolverIterationCount:
                    t.solverIterationCount = _valueVar.GetValue(_intValue);
                    break;
                case Property.UseConeFriction:
                    t.useConeFriction = _valueVar.GetValue(_boolValue);
                    break;
                case Property.UseGravity:
                    t.useGravity = _valueVar.GetValue(_boolValue);
                    break;
                case Property.Velocity:
                    t.velocity = _valueVar.GetValue(_vector3Value);
                    break;
            }
        }
    }
}
