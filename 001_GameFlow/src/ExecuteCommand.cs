/*
 * Starts the Program behind a Command and can hold its container until that program finishes.
 * FirstStep launches the program and remembers it in _runningProgram. Finished reports true at
 * once when there is nothing to wait for or wait is off, and otherwise only after the program
 * reports finished, clearing the reference then. Command, restart and wait can each come from a
 * Variable, and the static Execute launches a command with no waiting.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Execute Command")]
    [Help("en", "Executes the specified @GameFlow{Command}.")]
    [Help("es", "Ejecuta el comando (@GameFlow{Command}) especificado.")]
    public class ExecuteCommand
        : Action
    {
        [SerializeField]
        private Command _command;

        [SerializeField]
        private bool _restart = true;

        [SerializeField]
        private Variable _commandVar;

        [SerializeField]
        private Variable _restartVar;

        [SerializeField]
        private Variable _waitVar;

        /// <summary>
        /// Set only by FirstStep and cleared once Finished sees the program end.
        /// </summary>
        private Program _runningProgram;

        [SerializeField]
        private bool _wait = true;

        public Command command
        {
            get
            {
                return _commandVar.GetValue(_command) as Command;
            }
        }

        public bool restart
        {
            get
            {
                return _restartVar.GetValue(_restart);
            }
        }
        
        public bool wait
        {
            get
            {
                return _waitVar.GetValue(_wait);
            }
        }

        public override void FirstStep()
        {
            // Cleared before the null checks so a missing command or program cannot leave a stale
            // wait from an earlier run.
            _runningProgram = null;
            Command c = command;
            if (c == null)
                return;

            var program = c.program;
            if (program == null)
                return;

            // A program that is already running is restarted only when restart is set.
            if (!program.running || restart)
            {
                _runningProgram = program;
                program.Execute();
            }
        }

        public override bool Finished()
        {
            // wait is read again on each call, so a Variable that turns it off mid-run ends the
            // wait at once.
            if (_runningProgram == null || !wait)
                return true;
            if (_runningProgram.finished)
            {
                _runningProgram = null;
                return true;
            }
            return false;
        }

        public static void Execute(Command command, bool restart)
        {
            if (command == null)
                return;
            var program = command.program;
            if (program == null)
                return;

            if (!program.running || restart)
                program.Execute();
        }
    }
}
