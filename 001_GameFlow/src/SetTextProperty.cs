/*
 * Assigns one chosen property of a UI Text component each time the action executes. OnReset seeds
 * the per-property fields from a Text on the same GameObject. Execute resolves the target, then
 * writes the value that _valueVar.GetValue returns for the field matching _property. Text is the
 * only case with extra logic: a numeric variable is rendered with the format string before
 * Expanded is applied.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/// <summary>
	/// Modifies the value of a property of the specified Text component.
	/// </summary>
	[HelpAttribute("en", "Modifies the value of a property of the specified Text component.")]
	[HelpAttribute("es", "Modifica el valor de una propiedad del componente Text especificado.")]
	[AddComponentMenu("GameFlow/Actions/Set Text Property")]
	public class SetTextProperty : Action, IExecutableInEditor
	{
		/// <summary>
		/// Lists every Text setting this action can write. Only the member in _property is applied
		/// per Execute.
		/// </summary>
		public enum Property
		{
			Alignment,
			Color,
			Font,
			FontSize,
			FontStyle,
			HorizontalOverflow,
			LineSpacing,
			Maskable,
			Material,
			ResizeTextForBestFit,
			ResizeTextMaxSize,
			ResizeTextMinSize,
			SupportRichText,
			Text,
			VerticalOverflow
		}

		
		#pragma warning disable
		[SerializeField] Text _target;
		[SerializeField] Variable _targetVar;
		/// <summary>
		/// Starts on Text, the only case with a formatting path.
		/// </summary>
		[SerializeField] Property _property = Property.Text;
		/// <summary>
		/// Starts as white. OnReset replaces it with the text's current color when a Text is found.
		/// </summary>
		[SerializeField] Color _colorValue = Color.white;
		[SerializeField] TextAnchor _alignmentValue;
		[SerializeField] Font _fontValue;
		[SerializeField] int _fontSizeValue;
		[SerializeField] FontStyle _fontStyleValue;
		[SerializeField] HorizontalWrapMode _horizontalOverflowValue;
		[SerializeField] float _lineSpacingValue;
		[SerializeField] bool _maskableValue;
		[SerializeField] Material _materialValue;
		[SerializeField] bool _resizeTextForBestFitValue;
		[SerializeField] int _resizeTextMaxSizeValue;
		[SerializeField] int _resizeTextMinSizeValue;
		[SerializeField] bool _supportRichTextValue;
		[SerializeField] string _textValue;
		[SerializeField] VerticalWrapMode _verticalOverflowValue;
		/// <summary>
		/// Shared by all cases; each case passes its own typed field to it.
		/// </summary>
		[SerializeField] Variable _valueVar;

		/// <summary>
		/// These fields are read, through format, only in the numeric branch of the Text case.
		/// </summary>
		[SerializeField] string _format;
		[SerializeField] Variable _formatVar;
		#pragma warning restore

		/// <summary>
		/// Resolves the Text through _targetVar.GetValueAsComponent. A result of any other type
		/// becomes null, which makes Execute return.
		/// </summary>
		public Text target 
		{
			get { return _targetVar.GetValueAsComponent(_target, typeof(Text)) as Text; }
		}

		/// <summary>
		/// Format string from _formatVar, given _format.
		/// </summary>
		public string format
		{
			get { return _formatVar.GetValue(_format); }
		}

		/// <summary>
		/// Copies the current settings of a Text on this GameObject into the fields, so each
		/// property starts from what the text already shows. Without a Text, all fields keep their
		/// values.
		/// </summary>
		protected override void OnReset()
		{
			Text targetText = GetComponent<Text>();
			if (targetText != null) {
				_target = targetText;
				_alignmentValue = targetText.alignment;
				_colorValue = targetText.color;
				_fontValue = targetText.font;
				_fontSizeValue = targetText.fontSize;
				_fontStyleValue = targetText.fontStyle;
				_horizontalOverflowValue = targetText.horizontalOverflow;
				_lineSpacingValue = targetText.lineSpacing;
				_maskableValue = targetText.maskable;
				// Material is cleared here rather than copied from the text.
				_materialValue = null;
				_resizeTextForBestFitValue = targetText.resizeTextForBestFit;
				_resizeTextMaxSizeValue = targetText.resizeTextMaxSize;
				_resizeTextMinSizeValue = targetText.resizeTextMinSize;
				_supportRichTextValue = targetText.supportRichText;
				_textValue = targetText.text;
				_verticalOverflowValue = targetText.verticalOverflow;
			}
		}

		public override void Execute ()
		{
			Text targetObject = target;
			if (targetObject == null) {
				return;
			}
			switch (_property) {
			case Property.Alignment:
				targetObject.alignment = (TextAnchor)_valueVar.GetValue(_alignmentValue);
				break;
			case Property.Color:
				targetObject.color = _valueVar.GetValue(_colorValue);
				break;
			case Property.Font:
				targetObject.font = _valueVar.GetValue(_fontValue) as Font;
				break;
			case Property.FontSize:
				targetObject.fontSize = _valueVar.GetValue(_fontSizeValue);
				break;
			case Property.FontStyle:
				targetObject.fontStyle = (FontStyle)_valueVar.GetValue(_fontStyleValue);
				break;
			case Property.HorizontalOverflow:
				targetObject.horizontalOverflow = (HorizontalWrapMode)_valueVar.GetValue(_horizontalOverflowValue);
				break;
			case Property.LineSpacing:
				targetObject.lineSpacing = _valueVar.GetValue(_lineSpacingValue);
				break;
			case Property.Maskable:
				targetObject.maskable = _valueVar.GetValue(_maskableValue);
				break;
			case Property.Material:
				targetObject.material = _valueVar.GetValue(_materialValue) as Material;
				break;
			case Property.ResizeTextForBestFit:
				targetObject.resizeTextForBestFit = _valueVar.GetValue(_resizeTextForBestFitValue);
				break;
			case Property.ResizeTextMaxSize:
				targetObject.resizeTextMaxSize = _valueVar.GetValue(_resizeTextMaxSizeValue);
				break;
			case Property.ResizeTextMinSize:
				targetObject.resizeTextMinSize = _valueVar.GetValue(_resizeTextMinSizeValue);
				break;
			case Property.SupportRichText:
				targetObject.supportRichText = _valueVar.GetValue(_supportRichTextValue);
				break;
			case Property.Text:
				// A numeric variable is turned into text with format and this gameObject. Any
				// other variable, or none, takes the plain GetValue path in the else branch. Both
				// results go through Expanded before being shown.
				if (_valueVar != null && _valueVar.IsNumeric()) {
					targetObject.text = _valueVar.GetValue(_textValue, format, gameObject).Expanded();
				}
				else {
					targetObject.text = _valueVar.GetValue(_textValue).Expanded();
				}
				break;
			case Property.VerticalOverflow:
				targetObject.verticalOverflow = (VerticalWrapMode)_valueVar.GetValue(_verticalOverflowValue);
				break;
			}
		}
	}
}
