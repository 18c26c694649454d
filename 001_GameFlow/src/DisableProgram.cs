/*
 * Disables a Program read from _targetVar or the serialized _target; the static Execute does the
 * same null-checked step for any caller.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Disable Program")]
    [Help("en", "Disables the specified @GameFlow{Program}.")]
    [Help("es", "Desactiva el programa (@GameFlow{Program}) especificado.")]
    public class DisableProgram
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
            // A null program is ignored, including a Variable value that the cast to Program turns
            // into null.
            if (program != null)
                program.enabled = false;
        }
    }
}
