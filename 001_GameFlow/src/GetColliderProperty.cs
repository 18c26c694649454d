/*
 * Reads a property of a Collider into an output Variable, choosing the property list by the
 * collider's concrete type. Box, sphere, capsule and mesh colliders each have their own enum and
 * serialized selection field. Execute reads only the field that matches the resolved collider's
 * runtime type. Members shared by all colliders are read through the Collider base reference, and
 * shape-specific members through the cast. Enabled and IsTrigger are written with SetToggleValue;
 * the other properties use SetValue.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Collider Property")]
    [Help("en", "Gets a property of the specified @UnityManual{Collider} component.")]
    [Help("es", "Lee una propiedad del componente @UnityManual{Collider} especificado.")]
    public class GetColliderProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Properties that every Collider type has in common.
        /// </summary>
        public enum ColliderProperty
        {
            AttachedRigidbody,
            Bounds,
            Enabled,
            IsTrigger,
            Material,
            SharedMaterial
        }

        /// <summary>
        /// Box choices: the shared set plus Center and Size.
        /// </summary>
        public enum BoxColliderProperty
        {
            AttachedRigidbody,
            Bounds,
            Center,
            Enabled,
            IsTrigger,
            Material,
            SharedMaterial,
            Size
        }

        /// <summary>
        /// Sphere choices: the shared set plus Center and Radius.
        /// </summary>
        public enum SphereColliderProperty
        {
            AttachedRigidbody,
            Bounds,
            Center,
            Enabled,
            IsTrigger,
            Material,
            Radius,
            SharedMaterial
        }

        /// <summary>
        /// Capsule choices: the shared set plus Center, Direction, Height and Radius.
        /// </summary>
        public enum CapsuleColliderProperty
        {
            AttachedRigidbody,
            Bounds,
            Center,
            Direction,
            Enabled,
            Height,
            IsTrigger,
            Material,
            Radius,
            SharedMaterial
        }

        /// <summary>
        /// Mesh choices: the shared set plus Convex and SharedMesh.
        /// </summary>
        public enum MeshColliderProperty
        {
            AttachedRigidbody,
            Bounds,
            Convex,
            Enabled,
            IsTrigger,
            Material,
            SharedMaterial,
            SharedMesh
        }

        [SerializeField] Collider _source;
        [SerializeField] Variable _sourceVar;
        [SerializeField] ColliderProperty _baseProperty;
        /// <summary>
        /// Each shape stores its selection separately, so each selection keeps its value even if
        /// the collider's type changes. Only the one that matches the resolved collider is read.
        /// </summary>
        [SerializeField] BoxColliderProperty _boxProperty;
        [SerializeField] SphereColliderProperty _sphereProperty;
        [SerializeField] CapsuleColliderProperty _capsuleProperty;
        [SerializeField] MeshColliderProperty _meshProperty;
        /// <summary>
        /// Receives the value read from the collider. Its type depends on the chosen property, for
        /// example a Vector3 for Center or a float for Radius.
        /// </summary>
        [SerializeField] Variable _output;


        /// <summary>
        /// Picks a Collider on this GameObject, or null if the object has none.
        /// </summary>
        protected override void OnReset()
        {
            _source = gameObject.GetComponent<Collider>();
        }


        public override void Execute()
        {
            // The direct reference is the default used when no variable is bound.
            Collider source = _source;
            // A bound variable wins over the direct reference.
            if (_sourceVar != null) source = _sourceVar.GetValueAsComponent(_source, typeof(Collider)) as Collider;
            // Without a collider, nothing is written to the output.
            if (source == null) return;

            // The type tests run in this order. A collider of any other type matches no branch, so
            // nothing is written.
            if (source is BoxCollider)
            {
                var boxCollider = source as BoxCollider;
                switch (_boxProperty)
                {
                    case BoxColliderProperty.AttachedRigidbody:
                        // attachedRigidbody is null when no Rigidbody is attached to the collider
                        // or any of its parents.
                        _output.SetValue(source.attachedRigidbody);
                        break;
                    case BoxColliderProperty.Center:
                        _output.SetValue(boxCollider.center);
                        break;
                    case BoxColliderProperty.Enabled:
                        _output.SetToggleValue(source.enabled);
                        break;
                    case BoxColliderProperty.IsTrigger:
                        _output.SetToggleValue(source.isTrigger);
                        break;
                    case BoxColliderProperty.Material:
                        // Reading Collider.material gives this collider its own instance of the
                        // physic material. sharedMaterial reads the asset that other colliders may
                        // share.
                        _output.SetValue(source.material);
                        break;
                    case BoxColliderProperty.SharedMaterial:
                        _output.SetValue(source.sharedMaterial);
                        break;
                    case BoxColliderProperty.Size:
                        // size is the box's extent in local space, before the transform's scale is
                        // applied.
                        _output.SetValue(boxCollider.size);
                        break;
                }
            }
            else if (source is SphereCollider)
            {
                var sphereCollider = source as SphereCollider;
                switch (_sphereProperty)
                {
                    case SphereColliderProperty.AttachedRigidbody:
                        _output.SetValue(source.attachedRigidbody);
                        break;
                    case SphereColliderProperty.Center:
                        // center is an offset in the collider's local space.
                        _output.SetValue(sphereCollider.center);
                        break;
                    case SphereColliderProperty.Enabled:
                        _output.SetToggleValue(source.enabled);
                        break;
                    case SphereColliderProperty.IsTrigger:
                        _output.SetToggleValue(source.isTrigger);
                        break;
                    case SphereColliderProperty.Material:
                        _output.SetValue(source.material);
                        break;
                    case SphereColliderProperty.Radius:
                        // radius is in local space, before the transform's scale is applied.
                        _output.SetValue(sphereCollider.radius);
                        break;
                    case SphereColliderProperty.SharedMaterial:
                        _output.SetValue(source.sharedMaterial);
                        break;
                }
            }
            else if (source is CapsuleCollider)
            {
                var capsuleCollider = source as CapsuleCollider;
                switch (_capsuleProperty)
                {
                    case CapsuleColliderProperty.AttachedRigidbody:
                        _output.SetValue(source.attachedRigidbody);
                        break;
                    case CapsuleColliderProperty.Center:
                        _output.SetValue(capsuleCollider.center);
                        break;
                    case CapsuleColliderProperty.Direction:
                        // Unity stores direction as an int (0, 1 or 2 for X, Y or Z). It is cast
                        // to Axis, so the output gets that enum value instead of a number.
                        _output.SetValue((Axis)capsuleCollider.direction);
                        break;
                    case CapsuleColliderProperty.Enabled:
                        _output.SetToggleValue(source.enabled);
                        break;
                    case CapsuleColliderProperty.Height:
                        // height is measured along the direction axis and includes both rounded
                        // ends.
                        _output.SetValue(capsuleCollider.height);
                        break;
                    case CapsuleColliderProperty.IsTrigger:
                        _output.SetToggleValue(source.isTrigger);
                        break;
                    case CapsuleColliderProperty.Material:
                        _output.SetValue(source.material);
                        break;
                    case CapsuleColliderProperty.Radius:
                        _output.SetValue(capsuleCollider.radius);
                        break;
                    case CapsuleColliderProperty.SharedMaterial:
                        _output.SetValue(source.sharedMaterial);
                        break;
                }
            }
            else if (source is MeshCollider)
            {
                var meshCollider = source as MeshCollider;
                switch (_meshProperty)
                {
                    case MeshColliderProperty.AttachedRigidbody:
                        _output.SetValue(source.attachedRigidbody);
                        break;
                    case MeshColliderProperty.Convex:
                        _output.SetValue(meshCollider.convex);
                        break;
                    case MeshColliderProperty.Enabled:
                        _output.SetToggleValue(source.enabled);
                        break;
                    case MeshColliderProperty.IsTrigger:
                        _output.SetToggleValue(source.isTrigger);
                        break;
                    case MeshColliderProperty.Material:
                        _output.SetValue(source.material);
                        break;
                    case MeshColliderProperty.SharedMaterial:
                        _output.SetValue(source.sharedMaterial);
                        break;
                    case MeshColliderProperty.SharedMesh:
                        // sharedMesh is the Mesh asset used for collision. It can be null when
                        // none is assigned.
                        _output.SetValue(meshCollider.sharedMesh);
                        break;
                }
            }
        }
    }
}
