/*
 * Reads one chosen property of a RectTransform, taken from the source field or its Variable, and
 * writes it to the output Variable. The Property enum selects the value, and the switch in Execute
 * maps each member to one getter. The members cover RectTransform layout values such as anchors,
 * offsets and pivot, and inherited Transform values such as position, scale and hierarchy links.
 * Nothing is written when no RectTransform is resolved.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Lee una propiedad del componente Rect Transform especificado.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Rect Transform Property")]
    [Help("en", "Get a property of the specified Rect Transform component.")]
    [Help("es", "Lee una propiedad del componente Rect Transform especificado.")]
    public class GetRectTransformProperty : Action, IExecutableInEditor
    {
        public enum Property
        {
            /// <summary>
            /// Members are listed alphabetically but serialized by value, so inserting one in the
            /// middle shifts what existing components have selected.
            /// </summary>
            AnchoredPosition, AnchoredPosition3D, AnchorMax, AnchorMin, ChildCount, Forward, HasChanged, LocalPosition, LocalRotation, LocalScale,
            LossyScale, OffsetMax, OffsetMin, Parent, Pivot, Position, Rect, Right, Root, Rotation, SizeDelta, Up
        }
        
        [SerializeField] private RectTransform _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;
        [SerializeField] private Variable _output;

        protected override void OnReset()
        {
            // On reset the source defaults to this GameObject's RectTransform, or null on an
            // object that has only a plain Transform.
            _source = gameObject.GetComponent<RectTransform>();
        }
        
        /// <summary>
        /// Setup is left empty, so no preparation runs before Execute.
        /// </summary>
        public override void Setup() { }
        
        public override void Execute()
        {
            var rect_transform = _sourceVar.GetValueAsComponent(_source, typeof(RectTransform)) as RectTransform;
            if (rect_transform == null)
                return;
      
            switch (_property)
            {
                case Property.AnchoredPosition : _output.SetValue(rect_transform.anchoredPosition); break;
                case Property.AnchoredPosition3D : _output.SetValue(rect_transform.anchoredPosition3D); break;
                case Property.AnchorMax : _output.SetValue(rect_transform.anchorMax); break;
                case Property.AnchorMin : _output.SetValue(rect_transform.anchorMin); break;
                case Property.ChildCount : _output.SetValue(rect_transform.childCount); break;
                case Property.Forward : _output.SetValue(rect_transform.forward); break;
                case Property.HasChanged : _output.SetValue(rect_transform.hasChanged); break;
                case Property.LocalPosition : _output.SetValue(rect_transform.localPosition); break;
                // LocalRotation and Rotation are reported as Euler angles in degrees, not as
                // Quaternions.
                case Property.LocalRotation : _output.SetValue(rect_transform.localEulerAngles); break;
                case Property.LocalScale : _output.SetValue(rect_transform.localScale); break;
                case Property.LossyScale : _output.SetValue(rect_transform.lossyScale); break;
                case Property.OffsetMax : _output.SetValue(rect_transform.offsetMax); break;
                case Property.OffsetMin : _output.SetValue(rect_transform.offsetMin); break;
                // Parent and Root yield Transforms, which may be plain Transforms rather than
                // RectTransforms. Parent is null at the top of the hierarchy.
                case Property.Parent : _output.SetValue(rect_transform.parent); break;
                case Property.Pivot : _output.SetValue(rect_transform.pivot); break;
                case Property.Position : _output.SetValue(rect_transform.position); break;
                // Rect is the rectangle computed in the transform's local space.
                case Property.Rect : _output.SetValue(rect_transform.rect); break;
                case Property.Right : _output.SetValue(rect_transform.right); break;
                case Property.Root : _output.SetValue(rect_transform.root); break;
                case Property.Rotation : _output.SetValue(rect_transform.eulerAngles); break;
                case Property.SizeDelta : _output.SetValue(rect_transform.sizeDelta); break;
                case Property.Up : _output.SetValue(rect_transform.up); break;
            }
        }
    }
}
