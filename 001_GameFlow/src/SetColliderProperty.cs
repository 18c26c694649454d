/*
 * Sets one property of a Collider, and which properties are offered depends on the concrete
 * collider type. Execute resolves the collider, then tries it as BoxCollider, SphereCollider,
 * CapsuleCollider and MeshCollider in that order. For the matching type it reads that type's own
 * selection enum, so each type remembers its own choice. Values come from _valueVar or from one
 * inline field per value type shared across properties, so the Vector3 serves both Center and Size
 * and the bool serves Enabled, IsTrigger and Convex. A collider of any other type, or no collider
 * at all, is left unchanged.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("GameFlow/Actions/Set Collider Property")]

    [Help("en", "Sets a property of the specified @UnityManual{Collider}.")]
    [Help("es", "Modifica una propiedad de la @UnityManual{Collider} especificada.")]

    public class SetColliderProperty : Action, IExecutableInEditor {

        /// <summary>
        /// Members common to every collider; each type-specific enum below repeats them alongside
        /// its own members.
        /// </summary>
        public enum ColliderProperty {
            Enabled,
            IsTrigger,
            Material,
            SharedMaterial
        }

        /// <summary>
        /// Member order differs between these enums, so the same name carries different numbers:
        /// Enabled is 1 here, in SphereColliderProperty and in MeshColliderProperty, but 2 in
        /// CapsuleColliderProperty. A stored selection only has meaning against its own enum.
        /// </summary>
        public enum BoxColliderProperty {
            
            Center,
            Enabled,
            IsTrigger,
            Material,
            SharedMaterial,
            Size
        }

        public enum SphereColliderProperty {
            
            Center,
            Enabled,
            IsTrigger,
            Material,
            Radius,
            SharedMaterial
        }

        public enum CapsuleColliderProperty {
            
            Center,
            Direction,
            Enabled,
            Height,
            IsTrigger,
            Material,
            Radius,
            SharedMaterial
        }

        public enum MeshColliderProperty {
            
            Convex,
            Enabled,
            IsTrigger,
            Material,
            SharedMaterial,
            SharedMesh
        }

        [SerializeField]
        UnityEngine.Collider _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        ColliderProperty _baseProperty = ColliderProperty.Enabled;

        /// <summary>
        /// Selection read only when the resolved collider is a BoxCollider; the sphere, capsule and
        /// mesh fields below play the same role for their types.
        /// </summary>
        [SerializeField]
        BoxColliderProperty _boxProperty = BoxColliderProperty.Center;

        [SerializeField]
        SphereColliderProperty _sphereProperty = SphereColliderProperty.Center;

        [SerializeField]
        CapsuleColliderProperty _capsuleProperty = CapsuleColliderProperty.Center;

        [SerializeField]
        MeshColliderProperty _meshProperty = MeshColliderProperty.Convex;

        /// <summary>
        /// Shared by every Vector3 property (Center on box, sphere and capsule, and Size on box),
        /// so switching between them keeps the value entered.
        /// </summary>
        [SerializeField]
        Vector3 _vector3Value;

        [SerializeField]
        bool _boolValue;

        /// <summary>
        /// Used for both Material and SharedMaterial on every collider type.
        /// </summary>
        [SerializeField]
        PhysicMaterial _materialValue;

        /// <summary>
        /// Shared by Radius on sphere and capsule and by Height on capsule.
        /// </summary>
        [SerializeField]
        float _floatValue;

        /// <summary>
        /// Read only for the capsule's Direction.
        /// </summary>
        [SerializeField]
        Axis _axisValue;

        [SerializeField]
        Mesh _meshValue;

        /// <summary>
        /// Takes the place of whichever inline value field the chosen property would read, so its
        /// content must convert to that property's type.
        /// </summary>
        [SerializeField]
        Variable _valueVar;

        protected override void OnReset() {
            // GetComponent returns a single Collider even when the GameObject has several, so any
            // other one must be assigned by hand.
            _target = gameObject.GetComponent<UnityEngine.Collider>();
        }

        /// <summary>
        /// A bound _targetVar wins over the direct reference.
        /// </summary>
        public override void Execute() {
            var collider = _target;
            // Without a bound variable the lookup is skipped and _target is used exactly as
            // stored.
            if (_targetVar != null) {
                collider = VariableExt.GetValueAsComponent(_targetVar, _target, typeof(UnityEngine.Collider)) as UnityEngine.Collider;
            }
            if (collider == null) {
                return;
            }
            // Box, sphere, capsule and mesh colliders are sibling Unity types, so at most one of
            // these casts can succeed; each branch returns after writing, so the later casts never
            // run.
            var box = collider as BoxCollider;
            if (box != null) {
                switch(_boxProperty) {
                    case BoxColliderProperty.Center:
                        box.center = VariableExt.GetValue(_valueVar, _vector3Value);
                        break;
                    case BoxColliderProperty.Enabled:
                        // Properties defined on Collider itself are written through the base
                        // reference; only Center and Size need the BoxCollider reference.
                        collider.enabled = VariableExt.GetValue(_valueVar, _boolValue);
                        break;
                    case BoxColliderProperty.IsTrigger:
                        collider.isTrigger = VariableExt.GetValue(_valueVar, _boolValue);
                        break;
                    case BoxColliderProperty.Material:
                        // The as cast turns a variable holding something other than a
                        // PhysicMaterial into null, and that null is what gets assigned.
                        collider.material = VariableExt.GetValue(_valueVar, _materialValue) as PhysicMaterial;
                        break;
                    case BoxColliderProperty.SharedMaterial:
                        collider.sharedMaterial = VariableExt.GetValue(_valueVar, _materialValue) as PhysicMaterial;
                        break;
                    case BoxColliderProperty.Size:
                        box.size = VariableExt.GetValue(_valueVar, _vector3Value);
                        break;
                }
                return;
            }
            var sphere = collider as SphereCollider;
            if (sphere != null) {
                switch(_sphereProperty) {
                    case SphereColliderProperty.Center:
                        sphere.center = VariableExt.GetValue(_valueVar, _vector3Value);
                        break;
                    case SphereColliderProperty.Enabled:
                        collider.enabled = VariableExt.GetValue(_valueVar, _boolValue);
                        break;
                    case SphereColliderProperty.IsTrigger:
                        collider.isTrigger = VariableExt.GetValue(_valueVar, _boolValue);
                        break;
                    case SphereColliderProperty.Material:
                        collider.material = VariableExt.GetValue(_valueVar, _materialValue) as PhysicMaterial;
                        break;
                    case SphereColliderProperty.Radius:
                        sphere.radius = VariableExt.GetValue(_valueVar, _floatValue);
                        break;
                    case SphereColliderProperty.SharedMaterial:
                        collider.sharedMaterial = VariableExt.GetValue(_valueVar, _materialValue) as PhysicMaterial;
                        break;
                }
                return;
            }
            var capsule = collider as CapsuleCollider;
            if (capsule != null) {
                switch(_capsuleProperty) {
                    case CapsuleColliderProperty.Center:
                        capsule.center = VariableExt.GetValue(_valueVar, _vector3Value);
                        break;
                    case CapsuleColliderProperty.Direction:
                        // capsule.direction is an integer where 0, 1 and 2 select the X, Y and Z
                        // axes, so the numeric value of the Axis member is written unchanged; a
                        // member whose value is 1, for example, sets the Y axis.
                        capsule.direction = (int)(Axis)VariableExt.GetValue(_valueVar, _axisValue);
                        break;
                    case CapsuleColliderProperty.Enabled:
                        collider.enabled = VariableExt.GetValue(_valueVar, _boolValue);
                        break;
                    case CapsuleColliderProperty.Height:
                        capsule.height = VariableExt.GetValue(_valueVar, _floatValue);
                        break;
                    case CapsuleColliderProperty.IsTrigger:
                        collider.isTrigger = VariableExt.GetValue(_valueVar, _boolValue);
                        break;
                    case CapsuleColliderProperty.Material:
                        collider.material = VariableExt.GetValue(_valueVar, _materialValue) as PhysicMaterial;
                        break;
                    case CapsuleColliderProperty.Radius:
                        capsule.radius = VariableExt.GetValue(_valueVar, _floatValue);
                        break;
                    case CapsuleColliderProperty.SharedMaterial:
                        collider.sharedMaterial = VariableExt.GetValue(_valueVar, _materialValue) as PhysicMaterial;
                        break;
                }
                return;
            }
            // This is the last type tried, so no return follows its switch.
            var meshCollider = collider as MeshCollider;
            if (meshCollider != null) {
                switch(_meshProperty) {
                    case MeshColliderProperty.Convex:
                        meshCollider.convex = VariableExt.GetValue(_valueVar, _boolValue);
                        break;
                    case MeshColliderProperty.Enabled:
                        collider.enabled = VariableExt.GetValue(_valueVar, _boolValue);
                        break;
                    case MeshColliderProperty.IsTrigger:
                        collider.isTrigger = VariableExt.GetValue(_valueVar, _boolValue);
                        break;
                    case MeshColliderProperty.Material:
                        collider.material = VariableExt.GetValue(_valueVar, _materialValue) as PhysicMaterial;
                        break;
                    case MeshColliderProperty.SharedMaterial:
                        collider.sharedMaterial = VariableExt.GetValue(_valueVar, _materialValue) as PhysicMaterial;
                        break;
                    case MeshColliderProperty.SharedMesh:
                        // A variable holding something other than a Mesh yields null here, which
                        // is then assigned to sharedMesh.
                        meshCollider.sharedMesh = VariableExt.GetValue(_valueVar, _meshValue) as Mesh;
                        break;
                }
            }
        }
    }
}
