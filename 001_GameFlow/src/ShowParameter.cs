/*
 * Clears the hidden flag of the parameter that ParameterAction supplies; a null parameter leaves
 * nothing to change.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// Makes the parameter no longer hidden.
  /// </summary>
  [AddComponentMenu ("GameFlow/Actions/Show Parameter")]
  [Help ("en", "Shows the specified @GameFlow{Parameter}.")]
  [Help ("es", "Muestra el parámetro (@GameFlow{Parameter}) especificado.")]
  public class ShowParameter : ParameterAction {
    public override void Execute ()
    {
      if (parameter != null) {
        parameter.hidden = false;
      }
    }
  }
}
