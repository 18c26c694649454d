/*
 * Reports keyboard-style input from Unity's any-key flags, discarding them whenever one of the
 * first three mouse buttons is also down or held, and maps the result to a held or just-pressed
 * test.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates whether any key is or has been just pressed.
  /// </summary>
  [AddComponentMenu("GameFlow/Conditions/Any Key")]
  [Help(
    "en", "Evaluates whether any key is or has been just pressed.",
    url: null
  )]
  [Help(
    "es", "Evalúa si está siendo o acaba de ser pulsada cualquier tecla.",
    url: null
  )]
  public class AnyKeyCondition : Condition {

    public enum Comparison {
      IsDown,
      IsJustDown
    }

    [SerializeField]
    Comparison _comparison;

    public override bool Evaluate() {
      bool justDown = false;
      bool isDown = false;
      // While any of these mouse buttons is pressed, both branches fail. A key pressed at the same
      // time then reports neither state.
      if (Input.anyKeyDown && !Input.GetMouseButtonDown(0) && !Input.GetMouseButtonDown(1) && !Input.GetMouseButtonDown(2)) {
        justDown = true;
        isDown = true;
      } else if (Input.anyKey && !Input.GetMouseButton(0) && !Input.GetMouseButton(1) && !Input.GetMouseButton(2)) {
        justDown = false;
        isDown = true;
      }
      switch(_comparison) {
      case Comparison.IsDown: return isDown;
      case Comparison.IsJustDown: return isDown && justDown;
      }
      return false;
    }
  }
}
