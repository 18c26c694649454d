/*
 * Reads one chosen property from a UI RawImage and writes it to the output Variable. The RawImage
 * comes from the source field or its Variable, and the Property enum selects which getter is
 * copied. Execute returns early when no RawImage is resolved.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    /// <summary>
    /// Lee una propiedad del componente Raw Image especificado.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Raw Image Property")]
    [Help("en", "Get a property of the specified Raw Image component.")]
    [Help("es", "Lee una propiedad del componente Raw Image especificado.")]
    public class GetRawImageProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Each member maps to one RawImage getter in the switch in Execute; a member with no case
        /// there writes nothing.
        /// </summary>
        public enum Property { Canvas, CanvasRenderer, Color, DefaultMaterial, Depth, MainTexture, Maskable, Material, MaterialForRendering, RectTransform, Texture, UvRect }

        [SerializeField] private RawImage _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;
        [SerializeField] private Variable _output;

        protected override void OnReset()
        {
            // On reset the source defaults to a RawImage on this GameObject, which is null if none
            // is attached.
            _source = gameObject.GetComponent<RawImage>();
        }
        
        /// <summary>
        /// Setup is left empty, so no preparation runs before Execute.
        /// </summary>
        public override void Setup() { }
        
        public override void Execute()
        {
            var raw_image = _sourceVar.GetValueAsComponent(_source, typeof(RawImage)) as RawImage;
            if (raw_image == null)
                return;
      
            // The type written depends on the property: for example, Color writes a Color, Depth
            // an int, Maskable a bool and UvRect a Rect.
            switch (_property)
            {
                case Property.Canvas: _output.SetValue(raw_image.canvas); break;
                case Property.CanvasRenderer: _output.SetValue(raw_image.canvasRenderer); break;
                case Property.Color: _output.SetValue(raw_image.color); break;
                case Property.DefaultMaterial: _output.SetValue(raw_image.defaultMaterial); break;
                case Property.Depth: _output.SetValue(raw_image.depth); break;
                case Property.MainTexture: _output.SetValue(raw_image.mainTexture); break;
                case Property.Maskable: _output.SetValue(raw_image.maskable); break;
                case Property.Material: _output.SetValue(raw_image.material); break;
                case Property.MaterialForRendering: _output.SetValue(raw_image.materialForRendering); break;
                case Property.RectTransform: _output.SetValue(raw_image.rectTransform); break;
                case Property.Texture: _output.SetValue(raw_image.texture); break;
                case Property.UvRect: _output.SetValue(raw_image.uvRect); break;
            }
        }
    }
}
