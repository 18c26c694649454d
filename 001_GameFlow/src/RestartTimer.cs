/*
 * Resolves the timer from the variable, falling back to the serialized field, and calls Restart on
 * it. When the result is missing or is not a Timer, the action does nothing.
 */
namespace GameFlow {

using UnityEngine;

/// Restarts the specified @GameFlow{Timer}.
[AddComponentMenu("GameFlow/Actions/Restart Timer")]
[Help("en", "Restarts the specified @GameFlow{Timer}.")]
[Help("es", "Reinicia el temporizador (@GameFlow{Timer}) especificado.")]
public class RestartTimer: Action {

    [SerializeField]
    Timer _target;
    [SerializeField]
    Variable _targetVar;

    /// Executes the action.
    public override void Execute() {
        var target = _targetVar.GetValue(_target) as Timer;
        if (target != null) {
            target.Restart();
        }
    }
}

}
