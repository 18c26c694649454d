/*
 * Assigns one chosen property of a UI Slider each time the action executes. The serialized
 * _property selects a case in Execute's switch. Each case passes its own serialized field to
 * _valueVar.GetValue and writes the result to the slider that target resolves. The colors,
 * navigation and sprite-state groups are copied into shared scratch fields, edited and assigned
 * back. Nothing happens when no slider resolves.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/// <summary>
	/// Modifies the value of a property of the specified Slider component.
	/// </summary>
	[HelpAttribute("en", "Modifies the value of a property of the specified Slider component.")]
	[HelpAttribute("es", "Modifica el valor de una propiedad del componente Slider especificado.")]
	[AddComponentMenu("GameFlow/Actions/Set Slider Property")]
	public class SetSliderProperty : Action, IExecutableInEditor
	{
		/// <summary>
		/// Lists every slider setting this action can write. An underscore joins a group with its
		/// member, as Colors_NormalColor maps to colors.normalColor. Only the member held in
		/// _property is applied per Execute.
		/// </summary>
		public enum Property
		{
			AnimationTriggers_DisabledTrigger,
			AnimationTriggers_HighlightedTrigger,
			AnimationTriggers_NormalTrigger,
			AnimationTriggers_PressedTrigger,
			Colors_ColorMultiplier,
			Colors_DisabledColor,
			Colors_FadeDuration,
			Colors_HighlightedColor,
			Colors_NormalColor,
			Colors_PressedColor,
			Direction,
			FillRect,
			HandleRect,
			Image,
			Interactable,
			MaxValue,
			MinValue,
			Navigation_Mode,
			Navigation_SelectOnDown,
			Navigation_SelectOnLeft,
			Navigation_SelectOnRight,
			Navigation_SelectOnUp,
			NormalizedValue,
			SpriteState_DisabledSprite,
			SpriteState_HighlightedSprite,
			SpriteState_PressedSprite,
			TargetGraphic,
			Transition,
			Value,
			WholeNumbers
		}

		
		#pragma warning disable
		/// <summary>
		/// Slider assigned directly in the inspector; target hands it to GetValueAsComponent
		/// together with _targetVar.
		/// </summary>
		[SerializeField] Slider _target;
		[SerializeField] Variable _targetVar;
		/// <summary>
		/// Chooses the switch case in Execute; it starts at the first enum member.
		/// </summary>
		[SerializeField] Property _property = Property.AnimationTriggers_DisabledTrigger;
		/// <summary>
		/// One serialized field per property follows. Execute reads only the field matching
		/// _property, so the others keep their values when the chosen property changes.
		/// </summary>
		[SerializeField] string _disabledTriggerValue;
		[SerializeField] string _highlightedTriggerValue;
		[SerializeField] string _normalTriggerValue;
		[SerializeField] string _pressedTriggerValue;
		[SerializeField] float _colorMultiplierValue;
		[SerializeField] Color _disabledColorValue;
		[SerializeField] float _fadeDurationValue;
		[SerializeField] Color _highlightedColorValue;
		[SerializeField] Color _normalColorValue;
		[SerializeField] Color _pressedColorValue;
		/// <summary>
		/// Scratch copy of the slider's colors. It is not serialized and is shared by every Colors_
		/// case.
		/// </summary>
		ColorBlock colors;
		[SerializeField] Slider.Direction _directionValue;
		[SerializeField] RectTransform _fillRectValue;
		[SerializeField] RectTransform _handleRectValue;
		[SerializeField] Image _imageValue;
		[SerializeField] bool _interactableValue;
		[SerializeField] float _maxValueValue = 1f;
		[SerializeField] float _minValueValue;
		[SerializeField] UnityEngine.UI.Navigation.Mode _navigationModeValue;
		[SerializeField] Selectable _selectOnDownValue;
		[SerializeField] Selectable _selectOnLeftValue;
		[SerializeField] Selectable _selectOnRightValue;
		[SerializeField] Selectable _selectOnUpValue;
		/// <summary>
		/// Scratch copy of the slider's navigation, used only by the Navigation_ cases.
		/// </summary>
		UnityEngine.UI.Navigation navigation;
		[SerializeField] float _normalizedValueValue;
		[SerializeField] Sprite _disabledSpriteValue;
		[SerializeField] Sprite _highlightedSpriteValue;
		[SerializeField] Sprite _pressedSpriteValue;
		/// <summary>
		/// Scratch copy of the slider's sprite state, used only by the SpriteState_ cases.
		/// </summary>
		SpriteState spriteState;
		[SerializeField] Graphic _targetGraphicValue;
		[SerializeField] Selectable.Transition _transitionValue;
		[SerializeField] float _valueValue = 1f;
		[SerializeField] bool _wholeNumbersValue;
		/// <summary>
		/// Single source shared by all properties: each case passes its own typed field to
		/// _valueVar.GetValue, so one Variable can feed whichever property is chosen.
		/// </summary>
		[SerializeField] Variable _valueVar;
		#pragma warning restore

		/// <summary>
		/// Resolves the slider through _targetVar.GetValueAsComponent, given _target and the Slider
		/// type. The as cast turns a result of any other type into null, which Execute treats as
		/// nothing to do.
		/// </summary>
		public Slider target 
		{
			get { return _targetVar.GetValueAsComponent(_target, typeof(Slider)) as Slider; }
		}

		/// <summary>
		/// Picks the Slider on this action's own GameObject, or null if it has none.
		/// </summary>
		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Slider>();
		}

		public override void Setup ()
		{
		}

		public override void Execute ()
		{
			// Resolved once, so every case writes to the same slider and the lookup is not
			// repeated.
			Slider targetObject = target;
			if (targetObject == null) {
				return;
			}
			switch (_property) {
			// Trigger names are written straight through the animationTriggers reference, with no
			// copy-back. The colors, navigation and sprite-state cases work differently.
			case Property.AnimationTriggers_DisabledTrigger:
				targetObject.animationTriggers.disabledTrigger = _valueVar.GetValue(_disabledTriggerValue);
				break;
			case Property.AnimationTriggers_HighlightedTrigger:
				targetObject.animationTriggers.highlightedTrigger = _valueVar.GetValue(_highlightedTriggerValue);
				break;
			case Property.AnimationTriggers_NormalTrigger:
				targetObject.animationTriggers.normalTrigger = _valueVar.GetValue(_normalTriggerValue);
				break;
			case Property.AnimationTriggers_PressedTrigger:
				targetObject.animationTriggers.pressedTrigger = _valueVar.GetValue(_pressedTriggerValue);
				break;
			case Property.Colors_ColorMultiplier:
				colors = new ColorBlock();
				// ColorBlock is a struct, so the getter returns a copy. That is why each Colors_
				// case ends by assigning the copy back; without it the slider stays unchanged.
				// Starting from the current block keeps the other colors as they were.
				colors = targetObject.colors;
				colors.colorMultiplier = _valueVar.GetValue(_colorMultiplierValue);
				targetObject.colors = colors;
				break;
			case Property.Colors_DisabledColor:
				colors = new ColorBlock();
				colors = targetObject.colors;
				colors.disabledColor = _valueVar.GetValue(_disabledColorValue);
				targetObject.colors = colors;
				break;
			case Property.Colors_FadeDuration:
				colors = new ColorBlock();
				colors = targetObject.colors;
				colors.fadeDuration = _valueVar.GetValue(_fadeDurationValue);
				targetObject.colors = colors;
				break;
			case Property.Colors_HighlightedColor:
				colors = new ColorBlock();
				colors = targetObject.colors;
				colors.highlightedColor = _valueVar.GetValue(_highlightedColorValue);
				targetObject.colors = colors;
				break;
			case Property.Colors_NormalColor:
				colors = new ColorBlock();
				colors = targetObject.colors;
				colors.normalColor = _valueVar.GetValue(_normalColorValue);
				targetObject.colors = colors;
				break;
			case Property.Colors_PressedColor:
				colors = new ColorBlock();
				colors = targetObject.colors;
				colors.pressedColor = _valueVar.GetValue(_pressedColorValue);
				targetObject.colors = colors;
				break;
			case Property.Direction:
				// The fetched value is cast back to Slider.Direction before assignment.
				// Navigation_Mode and Transition use the same kind of cast.
				targetObject.direction = (Slider.Direction)_valueVar.GetValue(_directionValue);
				break;
			case Property.FillRect:
				// as RectTransform turns an object of another type into null, and that null is
				// then assigned as the fill rect.
				targetObject.fillRect = _valueVar.GetValue(_fillRectValue) as RectTransform;
				break;
			case Property.HandleRect:
				targetObject.handleRect = _valueVar.GetValue(_handleRectValue) as RectTransform;
				break;
			case Property.Image:
				targetObject.image = _valueVar.GetValue(_imageValue) as Image;
				break;
			case Property.Interactable:
				targetObject.interactable = _valueVar.GetValue(_interactableValue);
				break;
			case Property.MaxValue:
				targetObject.maxValue = _valueVar.GetValue(_maxValueValue);
				break;
			case Property.MinValue:
				targetObject.minValue = _valueVar.GetValue(_minValueValue);
				break;
			case Property.Navigation_Mode:
				navigation = new UnityEngine.UI.Navigation();
				// Navigation is copied out and written back like the colors. Changing one
				// neighbour therefore keeps the mode and the other neighbours.
				navigation = targetObject.navigation;
				navigation.mode = (UnityEngine.UI.Navigation.Mode)_valueVar.GetValue(_navigationModeValue);
				targetObject.navigation = navigation;
				break;
			case Property.Navigation_SelectOnDown:
				navigation = new UnityEngine.UI.Navigation();
				navigation = targetObject.navigation;
				navigation.selectOnDown = _valueVar.GetValue(_selectOnDownValue) as Selectable;
				targetObject.navigation = navigation;
				break;
			case Property.Navigation_SelectOnLeft:
				navigation = new UnityEngine.UI.Navigation();
				navigation = targetObject.navigation;
				navigation.selectOnLeft = _valueVar.GetValue(_selectOnLeftValue) as Selectable;
				targetObject.navigation = navigation;
				break;
			case Property.Navigation_SelectOnRight:
				navigation = new UnityEngine.UI.Navigation();
				navigation = targetObject.navigation;
				navigation.selectOnRight = _valueVar.GetValue(_selectOnRightValue) as Selectable;
				targetObject.navigation = navigation;
				break;
			case Property.Navigation_SelectOnUp:
				navigation = new UnityEngine.UI.Navigation();
				navigation = targetObject.navigation;
				navigation.selectOnUp = _valueVar.GetValue(_selectOnUpValue) as Selectable;
				targetObject.navigation = navigation;
				break;
			case Property.NormalizedValue:
				// normalizedValue maps 0..1 onto minValue..maxValue. For example, with min 0 and
				// max 10, setting 0.5 makes value 5.
				targetObject.normalizedValue = _valueVar.GetValue(_normalizedValueValue);
				break;
			case Property.SpriteState_DisabledSprite:
				spriteState = new SpriteState();
				// SpriteState is a struct too, so it follows the same copy, edit and assign-back
				// order.
				spriteState = targetObject.spriteState;
				spriteState.disabledSprite = _valueVar.GetValue(_disabledSpriteValue) as Sprite;
				targetObject.spriteState = spriteState;
				break;
			case Property.SpriteState_HighlightedSprite:
				spriteState = new SpriteState();
				spriteState = targetObject.spriteState;
				spriteState.highlightedSprite = _valueVar.GetValue(_highlightedSpriteValue) as Sprite;
				targetObject.spriteState = spriteState;
				break;
			case Property.SpriteState_PressedSprite:
				spriteState = new SpriteState();
				spriteState = targetObject.spriteState;
				spriteState.pressedSprite = _valueVar.GetValue(_pressedSpriteValue) as Sprite;
				targetObject.spriteState = spriteState;
				break;
			case Property.TargetGraphic:
				targetObject.targetGraphic = _valueVar.GetValue(_targetGraphicValue) as Graphic;
				break;
			case Property.Transition:
				targetObject.transition = (Selectable.Transition)_valueVar.GetValue(_transitionValue);
				break;
			case Property.Value:
				// The slider clamps value into minValue..maxValue. With min 0 and max 1, a value
				// of 5 ends up as 1, so raise MaxValue in an earlier action first.
				targetObject.value = _valueVar.GetValue(_valueValue);
				break;
			case Property.WholeNumbers:
				// With wholeNumbers on, the slider rounds its value, so 2.6 becomes 3.
				targetObject.wholeNumbers = _valueVar.GetValue(_wholeNumbersValue);
				break;
			}
		}
	}
}
