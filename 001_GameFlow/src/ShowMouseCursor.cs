/*
 * Makes the mouse cursor visible; Cursor.lockState is not changed, so a locked cursor stays
 * locked.
 */
using UnityEngine;

namespace GameFlow {
  [AddComponentMenu ("GameFlow/Actions/Show Mouse Cursor")]
  [Help ("en",
         "Shows the mouse cursor.")]
  [Help ("es",
         "Muestra el puntero del ratón.")]
  public class ShowMouseCursor : Action {

    public override void Execute ()
    {
      Cursor.visible = true;
    }
  }
}
