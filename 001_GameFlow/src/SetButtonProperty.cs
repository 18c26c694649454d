/*
 * Changes one setting of a UI Button, chosen by _property. Execute resolves the button through the
 * target property, stops on null, and assigns the value _valueVar.GetValue returns for the
 * selected setting's inspector field. Settings inside the struct-valued ColorBlock, Navigation and
 * SpriteState are copied into scratch fields, edited and written back, because editing a copied
 * struct would not reach the button. Trigger names are set directly on the AnimationTriggers
 * object. OnReset defaults the target to the Button on this GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/// <summary>
	/// Modifies the value of a property of the specified Button component.
	/// </summary>
	[Help("en", "Modifies the value of a property of the specified Button component.")]
	[UnityEngine.AddComponentMenu("GameFlow/Actions/Set Button Property")]
	[Help("es", "Modifica el valor de una propiedad del componente Button especificado.")]
	public class SetButtonProperty : Action, IExecutableInEditor {
	
		public enum Property {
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
			Image,
			Interactable,
			Navigation_Mode,
			Navigation_SelectOnDown,
			Navigation_SelectOnLeft,
			Navigation_SelectOnRight,
			Navigation_SelectOnUp,
			SpriteState_DisabledSprite,
			SpriteState_HighlightedSprite,
			SpriteState_PressedSprite,
			TargetGraphic,
			Transition,
		}
		
		/// <summary>
		/// Resolved anew on every read by passing the inspector _target and the Button type to
		/// _targetVar.GetValueAsComponent; the 'as' cast yields null for anything that is not a
		/// Button.
		/// </summary>
		public Button target {
			get {
				return this._targetVar.GetValueAsComponent(this._target, typeof(Button)) as Button;
			}
		}
		
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Button _target;
		[UnityEngine.SerializeField]
		private Variable _targetVar;
		[UnityEngine.SerializeField]
		private SetButtonProperty.Property _property;
		[UnityEngine.SerializeField]
		private string _disabledTriggerValue;
		[UnityEngine.SerializeField]
		private string _highlightedTriggerValue;
		[UnityEngine.SerializeField]
		private string _normalTriggerValue;
		[UnityEngine.SerializeField]
		private string _pressedTriggerValue;
		[UnityEngine.SerializeField]
		private float _colorMultiplierValue;
		[UnityEngine.SerializeField]
		private UnityEngine.Color _disabledColorValue;
		[UnityEngine.SerializeField]
		private float _fadeDurationValue;
		[UnityEngine.SerializeField]
		private UnityEngine.Color _highlightedColorValue;
		[UnityEngine.SerializeField]
		private UnityEngine.Color _normalColorValue;
		[UnityEngine.SerializeField]
		private UnityEngine.Color _pressedColorValue;
		/// <summary>
		/// Scratch copy of the button's ColorBlock; it is private with no SerializeField, so Unity
		/// does not save it, and it holds a value only between reading and writing back b.colors.
		/// </summary>
		private UnityEngine.UI.ColorBlock colors;
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Image _imageValue;
		[UnityEngine.SerializeField]
		private bool _interactableValue;
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Navigation.Mode _navigationModeValue;
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Selectable _selectOnDownValue;
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Selectable _selectOnLeftValue;
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Selectable _selectOnRightValue;
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Selectable _selectOnUpValue;
		/// <summary>
		/// Scratch copy of the button's Navigation, used the same way as colors for the Navigation
		/// cases.
		/// </summary>
		private UnityEngine.UI.Navigation navigation;
		[UnityEngine.SerializeField]
		private UnityEngine.Sprite _disabledSpriteValue;
		[UnityEngine.SerializeField]
		private UnityEngine.Sprite _highlightedSpriteValue;
		[UnityEngine.SerializeField]
		private UnityEngine.Sprite _pressedSpriteValue;
		/// <summary>
		/// Scratch copy of the button's SpriteState for the three sprite cases.
		/// </summary>
		private UnityEngine.UI.SpriteState spriteState;
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Graphic _targetGraphicValue;
		[UnityEngine.SerializeField]
		private UnityEngine.UI.Selectable.Transition _transitionValue;
		[UnityEngine.SerializeField]
		private Variable _valueVar;
		
		protected override void OnReset() {
			// Null when the GameObject has no Button, leaving the target to be set another way.
			this._target = this.gameObject.GetComponent<Button>();
		}
		
		public override void Setup() {
		}
		
		public override void Execute() {
			Button b = this.target;
			if (b == null) {
				return;
			}
			switch (this._property) {
				
				case SetButtonProperty.Property.AnimationTriggers_DisabledTrigger:
					// AnimationTriggers is a class, so assigning a trigger name here changes the
					// button's own trigger object without writing anything back.
					b.animationTriggers.disabledTrigger = this._valueVar.GetValue(this._disabledTriggerValue, (string)null);;
					break;
					
				case SetButtonProperty.Property.AnimationTriggers_HighlightedTrigger:
					b.animationTriggers.highlightedTrigger = this._valueVar.GetValue(this._highlightedTriggerValue, (string)null);;
					break;
					
				case SetButtonProperty.Property.AnimationTriggers_NormalTrigger:
					b.animationTriggers.normalTrigger = this._valueVar.GetValue(this._normalTriggerValue, (string)null);;
					break;
					
				case SetButtonProperty.Property.AnimationTriggers_PressedTrigger:
					b.animationTriggers.pressedTrigger = this._valueVar.GetValue(this._pressedTriggerValue, (string)null);;
					break;
					
				case SetButtonProperty.Property.Colors_ColorMultiplier:
					// Copy the current ColorBlock, change one member and assign the whole block
					// back: ColorBlock is a struct, so b.colors.colorMultiplier cannot be assigned
					// directly, and assigning a fresh block would reset the other colors.
					this.colors = default(UnityEngine.UI.ColorBlock);
					this.colors = b.colors;
					// colorMultiplier scales the transition tint: with normalColor at (0.5, 0.5,
					// 0.5) and a multiplier of 2, the displayed tint is (1, 1, 1).
					this.colors.colorMultiplier = this._valueVar.GetValue(this._colorMultiplierValue);;
					b.colors = this.colors;
					break;
					
				case SetButtonProperty.Property.Colors_DisabledColor:
					this.colors = default(UnityEngine.UI.ColorBlock);
					this.colors = b.colors;
					this.colors.disabledColor = this._valueVar.GetValue(this._disabledColorValue);;
					b.colors = this.colors;
					break;
					
				case SetButtonProperty.Property.Colors_FadeDuration:
					this.colors = default(UnityEngine.UI.ColorBlock);
					this.colors = b.colors;
					// fadeDuration is the time in seconds the tint takes to blend from one state
					// to the next.
					this.colors.fadeDuration = this._valueVar.GetValue(this._fadeDurationValue);;
					b.colors = this.colors;
					break;
					
				case SetButtonProperty.Property.Colors_HighlightedColor:
					this.colors = default(UnityEngine.UI.ColorBlock);
					this.colors = b.colors;
					this.colors.highlightedColor = this._valueVar.GetValue(this._highlightedColorValue);;
					b.colors = this.colors;
					break;
					
				case SetButtonProperty.Property.Colors_NormalColor:
					this.colors = default(UnityEngine.UI.ColorBlock);
					this.colors = b.colors;
					this.colors.normalColor = this._valueVar.GetValue(this._normalColorValue);;
					b.colors = this.colors;
					break;
					
				case SetButtonProperty.Property.Colors_PressedColor:
					this.colors = default(UnityEngine.UI.ColorBlock);
					this.colors = b.colors;
					this.colors.pressedColor = this._valueVar.GetValue(this._pressedColorValue);;
					b.colors = this.colors;
					break;
					
				case SetButtonProperty.Property.Image:
					// The 'as' cast assigns null when the value is not an Image.
					b.image = (this._valueVar.GetValue(this._imageValue) as UnityEngine.UI.Image);
					break;
					
				case SetButtonProperty.Property.Interactable:
					// With interactable set to false, the button stops responding to input and
					// shows its disabled color or sprite.
					b.interactable = this._valueVar.GetValue(this._interactableValue);;
					break;
					
				case SetButtonProperty.Property.Navigation_Mode:
					// Same copy, edit and assign pattern as the color cases, here for the
					// Navigation struct, so the other navigation members keep their values.
					this.navigation = default(UnityEngine.UI.Navigation);
					this.navigation = b.navigation;
					// The mode goes through System.Enum to select the enum overload of GetValue
					// and is cast back to Navigation.Mode.
					this.navigation.mode = (UnityEngine.UI.Navigation.Mode)this._valueVar.GetValue((System.Enum)this._navigationModeValue);
					b.navigation = this.navigation;
					break;
					
				case SetButtonProperty.Property.Navigation_SelectOnDown:
					this.navigation = default(UnityEngine.UI.Navigation);
					this.navigation = b.navigation;
					// Unity uses the explicit select-on neighbours only when the navigation mode
					// is Explicit, so setting them has no visible effect under the other modes.
					this.navigation.selectOnDown = (this._valueVar.GetValue(this._selectOnDownValue) as UnityEngine.UI.Selectable);
					b.navigation = this.navigation;
					break;
					
				case SetButtonProperty.Property.Navigation_SelectOnLeft:
					this.navigation = default(UnityEngine.UI.Navigation);
					this.navigation = b.navigation;
					this.navigation.selectOnLeft = (this._valueVar.GetValue(this._selectOnLeftValue) as UnityEngine.UI.Selectable);
					b.navigation = this.navigation;
					break;
					
				case SetButtonProperty.Property.Navigation_SelectOnRight:
					this.navigation = default(UnityEngine.UI.Navigation);
					this.navigation = b.navigation;
					this.navigation.selectOnRight = (this._valueVar.GetValue(this._selectOnRightValue) as UnityEngine.UI.Selectable);
					b.navigation = this.navigation;
					break;
					
				case SetButtonProperty.Property.Navigation_SelectOnUp:
					this.navigation = default(UnityEngine.UI.Navigation);
					this.navigation = b.navigation;
					this.navigation.selectOnUp = (this._valueVar.GetValue(this._selectOnUpValue) as UnityEngine.UI.Selectable);
					b.navigation = this.navigation;
					break;
					
				case SetButtonProperty.Property.SpriteState_DisabledSprite:
					// SpriteState is also a struct and goes through the same copy, edit and assign
					// round trip.
					this.spriteState = default(UnityEngine.UI.SpriteState);
					this.spriteState = b.spriteState;
					// The swapped sprites appear only when transition is SpriteSwap; under other
					// transitions the stored sprite goes unused.
					this.spriteState.disabledSprite = (this._valueVar.GetValue(this._disabledSpriteValue) as UnityEngine.Sprite);
					b.spriteState = this.spriteState;
					break;
					
				case SetButtonProperty.Property.SpriteState_HighlightedSprite:
					this.spriteState = default(UnityEngine.UI.SpriteState);
					this.spriteState = b.spriteState;
					this.spriteState.highlightedSprite = (this._valueVar.GetValue(this._highlightedSpriteValue) as UnityEngine.Sprite);
					b.spriteState = this.spriteState;
					break;
					
				case SetButtonProperty.Property.SpriteState_PressedSprite:
					this.spriteState = default(UnityEngine.UI.SpriteState);
					this.spriteState = b.spriteState;
					this.spriteState.pressedSprite = (this._valueVar.GetValue(this._pressedSpriteValue) as UnityEngine.Sprite);
					b.spriteState = this.spriteState;
					break;
					
				case SetButtonProperty.Property.TargetGraphic:
					// targetGraphic is the Graphic that color tint and sprite swap transitions act
					// on.
					b.targetGraphic = (this._valueVar.GetValue(this._targetGraphicValue) as UnityEngine.UI.Graphic);
					break;
					
				case SetButtonProperty.Property.Transition:
					// Transition picks how state changes are shown (none, color tint, sprite swap
					// or animation) and uses the same enum boxing as the navigation mode.
					b.transition = (UnityEngine.UI.Selectable.Transition)this._valueVar.GetValue((System.Enum)this._transitionValue);
					break;
			}
		}
	}
}
