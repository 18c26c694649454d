/*
 * Puts a Rigidbody to sleep, stopping its simulation until something wakes it. The static Execute
 * is shared with SleepList and accepts null.
 */
using UnityEngine;

namespace GameFlow {
  [AddComponentMenu ("GameFlow/Actions/Sleep")]
  [Help ("en",
         "Sleeps the specified object.")]
  [Help ("es",
         "Pone en reposo el objeto especificado.")]
  public class Sleep : Action {

    [SerializeField]
    private Rigidbody _target;
    [SerializeField]
    private Variable _targetVar;

    public override void Setup ()
    {
    }

    public override void Execute ()
    {
      // A bound variable wins over the directly assigned Rigidbody.
      Rigidbody rb = _target;
      // With no variable bound, the field is used as is and no lookup happens; otherwise the
      // lookup result decides, even when it is null.
      if (_targetVar != null) {
        rb = VariableExt.GetValueAsComponent (_targetVar, _target,
                                              typeof (Rigidbody)) as Rigidbody;
      }
      Execute (rb);
    }

    public static void Execute (Rigidbody rb)
    {
      if (rb != null) {
        // Rigidbody.Sleep only pauses simulation; a collision, a force or a wake-up call resumes
        // it.
        rb.Sleep ();
      }
    }
  }
}
