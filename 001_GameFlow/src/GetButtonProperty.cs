/*
 * Reads one property of a UI Button and writes it into an output variable. The button comes from
 * _sourceVar, with the serialized _source as the default, and the Property value chooses the
 * member. Names joined by an underscore read a field of a grouped setting, so Colors_NormalColor
 * reads source.colors.normalColor. Results can be strings, colors, floats, booleans, Unity enums
 * or component references such as the Animator, Image, target Graphic and neighbouring
 * selectables.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace GameFlow
{
	/// <summary>
	/// Get a property of the specified Button component.
	/// </summary>
	[HelpAttribute("en", @"Get a property of the specified Button component.")]
	/// <summary>
	/// Lee una propiedad del componente Button especificado.
	/// </summary>
	[HelpAttribute("es", @"Lee una propiedad del componente Button especificado.")]
	[AddComponentMenu("GameFlow/Actions/Get Button Property")]
	public class GetButtonProperty: Action, IExecutableInEditor
	{
		/// <summary>
		/// Members come in groups matching the button's animationTriggers, colors, navigation and
		/// spriteState settings, plus the top-level animator, image, interactable, targetGraphic
		/// and transition.
		/// </summary>
		public enum Property
		{
			AnimationTriggers_DisabledTrigger,
			AnimationTriggers_HighlightedTrigger,
			AnimationTriggers_NormalTrigger,
			AnimationTriggers_PressedTrigger,
			Animator,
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
			Transition
		}

		[SerializeField]
		private Button _source;
		
		[SerializeField]
		private Variable _sourceVar;

		[SerializeField]
		private Property _property;
		
		[SerializeField]
		private Variable _output;
		
		protected override void OnReset ()
		{
			// A reset action targets the Button on its own GameObject, or none if it has none.
			_source = gameObject.GetComponent<Button>();
		}
		
		public override void Setup ()
		{
		}
		
		public override void Execute()
		{
			Button source = _sourceVar.GetValueAsComponent(_source, typeof(Button)) as Button;
			
			// If no button resolves, the output is left untouched.
			if(source == null) return;
			
			switch(_property)
			{
			case Property.AnimationTriggers_DisabledTrigger:
				// The four animation trigger cases yield trigger name strings.
				_output.SetValue(source.animationTriggers.disabledTrigger);
				break;
				
			case Property.AnimationTriggers_HighlightedTrigger:
				_output.SetValue(source.animationTriggers.highlightedTrigger);
				break;
				
			case Property.AnimationTriggers_NormalTrigger:
				_output.SetValue(source.animationTriggers.normalTrigger);
				break;
				
			case Property.AnimationTriggers_PressedTrigger:
				_output.SetValue(source.animationTriggers.pressedTrigger);
				break;
				
			case Property.Animator:
				_output.SetValue(source.animator);
				break;
				
			case Property.Colors_ColorMultiplier:
				// colorMultiplier and fadeDuration are floats, while the other colour cases yield
				// Color values.
				_output.SetValue(source.colors.colorMultiplier);
				break;
				
			case Property.Colors_DisabledColor:
				_output.SetValue(source.colors.disabledColor);
				break;
				
			case Property.Colors_FadeDuration:
				_output.SetValue(source.colors.fadeDuration);
				break;
				
			case Property.Colors_HighlightedColor:
				_output.SetValue(source.colors.highlightedColor);
				break;
				
			case Property.Colors_NormalColor:
				_output.SetValue(source.colors.normalColor);
				break;
				
			case Property.Colors_PressedColor:
				_output.SetValue(source.colors.pressedColor);
				break;
				
			case Property.Image:
				_output.SetValue(source.image);
				break;
				
			case Property.Interactable:
				_output.SetValue(source.interactable);
				break;
				
			case Property.Navigation_Mode:
				// Mode is the Navigation.Mode enum; the SelectOn cases yield the Selectable
				// reference set for each direction.
				_output.SetValue(source.navigation.mode);
				break;
				
			case Property.Navigation_SelectOnDown:
				_output.SetValue(source.navigation.selectOnDown);
				break;
				
			case Property.Navigation_SelectOnLeft:
				_output.SetValue(source.navigation.selectOnLeft);
				break;
				
			case Property.Navigation_SelectOnRight:
				_output.SetValue(source.navigation.selectOnRight);
				break;
				
			case Property.Navigation_SelectOnUp:
				_output.SetValue(source.navigation.selectOnUp);
				break;
				
			case Property.SpriteState_DisabledSprite:
				// The sprite cases yield Sprite references, any of which may be unassigned.
				_output.SetValue(source.spriteState.disabledSprite);
				break;
				
			case Property.SpriteState_HighlightedSprite:
				_output.SetValue(source.spriteState.highlightedSprite);
				break;
				
			case Property.SpriteState_PressedSprite:
				_output.SetValue(source.spriteState.pressedSprite);
				break;
				
			case Property.TargetGraphic:
				_output.SetValue(source.targetGraphic);
				break;
				
			case Property.Transition:
				// transition is the Selectable.Transition enum, which chooses between none, colour
				// tint, sprite swap and animation.
				_output.SetValue(source.transition);
				break;
			}
		}
	}
}
