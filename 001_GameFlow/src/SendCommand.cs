namespace GameFlow {
using UnityEngine;

/// Sends the @GameFlow{Command} with the specified Id to a target GameObject and executes it (if exists).
[AddComponentMenu("GameFlow/Actions/Send Command")]
[Help("en", "Sends the @GameFlow{Command} with the specified Id to a target GameObject and executes it (if exists).")]
[Help("es", "Envía el comando (@GameFlow{Command}) con la Id especificada a un GameObject y lo ejecuta (si existe).")]
public class SendCommand: Action {

    [SerializeField]
    GameObject _target;
    [SerializeField]
    Variable _targetVar;

    [SerializeField]
    int _commandIndex;
    [SerializeField]
    string _commandId;
    [SerializeField]
    Variable _commandIdVar;

    [SerializeField]
    bool _restart = true;
    [SerializeField]
    Variable _restartVar;

    [SerializeField]
    bool _wait = true;
    [SerializeField]
    Variable _waitVar;

    GameObject _lastTarget;
    string _lastCommandId;
    Command _cachedCommand;
    Program _runningProgram;

    public GameObject target {
        get {
            return _targetVar.GetValue(_target) as GameObject;
        }
    }

    public string commandId {
        get {
            return _commandIdVar.GetValue(_commandId);
        }
    }

    public bool restart {
        get {
            return _restartVar.GetValue(_restart);
        }
    }

    public bool wait {
        get {
            return _waitVar.GetValue(_wait);
        }
    }

    public override void FirstStep() {
        // This is cleared each run so Finished never waits on the program from an earlier send.
        _runningProgram = null;
        var target = this.target;
        if (target == null) {
            return;
        }

        var commandId = this.commandId;
        // The command lookup is cached and repeated only when the target or the id changes.
        if (_lastTarget != target || _lastCommandId != commandId) {
            _cachedCommand = Commands.GetCommandById(commandId, target);
            _lastTarget = target;
            _lastCommandId = commandId;
        }

        if (_cachedCommand == null) {
            return;
        }

        var program = _cachedCommand.program;
        if (program == null) {
            return;
        }

        // A program that is already running is started again only when restart is set.
        if (!program.running || restart) {
            _runningProgram = program;
            program.Execute();
        }
    }

    public override bool Finished() {
        // With wait off, or with nothing started, the action finishes at once.
        if (_runningProgram == null || !wait) {
            return true;
        }

        if (_runningProgram.finished) {
            // The reference is cleared after the program finishes, so the next call returns true
            // straight away.
            _runningProgram = null;
            return true;
        }

        return false;
    }

    /// Executes the action in a static manner.
    /// @param target The target object to send the command to.
    /// @param commandId The Id of the command.
    /// @param restart True to always restart (even if its already running)
    public static void Execute(GameObject target, string commandId, bool restart) {
        if (target == null) {
            return;
        }

        var command = Commands.GetCommandById(commandId, target);
        if (command == null) {
            return;
        }

        var program = command.program;
        if (program == null) {
            return;
        }

        if (!program.running || restart) {
            program.Execute();
        }
    }

}

}
