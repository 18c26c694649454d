/*
 * Checks whether the current state on layer 0 of an Animator has a given name. Both the Animator
 * and the name come through their paired Variable fields, and an unresolved Animator gives false.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates the state of the specified
  /// <see cref="UnityEngine.Animator"/> component.
  /// </summary>
  [Help(
    "en", "Evaluates the state of the specified @UnityManual{Animator} component.",
    url: null
  )]
  [Help(
    "es", "Evalúa el estado del componente @UnityManual{Animator} especificado.",
    url: null
  )]
  [AddComponentMenu("GameFlow/Conditions/Animator State")]
  public class AnimatorStateCondition : Condition {

    public enum Comparison {
      IsEqualTo,
      IsNotEqualTo
    }

    [SerializeField]
    Animator _animator;

    [SerializeField]
    Variable _animatorVar;

    [SerializeField]
    Comparison _comparison;

    [SerializeField]
    string _state;

    [SerializeField]
    Variable _stateVar;

    public override bool Evaluate() {
      // If the resolved value is not an Animator, the cast gives null and the condition is false.
      var animator = _animatorVar.GetValue(_animator) as Animator;
      if (animator == null) {
        return false;
      }
      switch(_comparison) {
      case Comparison.IsEqualTo:
        // Only layer 0 is read, so a state playing on another layer never matches. IsName accepts
        // a bare state name or a layer-qualified path.
        AnimatorStateInfo info = animator.GetCurrentAnimatorStateInfo(0);
        return info.IsName(_stateVar.GetValue(_state));
      case Comparison.IsNotEqualTo:
        return !animator.GetCurrentAnimatorStateInfo(0).IsName(_stateVar.GetValue(_state));
      }
      return false;
    }
  }
}
