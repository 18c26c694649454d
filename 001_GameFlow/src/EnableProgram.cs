/*
 * Enables a Program read from _targetVar or the serialized _target; the static Execute does the
 * same step for any caller.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Enable Program")]
    [Help("en", "Enables the specified @GameFlow{Program}.")]
    [Help("es", "Activa el programa (@GameFlow{Program}) especificado.")]
    public class EnableProgram
        : Action, IExecutableInEditor
    {
        [SerializeField]
        private Program _target;

        [SerializeField]
        private Variable _targetVar;
        
        public override void Execute()
        {
            Execute(_targetVar.GetValue(_target) as Program);
        }

        public static void Execute(Program program)
        {
            // A null Program is ignored, including a Variable value that is not a Program.
            if (program != null)
                program.enabled = true;
        }
    }
}
