/*
 * Reads one of twenty-eight Scrollbar values and writes it into _output. The Scrollbar comes from
 * _sourceVar with _source as fallback, and OnReset fills _source from the same GameObject. Values
 * held in Unity UI structs, such as the color block, navigation, sprite state and animation
 * triggers, are reached through the property that returns the struct and then one of its fields.
 * Scrollbar derives from Selectable, so the Selectable getter reads the shared members. This
 * action adds direction, handle, step count, size and value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Scrollbar Property")]
    [Help("en", "Get a property of the specified Scrollbar component.")]
    [Help("es", "Lee una propiedad del componente Scrollbar especificado.")]
    public class GetScrollbarProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Defines a Scrollbar property.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Members are serialized by integer, so new ones go at the end. The prefix before the
            /// underscore names the struct the value is read from.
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
            Direction,
            HandleRect,
            Image,
            Interactable,
            Navigation_Mode,
            Navigation_SelectOnDown,
            Navigation_SelectOnLeft,
            Navigation_SelectOnRight,
            Navigation_SelectOnUp,
            NumberOfSteps,
            Size,
            SpriteState_DisabledSprite,
            SpriteState_HighlightedSprite,
            SpriteState_PressedSprite,
            TargetGraphic,
            Transition,
            Value
        }

        #region Member Variables

        [SerializeField] private Scrollbar _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Property _property;
        [SerializeField] private Variable _output;

        #endregion


        protected override void OnReset()
        {
            // Leaves the reference null when the GameObject has no Scrollbar.
            _source = gameObject.GetComponent<Scrollbar>();
        }


        public override void Setup()
        {
        }


        /// <summary>
        /// Execute the action.
        /// </summary>
        public override void Execute()
        {
            // The variable is always consulted with the direct reference as fallback, so a bound
            // variable overrides the assigned Scrollbar.
            Scrollbar source = _sourceVar.GetValueAsComponent(_source, typeof(Scrollbar)) as Scrollbar;
            // A missing reference, or a value the as cast rejects, ends the action without
            // touching the output.
            if(source == null) return;

            switch(_property)
            {
                // Trigger entries hold animator trigger names, so these four cases write strings.
                case Property.AnimationTriggers_DisabledTrigger: _output.SetValue(source.animationTriggers.disabledTrigger); break;
                case Property.AnimationTriggers_HighlightedTrigger: _output.SetValue(source.animationTriggers.highlightedTrigger); break;
                case Property.AnimationTriggers_NormalTrigger: _output.SetValue(source.animationTriggers.normalTrigger); break;
                case Property.AnimationTriggers_PressedTrigger: _output.SetValue(source.animationTriggers.pressedTrigger); break;
                case Property.Animator: _output.SetValue(source.animator); break;
                // colors returns a ColorBlock copy, and reading one field from it does not change
                // the Scrollbar.
                case Property.Colors_ColorMultiplier: _output.SetValue(source.colors.colorMultiplier); break;
                case Property.Colors_DisabledColor: _output.SetValue(source.colors.disabledColor); break;
                case Property.Colors_FadeDuration: _output.SetValue(source.colors.fadeDuration); break;
                case Property.Colors_HighlightedColor: _output.SetValue(source.colors.highlightedColor); break;
                case Property.Colors_NormalColor: _output.SetValue(source.colors.normalColor); break;
                case Property.Colors_PressedColor: _output.SetValue(source.colors.pressedColor); break;
                case Property.Direction: _output.SetValue(source.direction); break;
                case Property.HandleRect: _output.SetValue(source.handleRect); break;
                // image is the target graphic seen as an Image, so it is null when the target
                // graphic is some other Graphic.
                case Property.Image: _output.SetValue(source.image); break;
                case Property.Interactable: _output.SetValue(source.interactable); break;
                case Property.Navigation_Mode: _output.SetValue(source.navigation.mode); break;
                // The four SelectOn neighbours are Selectable references used by explicit
                // navigation mode.
                case Property.Navigation_SelectOnDown: _output.SetValue(source.navigation.selectOnDown); break;
                case Property.Navigation_SelectOnLeft: _output.SetValue(source.navigation.selectOnLeft); break;
                case Property.Navigation_SelectOnRight: _output.SetValue(source.navigation.selectOnRight); break;
                case Property.Navigation_SelectOnUp: _output.SetValue(source.navigation.selectOnUp); break;
                // Zero steps means the value moves continuously; with 4 steps it snaps to 0, 1/3,
                // 2/3 and 1.
                case Property.NumberOfSteps: _output.SetValue(source.numberOfSteps); break;
                // Size is the handle's length as a fraction of the bar, from 0 to 1.
                case Property.Size: _output.SetValue(source.size); break;
                case Property.SpriteState_DisabledSprite: _output.SetValue(source.spriteState.disabledSprite); break;
                case Property.SpriteState_HighlightedSprite: _output.SetValue(source.spriteState.highlightedSprite); break;
                case Property.SpriteState_PressedSprite: _output.SetValue(source.spriteState.pressedSprite); break;
                case Property.TargetGraphic: _output.SetValue(source.targetGraphic); break;
                case Property.Transition: _output.SetValue(source.transition); break;
                // Value is the scroll position from 0 to 1, measured along the bar's direction.
                case Property.Value: _output.SetValue(source.value); break;
            }
        }
    }
}
