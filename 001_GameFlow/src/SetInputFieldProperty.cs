/*
 * Writes one property of a UI InputField, chosen by _property, whenever the action executes. The
 * target property supplies the InputField. Each case passes the serialized field paired with the
 * chosen property to _valueVar.GetValue and assigns the result. Nested settings are handled in two
 * ways. The animation triggers are changed in place. The color block, navigation and sprite state
 * are copied out, edited and assigned back through the scratch fields colors, navigation and
 * spriteState.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	[Help("en", "Modifies the value of a property of the specified Input Field component.")]
	[Help("es", "Modifica el valor de una propiedad del componente Input Field especificado.")]
	[AddComponentMenu("GameFlow/Actions/Set Input Field Property")]
	public class SetInputFieldProperty : GameFlow.Action, IExecutableInEditor
	{
		public enum Property
		{
			AnimationTriggers_DisabledTrigger,
			AnimationTriggers_HighlightedTrigger,
			AnimationTriggers_NormalTrigger,
			AnimationTriggers_PressedTrigger,
			AsteriskChar,
			CaretBlinkRate,
			CaretPosition,
			CharacterLimit,
			CharacterValidation,
			Colors_ColorMultiplier,
			Colors_DisabledColor,
			Colors_FadeDuration,
			Colors_HighlightedColor,
			Colors_NormalColor,
			Colors_PressedColor,
			ContentType,
			Image,
			InputType,
			Interactable,
			KeyboardType,
			LineType,
			Navigation_Mode,
			Navigation_SelectOnDown,
			Navigation_SelectOnLeft,
			Navigation_SelectOnRight,
			Navigation_SelectOnUp,
			Placeholder,
			SelectionAnchorPosition,
			SelectionColor,
			SelectionFocusPosition,
			ShouldHideMobileInput,
			SpriteState_DisabledSprite,
			SpriteState_HighlightedSprite,
			SpriteState_PressedSprite,
			TargetGraphic,
			Text,
			TextComponent,
			Transition
		}

		[SerializeField]
		private InputField _target;
		[SerializeField]
		private Variable _targetVar;
		[SerializeField]
		private Property _property;
		/// <summary>
		/// These four strings are Animator trigger names, written straight into the field's
		/// AnimationTriggers object.
		/// </summary>
		[SerializeField]
		private string _disabledTriggerValue;
		[SerializeField]
		private string _highlightedTriggerValue;
		[SerializeField]
		private string _normalTriggerValue;
		[SerializeField]
		private string _pressedTriggerValue;
		/// <summary>
		/// Only the first character of this string becomes the mask character.
		/// </summary>
		[SerializeField]
		private string _asteriskCharValue;
		[SerializeField]
		private float _caretBlinkRateValue;
		[SerializeField]
		private int _caretPositionValue;
		[SerializeField]
		private int _characterLimitValue;
		[SerializeField]
		private InputField.CharacterValidation _characterValidationValue;
		/// <summary>
		/// Values for the six ColorBlock entries. Each case replaces one entry and keeps the other
		/// five from the field's current block.
		/// </summary>
		[SerializeField]
		private float _colorMultiplierValue;
		[SerializeField]
		private Color _disabledColorValue;
		[SerializeField]
		private float _fadeDurationValue;
		[SerializeField]
		private Color _highlightedColorValue;
		[SerializeField]
		private Color _normalColorValue;
		[SerializeField]
		private Color _pressedColorValue;
		/// <summary>
		/// Scratch copy of the field's ColorBlock, not serialized. Every color case refills it from
		/// the input field, so nothing carries over between calls.
		/// </summary>
		private ColorBlock colors;
		[SerializeField]
		private InputField.ContentType _contentTypeValue;
		[SerializeField]
		private Image _imageValue;
		[SerializeField]
		private InputField.InputType _inputTypeValue;
		[SerializeField]
		private bool _interactableValue;
		[SerializeField]
		private TouchScreenKeyboardType _keyboardTypeValue;
		[SerializeField]
		private InputField.LineType _lineTypeValue;
		/// <summary>
		/// Values for the Navigation struct: the mode and four explicit neighbours. Unity uses the
		/// neighbours only when the mode is Explicit.
		/// </summary>
		[SerializeField]
		private Navigation.Mode _navigationModeValue;
		[SerializeField]
		private Selectable _selectOnDownValue;
		[SerializeField]
		private Selectable _selectOnLeftValue;
		[SerializeField]
		private Selectable _selectOnRightValue;
		[SerializeField]
		private Selectable _selectOnUpValue;
		/// <summary>
		/// Scratch Navigation copy, refilled from the input field in each navigation case, like
		/// colors.
		/// </summary>
		private Navigation navigation;
		[SerializeField]
		private Graphic _placeholderValue;
		[SerializeField]
		private int _selectionAnchorPositionValue;
		[SerializeField]
		private Color _selectionColorValue;
		[SerializeField]
		private int _selectionFocusPositionValue;
		[SerializeField]
		private bool _shouldHideMobileInputValue;
		/// <summary>
		/// Sprites for the SpriteState. They show only when the transition is SpriteSwap.
		/// </summary>
		[SerializeField]
		private Sprite _disabledSpriteValue;
		[SerializeField]
		private Sprite _highlightedSpriteValue;
		[SerializeField]
		private Sprite _pressedSpriteValue;
		/// <summary>
		/// Scratch SpriteState copy, used the same way as colors.
		/// </summary>
		private SpriteState spriteState;
		[SerializeField]
		private Graphic _targetGraphicValue;
		[SerializeField]
		private string _textValue;
		[SerializeField]
		private Text _textComponentValue;
		[SerializeField]
		private Selectable.Transition _transitionValue;
		[SerializeField]
		private Variable _valueVar;

		/// <summary>
		/// Resolves the InputField with GetValueAsComponent from the serialized _target and the
		/// InputField type; anything else becomes null through the as cast.
		/// </summary>
		public InputField target
		{
			get
			{
				return _targetVar.GetValueAsComponent(_target, typeof(InputField)) as InputField;
			}
		}

		/// <summary>
		/// On reset, the target defaults to an InputField on the same GameObject, if one exists.
		/// </summary>
		protected override void OnReset()
		{
			_target = gameObject.GetComponent<InputField>();
		}

		/// <summary>
		/// Nothing needs preparing before Execute.
		/// </summary>
		public override void Setup()
		{
		}

		public override void Execute()
		{
			InputField inputField = target;
			if (inputField == null)
			{
				return;
			}

			switch (_property)
			{
				case Property.AnimationTriggers_DisabledTrigger:
					// AnimationTriggers is a class, so the getter returns the field's own object
					// and this assignment takes effect without a write-back.
					inputField.animationTriggers.disabledTrigger = _valueVar.GetValue(_disabledTriggerValue);
					break;
				case Property.AnimationTriggers_HighlightedTrigger:
					inputField.animationTriggers.highlightedTrigger = _valueVar.GetValue(_highlightedTriggerValue);
					break;
				case Property.AnimationTriggers_NormalTrigger:
					inputField.animationTriggers.normalTrigger = _valueVar.GetValue(_normalTriggerValue);
					break;
				case Property.AnimationTriggers_PressedTrigger:
					inputField.animationTriggers.pressedTrigger = _valueVar.GetValue(_pressedTriggerValue);
					break;
				case Property.AsteriskChar:
					// The first character of the string is used; an empty or null string gives a
					// single space.
					string value = _valueVar.GetValue(_asteriskCharValue);
					// For example, "*#" gives '*'.
					inputField.asteriskChar = (value != null && value.Length > 0) ? value[0] : ' ';
					break;
				case Property.CaretBlinkRate:
					inputField.caretBlinkRate = _valueVar.GetValue(_caretBlinkRateValue);
					break;
				case Property.CaretPosition:
					inputField.caretPosition = _valueVar.GetValue(_caretPositionValue);
					break;
				case Property.CharacterLimit:
					// Zero means no limit; a positive value caps how many characters the text may
					// hold.
					inputField.characterLimit = _valueVar.GetValue(_characterLimitValue);
					break;
				case Property.CharacterValidation:
					inputField.characterValidation = (InputField.CharacterValidation) _valueVar.GetValue(_characterValidationValue);
					break;
				case Property.Colors_ColorMultiplier:
					// ColorBlock is a struct, so inputField.colors returns a copy. The entry is
					// changed on that copy and the whole block is assigned back; editing the copy
					// alone would leave the field unchanged.
					colors                     = new ColorBlock();
					colors                     = inputField.colors;
					// For example, a block with multiplier 1 and a value of 2 leaves the copy at
					// 2, keeps the other entries as read, and the write-back applies it.
					colors.colorMultiplier     = _valueVar.GetValue(_colorMultiplierValue);
					inputField.colors = colors;
					break;
				case Property.Colors_DisabledColor:
					// Same copy, edit and write-back as above, here for the disabled tint.
					colors                     = new ColorBlock();
					colors                     = inputField.colors;
					colors.disabledColor       = _valueVar.GetValue(_disabledColorValue);
					inputField.colors = colors;
					break;
				case Property.Colors_FadeDuration:
					colors                     = new ColorBlock();
					colors                     = inputField.colors;
					colors.fadeDuration        = _valueVar.GetValue(_fadeDurationValue);
					inputField.colors = colors;
					break;
				case Property.Colors_HighlightedColor:
					colors                        = new ColorBlock();
					colors                        = inputField.colors;
					colors.highlightedColor       = _valueVar.GetValue(_highlightedColorValue);
					inputField.colors = colors;
					break;
				case Property.Colors_NormalColor:
					colors                      = new ColorBlock();
					colors                      = inputField.colors;
					colors.normalColor          = _valueVar.GetValue(_normalColorValue);
					inputField.colors = colors;
					break;
				case Property.Colors_PressedColor:
					colors                      = new ColorBlock();
					colors                      = inputField.colors;
					colors.pressedColor         = _valueVar.GetValue(_pressedColorValue);
					inputField.colors = colors;
					break;
				case Property.ContentType:
					// Setting contentType also makes Unity adjust lineType, inputType,
					// keyboardType and characterValidation to match. An action that sets one of
					// those earlier can be undone by this one.
					inputField.contentType = (InputField.ContentType) _valueVar.GetValue(_contentTypeValue);
					break;
				case Property.Image:
					// The as cast turns any object that is not an Image into null.
					inputField.image = _valueVar.GetValue(_imageValue) as Image;
					break;
				case Property.InputType:
					inputField.inputType = (InputField.InputType) _valueVar.GetValue(_inputTypeValue);
					break;
				case Property.Interactable:
					inputField.interactable = _valueVar.GetValue(_interactableValue);
					break;
				case Property.KeyboardType:
					// The keyboard type matters only where a touch-screen keyboard opens.
					inputField.keyboardType = (TouchScreenKeyboardType) _valueVar.GetValue(_keyboardTypeValue);
					break;
				case Property.LineType:
					inputField.lineType = (InputField.LineType) _valueVar.GetValue(_lineTypeValue);
					break;
				case Property.Navigation_Mode:
					// Navigation is a struct as well, so it is copied, edited and assigned back
					// like colors.
					navigation      = new Navigation();
					navigation      = inputField.navigation;
					navigation.mode = (Navigation.Mode) _valueVar.GetValue(_navigationModeValue);
					inputField.navigation = navigation;
					break;
				case Property.Navigation_SelectOnDown:
					navigation              = new Navigation();
					navigation              = inputField.navigation;
					// A result that is not a Selectable becomes null, which removes that
					// neighbour.
					navigation.selectOnDown = _valueVar.GetValue(_selectOnDownValue) as Selectable;
					inputField.navigation = navigation;
					break;
				case Property.Navigation_SelectOnLeft:
					navigation            = new Navigation();
					navigation            = inputField.navigation;
					navigation.selectOnLeft = _valueVar.GetValue(_selectOnLeftValue) as Selectable;
					inputField.navigation = navigation;
					break;
				case Property.Navigation_SelectOnRight:
					navigation             = new Navigation();
					navigation             = inputField.navigation;
					navigation.selectOnRight = _valueVar.GetValue(_selectOnRightValue) as Selectable;
					inputField.navigation = navigation;
					break;
				case Property.Navigation_SelectOnUp:
					navigation           = new Navigation();
					navigation           = inputField.navigation;
					navigation.selectOnUp = _valueVar.GetValue(_selectOnUpValue) as Selectable;
					inputField.navigation = navigation;
					break;
				case Property.Placeholder:
					// The placeholder is the Graphic shown while the text is empty.
					inputField.placeholder = _valueVar.GetValue(_placeholderValue) as Graphic;
					break;
				case Property.SelectionAnchorPosition:
					inputField.selectionAnchorPosition = _valueVar.GetValue(_selectionAnchorPositionValue);
					break;
				case Property.SelectionColor:
					inputField.selectionColor = _valueVar.GetValue(_selectionColorValue);
					break;
				case Property.SelectionFocusPosition:
					inputField.selectionFocusPosition = _valueVar.GetValue(_selectionFocusPositionValue);
					break;
				case Property.ShouldHideMobileInput:
					inputField.shouldHideMobileInput = _valueVar.GetValue(_shouldHideMobileInputValue);
					break;
				case Property.SpriteState_DisabledSprite:
					// SpriteState is a struct, so it is copied, edited and written back like
					// colors.
					spriteState = new SpriteState();
					spriteState = inputField.spriteState;
					spriteState.disabledSprite = _valueVar.GetValue(_disabledSpriteValue) as Sprite;
					inputField.spriteState = spriteState;
					break;
				case Property.SpriteState_HighlightedSprite:
					spriteState = new SpriteState();
					spriteState = inputField.spriteState;
					spriteState.highlightedSprite = _valueVar.GetValue(_highlightedSpriteValue) as Sprite;
					inputField.spriteState = spriteState;
					break;
				case Property.SpriteState_PressedSprite:
					spriteState = new SpriteState();
					spriteState = inputField.spriteState;
					spriteState.pressedSprite = _valueVar.GetValue(_pressedSpriteValue) as Sprite;
					inputField.spriteState = spriteState;
					break;
				case Property.TargetGraphic:
					// The targetGraphic is what the transition tints or swaps.
					inputField.targetGraphic = _valueVar.GetValue(_targetGraphicValue) as Graphic;
					break;
				case Property.Text:
					// The setter applies the field's validation and truncates the text to
					// characterLimit when that is above zero.
					inputField.text = _valueVar.GetValue(_textValue);
					break;
				case Property.TextComponent:
					inputField.textComponent = _valueVar.GetValue(_textComponentValue) as Text;
					break;
				case Property.Transition:
					// Transition picks how targetGraphic reacts to state changes: none, color
					// tint, sprite swap or animation. This decides whether the colors, spriteState
					// or animationTriggers values have any effect.
					inputField.transition = (Selectable.Transition) _valueVar.GetValue(_transitionValue);
					break;
			}
		}
	}
}
