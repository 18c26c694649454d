/*
 * Writes one chosen property of a Canvas each time the action runs. Execute resolves the canvas
 * through VariableExt.GetValueAsComponent from _targetVar and _target. If no canvas is found it
 * returns and changes nothing; otherwise it switches on _property. Each case reads its value with
 * VariableExt.GetValue from the shared _valueVar, passing the inline field that belongs to that
 * property, and the other value fields are not read. OnReset seeds _target with the Canvas on the
 * same GameObject, and Setup does nothing.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("GameFlow/Actions/Set Canvas Property")]

    [Help("en", "Modifies the value of a property of the specified Canvas component.")]
    [Help("es", "Modifica el valor de una propiedad del componente Canvas especificado.")]

    public class SetCanvasProperty : Action, IExecutableInEditor {

        /// <summary>
        /// Selects which Canvas property Execute writes; each member pairs with one typed value
        /// field and one switch case, and a member without a case leaves the canvas unchanged.
        /// </summary>
        public enum Property {
            OverridePixelPerfect,
            OverrideSorting,
            PixelPerfect,
            PlaneDistance,
            ReferencePixelsPerUnit,
            RenderMode,
            ScaleFactor,
            SortingLayerID,
            SortingLayerName,
            SortingOrder,
            WorldCamera
        }

        [SerializeField]
        Canvas _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Property _property = Property.OverridePixelPerfect;
        
        [SerializeField]
        bool _overridePixelPerfectValue;
        
        [SerializeField]
        bool _overrideSortingValue;
        
        [SerializeField]
        bool _pixelPerfectValue;
        
        [SerializeField]
        float _planeDistanceValue;
        
        [SerializeField]
        float _referencePixelsPerUnitValue;
        
        [SerializeField]
        RenderMode _renderModeValue;
        
        [SerializeField]
        float _scaleFactorValue;
        
        [SerializeField]
        int _sortingLayerIDValue;

        [SerializeField]
        string _sortingLayerNameValue;

        [SerializeField]
        int _sortingOrderValue;
        
        [SerializeField]
        Camera _worldCameraValue;

        /// <summary>
        /// One variable serves every property, so whatever it holds must convert to the type of the
        /// property currently chosen; changing _property does not change what the variable holds.
        /// </summary>
        [SerializeField]
        Variable _valueVar;

        public Canvas target {
            // The as cast turns any resolved object that is not a Canvas into null, which Execute
            // treats as having no target.
            get { return VariableExt.GetValueAsComponent(_targetVar, _target, typeof(Canvas)) as Canvas; }
        }

        protected override void OnReset() {
            // GetComponent gives null when this GameObject has no Canvas, so the target stays
            // unset until one is assigned.
            _target = gameObject.GetComponent<Canvas>();
        }

        public override void Setup() {
        }

        public override void Execute() {
            var canvas = target;
            if (canvas == null) {
                return;
            }
            switch(_property) {
                case Property.OverridePixelPerfect:
                    canvas.overridePixelPerfect = VariableExt.GetValue(_valueVar, _overridePixelPerfectValue);
                    break;
                case Property.OverrideSorting:
                    canvas.overrideSorting = VariableExt.GetValue(_valueVar, _overrideSortingValue);
                    break;
                case Property.PixelPerfect:
                    canvas.pixelPerfect = VariableExt.GetValue(_valueVar, _pixelPerfectValue);
                    break;
                case Property.PlaneDistance:
                    canvas.planeDistance = VariableExt.GetValue(_valueVar, _planeDistanceValue);
                    break;
                case Property.ReferencePixelsPerUnit:
                    canvas.referencePixelsPerUnit = VariableExt.GetValue(_valueVar, _referencePixelsPerUnitValue);
                    break;
                case Property.RenderMode:
                    // The result is cast explicitly to RenderMode before assignment, the same
                    // pattern the other enum-valued properties in these actions use.
                    canvas.renderMode = (RenderMode)VariableExt.GetValue(_valueVar, _renderModeValue);
                    break;
                case Property.ScaleFactor:
                    canvas.scaleFactor = VariableExt.GetValue(_valueVar, _scaleFactorValue);
                    break;
                case Property.SortingLayerID:
                    canvas.sortingLayerID = VariableExt.GetValue(_valueVar, _sortingLayerIDValue);
                    break;
                case Property.SortingLayerName:
                    canvas.sortingLayerName = VariableExt.GetValue(_valueVar, _sortingLayerNameValue);
                    break;
                case Property.SortingOrder:
                    canvas.sortingOrder = VariableExt.GetValue(_valueVar, _sortingOrderValue);
                    break;
                case Property.WorldCamera:
                    // The as cast yields null when the variable holds something other than a
                    // Camera, and that null is what gets assigned to worldCamera.
                    canvas.worldCamera = VariableExt.GetValue(_valueVar, _worldCameraValue) as Camera;
                    break;
            }
        }
    }
}
