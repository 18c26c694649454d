namespace GameFlow {

using UnityEngine;

/// Restarts the specified @GameFlow{Program}.
[AddComponentMenu("GameFlow/Actions/Restart Program")]
[Help("en", "Restarts the specified @GameFlow{Program}.")]
[Help("es", "Reinicia el programa (@GameFlow{Program}) especificado.")]
public class RestartProgram: Action, IExecutableInEditor {

    [SerializeField]
    Program _target;
    [SerializeField]
    Variable _targetVar;
    [SerializeField]
    bool _preEnableProgram = true;

    protected override void OnReset() {

    }

    /// Executes the action.
    public override void Execute() {
        // A bound variable overrides the inline program.
        Execute(_targetVar.GetValue(_target) as Program, _preEnableProgram);
    }

    /// Executes the action in a static manner.
    /// @param program The program to restart.
    /// @param preEnableProgram True to enable the referenced program.
    public static void Execute(Program program, bool preEnableProgram) {
        // The Unity object truth test also skips a destroyed program.
        if (program) {
            // Enabling happens before Restart, so a disabled program can run.
            if (preEnableProgram) {
                program.enabled = true;
            }
            program.Restart();
        }
    }
}

}
