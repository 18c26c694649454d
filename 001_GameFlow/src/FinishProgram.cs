/*
 * Calls Finish on a Program read from _programVar or the serialized _program; the static Execute
 * does the same null-checked step for any caller.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Finish Program")]
    [Help("en", "Finished the specified @GameFlow{Program}.")]
    [Help("es", "Finaliza el programa (@GameFlow{Program}) especificado.")]
    public class FinishProgram
        : Action, IExecutableInEditor
    {
        [SerializeField]
        private Program _program;

        [SerializeField]
        private Variable _programVar;
        
        protected Program program
        {
            get
            {
                return _programVar.GetValue(_program) as Program;
            }
        }
        
        /// <summary>
        /// Overrides the base reset with nothing, so reset does not change _program.
        /// </summary>
        protected override void OnReset()
        {
        }
        
        public override void Execute()
        {
            Execute(program);
        }

        public static void Execute(Program program)
        {
            if (program == null)
                return;
            program.Finish();
        }
    }
}
