/*
 * Tests whether a State is the current state of the StateMachine that contains it. The instance
 * Evaluate resolves the State through its Variable and hands it, with the serialized comparison,
 * to a public static overload that can also be called without an instance.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates the specified <see cref="GameFlow.State"/>.
  /// </summary>
  [AddComponentMenu("GameFlow/Conditions/Current State")]
  [Help(
    "es", "Evalúa el estado (@GameFlow{State}) especificado.",
    url: null
  )]
  [Help(
    "en", "Evaluates the specified @GameFlow{State}.",
    url: null
  )]
  public class CurrentStateCondition : Condition {

    public enum Comparison {
      Is,
      IsNot
    }

    [SerializeField]
    Comparison _comparison;

    [SerializeField]
    State _state;

    [SerializeField]
    Variable _stateVar;

    public State state {
      get { return _stateVar.GetValue(_state) as State; }
    }

    public override bool Evaluate() {
      return Evaluate(_comparison, state);
    }

    public static bool Evaluate(Comparison comparison, State state) {
      if (state == null) {
        return false;
      }
      // A State with no container, or whose container is not a StateMachine, makes Is and IsNot
      // both return false rather than opposite answers.
      var stateMachine = state.container as StateMachine;
      if (stateMachine == null) {
        return false;
      }
      switch(comparison) {
      case Comparison.Is: return stateMachine.currentState == state;
      case Comparison.IsNot: return stateMachine.currentState != state;
      }
      return false;
    }
  }
}
