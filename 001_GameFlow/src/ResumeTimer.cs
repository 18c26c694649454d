/*
 * Resolves the timer from the variable, falling back to the serialized field, and calls Resume on
 * it. A missing target, or one that is not a Timer, leaves everything unchanged.
 */
namespace GameFlow {

using UnityEngine;

/// Resumes the specified @GameFlow{Timer}.
[AddComponentMenu("GameFlow/Actions/Resume Timer")]
[Help("en", "Resumes the specified @GameFlow{Timer}.")]
[Help("es", "Reanuda el temporizador (@GameFlow{Timer}) especificado.")]
public class ResumeTimer: Action {

    [SerializeField]
    Timer _target;
    [SerializeField]
    Variable _targetVar;

    /// Executes the action.
    public override void Execute() {
        var target = _targetVar.GetValue(_target) as Timer;
        if (target != null) {
            target.Resume();
        }
    }
}

}
