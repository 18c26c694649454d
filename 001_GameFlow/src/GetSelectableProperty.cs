/*
 * Reads one of twenty-three values shared by all Selectable UI controls and writes it into
 * _output. The control is taken from _sourceVar with _source as fallback. OnReset fills _source
 * with the Selectable on the same GameObject, which may be a Button, Toggle, Slider, Scrollbar or
 * another subclass. Members that belong to a single control, such as a Scrollbar's value, are not
 * offered here; the Scrollbar getter covers those.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Selectable Property")]
    public class GetSelectableProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Defines a Selectable property.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Serialized by integer, so new members must be appended to keep saved actions reading
            /// the same value. The list matches the Scrollbar getter's enum without its
            /// Scrollbar-only entries, but the integers differ, so the two enums are not
            /// interchangeable.
            /// </summary>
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

        #region Member Variables

        [SerializeField] private Selectable _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;
        [SerializeField] private Variable _output;

        #endregion


        protected override void OnReset()
        {
            // When one GameObject has several Selectable components, GetComponent returns only one
            // of them, so the reference may need to be set by hand.
            _source = gameObject.GetComponent<Selectable>();
        }


        public override void Setup()
        {
        }


        /// <summary>
        /// Execute the action.
        /// </summary>
        public override void Execute()
        {
            // The variable is consulted with the direct reference as fallback, so a bound variable
            // overrides the assigned control. Anything the as cast rejects stops the action.
            Selectable source = _sourceVar.GetValueAsComponent(_source, typeof(Selectable)) as Selectable;
            if(source == null) return;

            switch(_property)
            {
                case Property.AnimationTriggers_DisabledTrigger: _output.SetValue(source.animationTriggers.disabledTrigger); break;
                case Property.AnimationTriggers_HighlightedTrigger: _output.SetValue(source.animationTriggers.highlightedTrigger); break;
                case Property.AnimationTriggers_NormalTrigger: _output.SetValue(source.animationTriggers.normalTrigger); break;
                case Property.AnimationTriggers_PressedTrigger: _output.SetValue(source.animationTriggers.pressedTrigger); break;
                case Property.Animator: _output.SetValue(source.animator); break;
                // The color multiplier scales the tint colors used by a color-tint transition.
                case Property.Colors_ColorMultiplier: _output.SetValue(source.colors.colorMultiplier); break;
                case Property.Colors_DisabledColor: _output.SetValue(source.colors.disabledColor); break;
                // Fade duration is in seconds.
                case Property.Colors_FadeDuration: _output.SetValue(source.colors.fadeDuration); break;
                case Property.Colors_HighlightedColor: _output.SetValue(source.colors.highlightedColor); break;
                case Property.Colors_NormalColor: _output.SetValue(source.colors.normalColor); break;
                case Property.Colors_PressedColor: _output.SetValue(source.colors.pressedColor); break;
                case Property.Image: _output.SetValue(source.image); break;
                case Property.Interactable: _output.SetValue(source.interactable); break;
                // Mode decides whether the SelectOn neighbours below are used; they apply only in
                // explicit mode.
                case Property.Navigation_Mode: _output.SetValue(source.navigation.mode); break;
                case Property.Navigation_SelectOnDown: _output.SetValue(source.navigation.selectOnDown); break;
                case Property.Navigation_SelectOnLeft: _output.SetValue(source.navigation.selectOnLeft); break;
                case Property.Navigation_SelectOnRight: _output.SetValue(source.navigation.selectOnRight); break;
                case Property.Navigation_SelectOnUp: _output.SetValue(source.navigation.selectOnUp); break;
                case Property.SpriteState_DisabledSprite: _output.SetValue(source.spriteState.disabledSprite); break;
                case Property.SpriteState_HighlightedSprite: _output.SetValue(source.spriteState.highlightedSprite); break;
                case Property.SpriteState_PressedSprite: _output.SetValue(source.spriteState.pressedSprite); break;
                case Property.TargetGraphic: _output.SetValue(source.targetGraphic); break;
                // Transition says which block above is applied: color tint uses the colors, sprite
                // swap uses the sprite state, and animation uses the triggers.
                case Property.Transition: _output.SetValue(source.transition); break;
            }
        }
    }
}
