/*
 * Sets one property of a GUITexture component. OnReset copies the values of a GUITexture on the
 * same GameObject into the inline fields. Execute resolves the target, returns when there is none,
 * and writes the selected property. Border is written straight from _borderValue without
 * consulting _valueVar. Color, Enabled, PixelInset and Texture go through VariableExt.GetValue
 * with _valueVar and their own field.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("GameFlow/Actions/Set GUITexture Property")]

    [Help("en", "Modifies the value of a property of the specified GUITexture component.")]
    [Help("es", "Modifica el valor de una propiedad del component GUITexture especificado.")]

    public class SetGUITextureProperty : Action, IExecutableInEditor {

        public enum Property {
            Border,
            Color,
            Enabled,
            PixelInset,
            ScreenRect,
            Texture
        }

        [SerializeField]
        GUITexture _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Property _property = Property.Texture;

        [SerializeField]
        RectOffset _borderValue;

        [SerializeField]
        Color _colorValue = Color.white;

        [SerializeField]
        bool _enabledValue = true;

        [SerializeField]
        Rect _pixelInsetValue;

        [SerializeField]
        Rect _screenRectValue;

        [SerializeField]
        Texture _textureValue;

        [SerializeField]
        Variable _valueVar;

        public GUITexture target {
            // The as cast makes a resolved object of any other type count as having no target.
            get { return VariableExt.GetValueAsComponent(_targetVar, _target, typeof(GUITexture)) as GUITexture; }
        }

        protected override void OnReset() {
            var init = gameObject.GetComponent<GUITexture>();
            // Without a GUITexture, every field, including _target, keeps its previous value.
            if (init != null) {
                _target = init;
                _borderValue = init.border;
                _colorValue = init.color;
                _enabledValue = init.enabled;
                _pixelInsetValue = init.pixelInset;
                // Read through GetScreenRect; Execute has no case that applies it.
                _screenRectValue = init.GetScreenRect();
                _textureValue = init.texture;
            }
        }

        public override void Execute() {
            var component = target;
            if (component == null) {
                return;
            }
            switch(_property) {
                // ScreenRect can't be set, so selecting it leaves the component unchanged.
                case Property.Border:
                    // Only the inline RectOffset is used here; _valueVar is not read for Border.
                    component.border = _borderValue;
                    break;
                case Property.Color:
                    component.color = VariableExt.GetValue(_valueVar, _colorValue);
                    break;
                case Property.Enabled:
                    component.enabled = VariableExt.GetValue(_valueVar, _enabledValue);
                    break;
                case Property.PixelInset:
                    component.pixelInset = VariableExt.GetValue(_valueVar, _pixelInsetValue);
                    break;
                case Property.ScreenRect:
                    break;
                case Property.Texture:
                    // The as cast assigns null when the variable holds something other than a
                    // Texture.
                    component.texture = VariableExt.GetValue(_valueVar, _textureValue) as Texture;
                    break;
            }
        }

    }
}
