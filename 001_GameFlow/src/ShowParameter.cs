using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// All of its behaviour comes from ParameterAction; this class adds only the menu entry and help
  /// text.
  /// </summary>
  [AddComponentMenu ("GameFlow/Actions/Show Parameter")]
  [Help ("en", "Shows the specified @GameFlow{Parameter}.")]
  [Help ("es", "Muestra el parámetro (@GameFlow{Parameter}) especificado.")]
  public class ShowParameter : ParameterAction {

  }
}
