/*
 * Reads a Key resolved through its paired Variable and tests its isDown, justDown and justUp
 * flags. An unresolved Key gives false for every comparison, IsUp included.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates whether the specified
  /// <see cref="GameFlow.Key"/> is or has been pressed.
  /// </summary>
  [AddComponentMenu("GameFlow/Conditions/Key")]
  [Help(
    "en", "Evaluates whether the specified @GameFlow{Key} is or has been pressed.",
    url: null
  )]
  [Help(
    "es", "Evalúa si la tecla (@GameFlow{Key}) especificada está siendo o ha sido pulsada.",
    url: null
  )]
  public class KeyCondition : Condition {

    public enum Comparison {
      IsDown,
      IsJustDown,
      IsUp,
      IsJustUp
    }

    [SerializeField]
    Key _key;

    [SerializeField]
    Variable _keyVar;

    [SerializeField]
    Comparison _comparison;

    public override bool Evaluate() {
      var key = _keyVar.GetValue(_key) as Key;
      if (key == null) {
        return false;
      }
      switch(_comparison) {
      case Comparison.IsDown: return key.isDown;
      // Pairing each just flag with the current held state stops a just flag from counting when
      // isDown disagrees with it.
      case Comparison.IsJustDown: return key.isDown && key.justDown;
      case Comparison.IsUp: return !key.isDown;
      case Comparison.IsJustUp: return !key.isDown && key.justUp;
      }
      return false;
    }
  }
}
