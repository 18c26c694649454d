/*
 * Resets the progress indicator state: the maximum comes from a variable or the field, the current
 * value goes back to zero, and the info text is set.
 */
using UnityEngine;

namespace GameFlow {
  [AddComponentMenu ("GameFlow/Actions/Setup Progress")]
  [Help ("en",
         "Initializes the progress indicator.")]
  [Help ("es",
         "Inicializa el indicador de progreso.")]
  public class SetupProgress : Action, IExecutableInEditor {

    [SerializeField]
    private int _max;
    [SerializeField]
    private Variable _maxVar;

    [SerializeField]
    private string _info;
    [SerializeField]
    private Variable _infoVar;

    public override void Execute ()
    {
      // The maximum is set before the current value is zeroed, so the reset always applies against
      // the new range.
      Progress.maxValue = _maxVar.GetValue (_max);
      Progress.currentValue = 0;
      Progress.info = _infoVar.GetValue (_info);
    }
  }
}
