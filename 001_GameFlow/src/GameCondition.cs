/*
 * Reports the started, paused and over flags held by Game, each comparison returning one flag or
 * its negation. The flags are read on each call, so the result follows whatever Game holds at that
 * moment.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates the general game state (paused, over, etc.).
  /// </summary>
  [AddComponentMenu("GameFlow/Conditions/Game")]
  [Help(
    "en", "Evaluates the general game state (paused, over, etc.).",
    url: null
  )]
  [Help(
    "es", "Evalúa el estado general de juego (en pausa, terminado, etc.).",
    url: null
  )]
  public class GameCondition : Condition {

    public enum Comparison {
      IsStarted,
      IsNotStarted,
      IsPaused,
      IsNotPaused,
      IsOver,
      IsNotOver
    }

    [SerializeField]
    Comparison _comparison;

    public override bool Evaluate() {
      switch(_comparison) {
      // The flags are tested independently. Nothing here assumes, for example, that a game that is
      // over is no longer started.
      case Comparison.IsStarted: return Game.started;
      case Comparison.IsNotStarted: return !Game.started;
      case Comparison.IsPaused: return Game.paused;
      case Comparison.IsNotPaused: return !Game.paused;
      case Comparison.IsOver: return Game.over;
      case Comparison.IsNotOver: return !Game.over;
      }
      return false;
    }
  }
}
