/*
 * Assigns a fixed velocity to a Rigidbody when the action runs. The target comes from the bound
 * variable or the field, and the velocity comes from its variable or the Vector3 field. The static
 * Execute can also be reused by other code.
 */
using UnityEngine;

namespace GameFlow {
  [AddComponentMenu ("GameFlow/Actions/Set Velocity")]
  [Help ("en",
         "Sets the velocity of the specified object.")]
  [Help ("es",
         "Ajusta la velocidad del objeto especificado.")]
  public class SetVelocity : Action {

    [SerializeField]
    private Rigidbody _target;
    [SerializeField]
    private Variable _targetVar;

    [SerializeField]
    private Vector3 _velocity;
    [SerializeField]
    private Variable _velocityVar;

    /// <summary>
    /// Protected so subclasses can read the resolved target; the as-cast turns a wrong component
    /// type into null.
    /// </summary>
    protected Rigidbody target {
      get
        { return VariableExt.GetValueAsComponent (_targetVar, _target,
                                                  typeof (Rigidbody)) as Rigidbody; }
    }

    protected Vector3 velocity {
      get { return _velocityVar.GetValue (_velocity); }
    }

    /// <summary>
    /// Defaults the target to a Rigidbody on the same GameObject, or null if there is none.
    /// </summary>
    protected override void OnReset ()
    {
      _target = gameObject.GetComponent<Rigidbody> ();
    }

    public override void Execute ()
    {
      Execute (target, velocity);
    }

    /// <summary>
    /// A null Rigidbody is ignored, as in Sleep.Execute.
    /// </summary>
    public static void Execute (Rigidbody rb, Vector3 velocity)
    {
      if (rb != null) {
        // The velocity is in world space and replaces the current one outright; no force or mass
        // is involved.
        rb.velocity = velocity;
      }
    }
  }
}
