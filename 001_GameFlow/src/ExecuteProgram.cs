/*
 * Runs a Program read from _programVar or the serialized _program and, when wait is set, keeps
 * Finished false until the program reports finished. FirstStep launches and records the program;
 * Finished drops the record once it ends.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Execute Program")]
    [Help("en", "Starts the execution of the specified @GameFlow{Program}.")]
    [Help("es", "Inicia la ejecucion del programa (@GameFlow{Program}) especificado.")]
    public class ExecuteProgram
        : Action, IExecutableInEditor
    {
        [SerializeField]
        private Program _program;

        [SerializeField]
        private bool _restart = true;

        [SerializeField]
        private Variable _programVar;

        [SerializeField]
        private Variable _restartVar;

        [SerializeField]
        private Variable _waitVar;

        private Program _runningProgram;

        [SerializeField]
        private bool _wait = true;

        public Program program
        {
            get
            {
                return _programVar.GetValue(_program) as Program;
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
            _runningProgram = null;
            if (program == null)
                return;

            // An already running program is executed again when restart or wait is set; it is left
            // alone only when both are false.
            if (!program.running || restart || wait)
            {
                _runningProgram = program;
                _runningProgram.Execute();
            }
        }

        public override bool Finished()
        {
            // With wait off, Finished is true straight away and the program carries on by itself.
            if (_runningProgram == null || !wait)
                return true;
            if (_runningProgram.finished)
            {
                _runningProgram = null;
                return true;
            }
            return false;
        }
    }
}
