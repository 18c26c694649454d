/*
 * Writes a Transform's world rotation, as Euler angles, into _output. The Transform comes from
 * _targetVar when one is bound and otherwise from _target, and nothing is written when either the
 * output or the Transform is missing.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Rotation")]
    [Help("en", "Get the rotation (in Euler angles) of the specified object.")]
    [Help("es", "Obtiene la rotación (como ángulos Euler) del objeto especificado.")]
    public class GetRotation : Action, IExecutableInEditor
    {
        #region Member Variables

        [SerializeField] private Transform _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private Variable _output;

        #endregion


        // =======================================================================
        protected override void OnReset()
        {
        }


        // =======================================================================
        public override void Setup()
        {
        }


        // =======================================================================
        public override void Execute()
        {
            // Checked first, so no Transform lookup happens when there is nowhere to store the
            // result.
            if(_output == null)
                return;

            Transform transform = _target;
            // A bound variable wins over the direct Transform.
            if(_targetVar != null) transform = _targetVar.GetValueAsComponent(_target, typeof(Transform)) as Transform;
            // Transform.rotation is the world rotation rather than localRotation, so a parent's
            // turn is included, and the angles come back between 0 and 360 degrees.
            if(transform != null) _output.SetValue(transform.rotation.eulerAngles);
        }
    }
}
