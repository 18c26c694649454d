using UnityEngine;
using System;

namespace GameFlow {
  /// <summary>
  /// A built-in <see cref="GameFlow.Variable"/> that returns the current position of the mouse cursor.
  ///
  /// This <see cref="GameFlow.Variable"/> becomes available as <c>#{Mouse Position}</c>.
  /// </summary>
  [Help(
    "en", "A built-in @GameFlow{Variable} that returns the current position of the mouse cursor.",
    url: null
  )]
  [Help(
    "es", "Una @GameFlow{Variable} integrada que devuelve la posición actual del ratón.",
    url: null
  )]
  [AddComponentMenu("GameFlow/Internal/Built-in Variables/Mouse Position")]
  public class BuiltinMousePosition : BuiltinVariable {

    public BuiltinMousePosition() {}

    public override Vector2 vector2Value {
      // Outside play mode the cursor position is not read and zero is returned instead.
      // Input.mousePosition is a Vector3 in screen pixels; the implicit conversion to Vector2
      // drops z.
      get { return Application.isPlaying ? Input.mousePosition : Vector3.zero; }
    }

    public override Type GetVariableType() {
      return typeof(Vector2);
    }

    /// <summary>
    /// This id is the name the variable is published under, so changing it breaks every #{Mouse
    /// Position} reference.
    /// </summary>
    public override string GetVariableId() {
      return "Mouse Position";
    }
  }
}
