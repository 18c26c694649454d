/*
 * Sets one property of a GUIText component. OnReset copies the current values of a GUIText on the
 * same GameObject into the inline fields, so a fresh action starts out matching the component.
 * Execute resolves the target, returns when there is none, and switches on _property, reading each
 * value from _valueVar or from that property's field. Text is passed through StringUtils.Expanded,
 * and when _valueVar is numeric the format string and this gameObject also go into the conversion.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("GameFlow/Actions/Set GUIText Property")]

    [Help("en", "Modifies the value of a property of the specified GUIText component.")]
    [Help("es", "Modifica el valor de una propiedad del componente GUIText especificado.")]

    public class SetGUITextProperty : Action, IExecutableInEditor {

        /// <summary>
        /// Each member pairs with one inline value field and one switch case in Execute.
        /// </summary>
        public enum Property {
            Alignment,
            Anchor,
            Color,
            Enabled,
            Font,
            FontSize,
            FontStyle,
            LineSpacing,
            PixelOffset,
            RichText,
            ScreenRect,
            TabSize,
            Text
        }

        [SerializeField]
        GUIText _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Property _property = Property.Text;

        [SerializeField]
        TextAlignment _alignmentValue;

        [SerializeField]
        TextAnchor _anchorValue;

        [SerializeField]
        Color _colorValue = Color.white;

        [SerializeField]
        bool _enabledValue = true;

        [SerializeField]
        Font _fontValue;

        [SerializeField]
        int _fontSizeValue;

        [SerializeField]
        FontStyle _fontStyleValue;

        [SerializeField]
        float _lineSpacingValue;

        [SerializeField]
        Vector2 _pixelOffsetValue;

        [SerializeField]
        bool _richTextValue;

        [SerializeField]
        Rect _screenRectValue;

        [SerializeField]
        float _tabSizeValue;

        [SerializeField]
        string _textValue;

        [SerializeField]
        Variable _valueVar;

        /// <summary>
        /// Read only for the Text property, and only when _valueVar is numeric.
        /// </summary>
        [SerializeField]
        string _format;

        [SerializeField]
        Variable _formatVar;

        public GUIText target {
            get { return VariableExt.GetValueAsComponent(_targetVar, _target, typeof(GUIText)) as GUIText; }
        }

        public string format {
            get { return VariableExt.GetValue(_formatVar, _format); }
        }

        protected override void OnReset() {
            // With no GUIText on this object, every field, including _target, keeps its current
            // value.
            var init = GetComponent<GUIText>();
            if (init != null) {
                _target = init;
                _alignmentValue = init.alignment;
                _anchorValue = init.anchor;
                _colorValue = init.color;
                _enabledValue = init.enabled;
                _fontValue = init.font;
                _fontSizeValue = init.fontSize;
                _fontStyleValue = init.fontStyle;
                _lineSpacingValue = init.lineSpacing;
                _pixelOffsetValue = init.pixelOffset;
                _richTextValue = init.richText;
                // The screen rectangle is read through GetScreenRect.
                _screenRectValue = init.GetScreenRect();
                _tabSizeValue = init.tabSize;
                _textValue = init.text;
            }
        }

        public override void Setup() {
        }

        public override void Execute() {
            var component = target;
            if (component == null) {
                return;
            }
            switch(_property) {
                case Property.Alignment:
                    // Enum values are cast back to their property type before assignment, as for
                    // Anchor and FontStyle below.
                    component.alignment = (TextAlignment)VariableExt.GetValue(_valueVar, _alignmentValue);
                    break;
                case Property.Anchor:
                    component.anchor = (TextAnchor)VariableExt.GetValue(_valueVar, _anchorValue);
                    break;
                case Property.Color:
                    component.color = VariableExt.GetValue(_valueVar, _colorValue);
                    break;
                case Property.Enabled:
                    component.enabled = VariableExt.GetValue(_valueVar, _enabledValue);
                    break;
                case Property.Font:
                    // The as cast assigns null when the variable holds something other than a
                    // Font.
                    component.font = VariableExt.GetValue(_valueVar, _fontValue) as Font;
                    break;
                case Property.FontSize:
                    component.fontSize = VariableExt.GetValue(_valueVar, _fontSizeValue);
                    break;
                case Property.FontStyle:
                    component.fontStyle = (FontStyle)VariableExt.GetValue(_valueVar, _fontStyleValue);
                    break;
                case Property.LineSpacing:
                    component.lineSpacing = VariableExt.GetValue(_valueVar, _lineSpacingValue);
                    break;
                case Property.PixelOffset:
                    component.pixelOffset = VariableExt.GetValue(_valueVar, _pixelOffsetValue);
                    break;
                case Property.RichText:
                    component.richText = VariableExt.GetValue(_valueVar, _richTextValue);
                    break;
                case Property.ScreenRect:
                    // No value is written here, so the rectangle captured in OnReset is never
                    // applied.
                    break;
                case Property.TabSize:
                    component.tabSize = VariableExt.GetValue(_valueVar, _tabSizeValue);
                    break;
                case Property.Text:
                    // A numeric variable is read through the GetValue overload that also takes the
                    // format string and gameObject, so its text follows format. The null check
                    // comes first because IsNumeric is called on the variable.
                    if ((_valueVar != null) && _valueVar.IsNumeric()) {
                        component.text = StringUtils.Expanded(VariableExt.GetValue(_valueVar, _textValue, format, gameObject));
                    } else {
                        // A missing or non-numeric variable is read as plain text and format is
                        // ignored; both branches still run StringUtils.Expanded on the result.
                        component.text = StringUtils.Expanded(VariableExt.GetValue(_valueVar, _textValue));
                    }
                    break;
            }
        }
    }
}
