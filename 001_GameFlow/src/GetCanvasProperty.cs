/*
 * Copies one selected property of a UI Canvas into an output Variable. Execute resolves the canvas
 * through _sourceVar, with the serialized _source as the fallback, and then switches on _property
 * to read the like-named Canvas member. When no canvas resolves, the run ends without writing
 * anything. Sorting, render-mode and pixel values are stored in their own types, such as int,
 * string, enum or Rect.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Canvas Property")]
    [Help("en", "Get a property of the specified Canvas component.")]
    [Help("es", "Lee una propiedad del componente Canvas especificado.")]
    public class GetCanvasProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Values that can be selected in _property. Each one has a case in Execute that reads the
        /// Canvas member of the matching name.
        /// </summary>
        public enum Property
        {
            CachedSortingLayerValue,
            IsRootCanvas,
            OverridePixelPerfect,
            OverrideSorting,
            PixelPerfect,
            PixelRect,
            PlaneDistance,
            ReferencePixelsPerUnit,
            RenderMode,
            RenderOrder,
            ScaleFactor,
            SortingLayerID,
            SortingLayerName,
            SortingOrder,
            WorldCamera
        }

        /// <summary>
        /// Fallback canvas. OnReset fills it with the Canvas found on this GameObject.
        /// </summary>
        [SerializeField] Canvas _source;
        [SerializeField] Variable _sourceVar;
        [SerializeField] Property _property;
        [SerializeField] Variable _output;


        protected override void OnReset()
        {
            // GetComponent returns null when this GameObject has no Canvas, so _source then has to
            // be assigned by hand.
            _source = gameObject.GetComponent<Canvas>();
        }

        /// <summary>
        /// Nothing to prepare, because the canvas is resolved again on each Execute.
        /// </summary>
        public override void Setup()
        {

        }

        public override void Execute()
        {
            // The variable is consulted with _source passed as its fallback value. The as-cast
            // yields null for any result that is not a Canvas.
            var element = _sourceVar.GetValueAsComponent(_source, typeof(Canvas)) as Canvas;

            // When no canvas resolves, nothing is written, so the output keeps whatever value it
            // held before.
            if (element == null)
            {
                return;
            }
            switch (_property)
            {
                // cachedSortingLayerValue and sortingLayerID are stored as ints, while
                // SortingLayerName further down stores the layer's name as a string.
                case Property.CachedSortingLayerValue:
                    _output.SetValue(element.cachedSortingLayerValue);
                    break;
                case Property.IsRootCanvas:
                    _output.SetValue(element.isRootCanvas);
                    break;
                case Property.OverridePixelPerfect:
                    _output.SetValue(element.overridePixelPerfect);
                    break;
                case Property.OverrideSorting:
                    _output.SetValue(element.overrideSorting);
                    break;
                case Property.PixelPerfect:
                    _output.SetValue(element.pixelPerfect);
                    break;
                // pixelRect is the canvas area in screen pixels, stored as a Rect.
                case Property.PixelRect:
                    _output.SetValue(element.pixelRect);
                    break;
                case Property.PlaneDistance:
                    _output.SetValue(element.planeDistance);
                    break;
                case Property.ReferencePixelsPerUnit:
                    _output.SetValue(element.referencePixelsPerUnit);
                    break;
                case Property.RenderMode:
                    _output.SetValue(element.renderMode);
                    break;
                case Property.RenderOrder:
                    _output.SetValue(element.renderOrder);
                    break;
                case Property.ScaleFactor:
                    _output.SetValue(element.scaleFactor);
                    break;
                case Property.SortingLayerID:
                    _output.SetValue(element.sortingLayerID);
                    break;
                case Property.SortingLayerName:
                    _output.SetValue(element.sortingLayerName);
                    break;
                case Property.SortingOrder:
                    _output.SetValue(element.sortingOrder);
                    break;
                // WorldCamera stores a Camera reference, which may be null if none is set on the
                // canvas.
                case Property.WorldCamera:
                    _output.SetValue(element.worldCamera);
                    break;
            }
        }
    }
}
