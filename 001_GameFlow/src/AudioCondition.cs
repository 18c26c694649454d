/*
 * Reports whether the shared AudioController instance is muted, reading its mute flag anew on each
 * evaluation.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates general audio properties.
  /// </summary>
  [Help(
    "es", "Evalúa propiedades generales de audio.",
    url: null
  )]
  [Help(
    "en", "Evaluates general audio properties.",
    url: null
  )]
  [AddComponentMenu("GameFlow/Conditions/Audio")]
  public class AudioCondition : Condition {

    public enum Comparison {
      IsMuted,
      IsNotMuted
    }

    [SerializeField]
    Comparison _comparison;

    public override bool Evaluate() {
      switch(_comparison) {
      // Expects AudioController.instance to be set whenever this is evaluated; it is not checked
      // here.
      case Comparison.IsMuted: return AudioController.instance.mute;
      case Comparison.IsNotMuted: return !AudioController.instance.mute;
      }
      return false;
    }
  }
}
