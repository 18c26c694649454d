/*
 * Changes one chosen property of a UI Toggle when the action runs. The target comes from the bound
 * variable or the serialized field. The new value comes from _valueVar.GetValue, which is passed
 * the serialized field that matches the selected property. Execute switches on _property.
 * AnimationTriggers is a class, so its trigger names are set in place. ColorBlock, Navigation and
 * SpriteState are structs that Unity hands out by value, so their cases copy the struct, change
 * one member and assign it back. OnReset fills the target from the Toggle on the same GameObject.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GameFlow {
  [AddComponentMenu ("GameFlow/Actions/Set Toggle Property")]
  [Help ("en",
        "Modifies the value of a property of the specified Toggle component.")]
  [Help ("es",
        "Modifica el valor de una propiedad del componente Toggle " +
        "especificado.")]
  public class SetToggleProperty : Action, IExecutableInEditor {

    /// <summary>
    /// Each member names the Toggle member it sets; an underscore splits a grouped value such as
    /// Colors or Navigation from the member inside it. Unity saves a serialized enum as its number,
    /// so inserting or reordering members changes the property already selected on saved actions.
    /// </summary>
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
      Group,
      Image,
      Interactable,
      IsOn,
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

    /// <summary>
    /// Candidate target; target passes both this and _targetVar to the component lookup.
    /// </summary>
    [SerializeField]
    private Toggle _target;
    [SerializeField]
    private Variable _targetVar;

    /// <summary>
    /// Only the serialized value field that matches this selection is read in Execute; the others
    /// keep whatever was last entered.
    /// </summary>
    [SerializeField]
    private Property _property = Property.AnimationTriggers_DisabledTrigger;

    [SerializeField]
    private string _disabledTriggerValue;
    [SerializeField]
    private string _highlightedTriggerValue;
    [SerializeField]
    private string _normalTriggerValue;
    [SerializeField]
    private string _pressedTriggerValue;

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
    /// Scratch copy used only inside Execute, not serialized; it exists so a ColorBlock can be
    /// changed and written back as a whole.
    /// </summary>
    private ColorBlock colors;

    [SerializeField]
    private ToggleGroup _groupValue;

    [SerializeField]
    private Image _imageValue;

    [SerializeField]
    private bool _interactableValue;

    [SerializeField]
    private bool _isOnValue;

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
    /// Scratch copy of the Toggle's Navigation struct, used the same way as colors.
    /// </summary>
    private Navigation navigation;

    [SerializeField]
    private Sprite _disabledSpriteValue;
    [SerializeField]
    private Sprite _highlightedSpriteValue;
    [SerializeField]
    private Sprite _pressedSpriteValue;
    /// <summary>
    /// Scratch copy of the Toggle's SpriteState struct, used the same way as colors.
    /// </summary>
    private SpriteState spriteState;

    [SerializeField]
    private Graphic _targetGraphicValue;

    [SerializeField]
    private Selectable.Transition _transitionValue;

    /// <summary>
    /// One shared value source for every property, so its type has to fit the selected property for
    /// the casts below to give a non-null result.
    /// </summary>
    [SerializeField]
    private Variable _valueVar;

    /// <summary>
    /// Resolved again on every read. The as-cast turns a component of another type into null, and
    /// Execute then does nothing.
    /// </summary>
    public Toggle target {
      get
        { return VariableExt.GetValueAsComponent (_targetVar, _target,
                                                  typeof (Toggle)) as Toggle; }
    }

    /// <summary>
    /// GetComponent gives null when the GameObject has no Toggle, which leaves the action without a
    /// default target.
    /// </summary>
    protected override void OnReset ()
    {
      _target = gameObject.GetComponent<Toggle> ();
    }

    public override void Setup ()
    {
    }

    /// <summary>
    /// A null target ends the action with no change.
    /// </summary>
    public override void Execute ()
    {
      Toggle toggle = target;
      if (toggle == null) {
        return;
      }
      switch (_property) {
        // animationTriggers returns the Toggle's own AnimationTriggers object, so assigning its
        // member takes effect without writing anything back.
        case Property.AnimationTriggers_DisabledTrigger:
          toggle.animationTriggers.disabledTrigger =
            _valueVar.GetValue (_disabledTriggerValue);
          break;
        case Property.AnimationTriggers_HighlightedTrigger:
          toggle.animationTriggers.highlightedTrigger =
            _valueVar.GetValue (_highlightedTriggerValue);
          break;
        case Property.AnimationTriggers_NormalTrigger:
          toggle.animationTriggers.normalTrigger =
            _valueVar.GetValue (_normalTriggerValue);
          break;
        case Property.AnimationTriggers_PressedTrigger:
          toggle.animationTriggers.pressedTrigger =
            _valueVar.GetValue (_pressedTriggerValue);
          break;
        // Changing toggle.colors.colorMultiplier directly would only alter a temporary copy, so
        // the whole block is read, edited and reassigned. The same applies to every Colors case.
        case Property.Colors_ColorMultiplier:
          colors = new ColorBlock ();
          colors = toggle.colors;
          colors.colorMultiplier =
            _valueVar.GetValue (_colorMultiplierValue);
          toggle.colors = colors;
          break;
        case Property.Colors_DisabledColor:
          colors = new ColorBlock ();
          colors = toggle.colors;
          colors.disabledColor =
            _valueVar.GetValue (_disabledColorValue);
          toggle.colors = colors;
          break;
        case Property.Colors_FadeDuration:
          colors = new ColorBlock ();
          colors = toggle.colors;
          colors.fadeDuration =
            _valueVar.GetValue (_fadeDurationValue);
          toggle.colors = colors;
          break;
        case Property.Colors_HighlightedColor:
          colors = new ColorBlock ();
          colors = toggle.colors;
          colors.highlightedColor =
            _valueVar.GetValue (_highlightedColorValue);
          toggle.colors = colors;
          break;
        case Property.Colors_NormalColor:
          colors = new ColorBlock ();
          colors = toggle.colors;
          colors.normalColor =
            _valueVar.GetValue (_normalColorValue);
          toggle.colors = colors;
          break;
        case Property.Colors_PressedColor:
          colors = new ColorBlock ();
          colors = toggle.colors;
          colors.pressedColor =
            _valueVar.GetValue (_pressedColorValue);
          toggle.colors = colors;
          break;
        case Property.Group:
          // A value of any other type becomes null through the as-cast, which takes the Toggle out
          // of its group.
          toggle.group = _valueVar.GetValue (_groupValue) as ToggleGroup;
          break;
        case Property.Image:
          toggle.image = _valueVar.GetValue (_imageValue) as Image;
          break;
        case Property.Interactable:
          toggle.interactable = _valueVar.GetValue (_interactableValue);
          break;
        // The Toggle's isOn setter raises its value-changed event when the state actually changes,
        // so listeners run during Execute.
        case Property.IsOn:
          toggle.isOn = _valueVar.GetValue (_isOnValue);
          break;
        case Property.Navigation_Mode:
          navigation = new Navigation ();
          navigation = toggle.navigation;
          // The cast assumes the value source returns the Navigation.Mode enum or its number.
          navigation.mode =
            (Navigation.Mode)_valueVar.GetValue (_navigationModeValue);
          toggle.navigation = navigation;
          break;
        // Navigation is a struct too, so every navigation case edits a copy and then reassigns the
        // whole struct to the Toggle.
        case Property.Navigation_SelectOnDown:
          navigation = new Navigation ();
          navigation = toggle.navigation;
          navigation.selectOnDown =
            _valueVar.GetValue (_selectOnDownValue) as Selectable;
          toggle.navigation = navigation;
          break;
        case Property.Navigation_SelectOnLeft:
          navigation = new Navigation ();
          navigation = toggle.navigation;
          navigation.selectOnLeft =
            _valueVar.GetValue (_selectOnLeftValue) as Selectable;
          toggle.navigation = navigation;
          break;
        case Property.Navigation_SelectOnRight:
          navigation = new Navigation ();
          navigation = toggle.navigation;
          navigation.selectOnRight =
            _valueVar.GetValue (_selectOnRightValue) as Selectable;
          toggle.navigation = navigation;
          break;
        case Property.Navigation_SelectOnUp:
          navigation = new Navigation ();
          navigation = toggle.navigation;
          navigation.selectOnUp =
            _valueVar.GetValue (_selectOnUpValue) as Selectable;
          toggle.navigation = navigation;
          break;
        // SpriteState follows the same copy, edit and reassign pattern as ColorBlock.
        case Property.SpriteState_DisabledSprite:
          spriteState = new SpriteState ();
          spriteState = toggle.spriteState;
          spriteState.disabledSprite =
            _valueVar.GetValue (_disabledSpriteValue) as Sprite;
          toggle.spriteState = spriteState;
          break;
        case Property.SpriteState_HighlightedSprite:
          spriteState = new SpriteState ();
          spriteState = toggle.spriteState;
          spriteState.highlightedSprite =
            _valueVar.GetValue (_highlightedSpriteValue) as Sprite;
          toggle.spriteState = spriteState;
          break;
        case Property.SpriteState_PressedSprite:
          spriteState = new SpriteState ();
          spriteState = toggle.spriteState;
          spriteState.pressedSprite =
            _valueVar.GetValue (_pressedSpriteValue) as Sprite;
          toggle.spriteState = spriteState;
          break;
        case Property.TargetGraphic:
          toggle.targetGraphic =
            _valueVar.GetValue (_targetGraphicValue) as Graphic;
          break;
        // The cast expects a Selectable.Transition value or its number from the value source.
        case Property.Transition:
          toggle.transition =
            (Selectable.Transition)_valueVar.GetValue (_transitionValue);
          break;
      }
    }
  }
}
