using UnityEngine;

namespace GameFlow
{
    [Help("es", "Fija una rotación relativa para el @UnityManual{Transform} especificado alrededor de un pivote.")]
    [Help("en", "Sets a relative rotation of the target @UnityManual{Transform} around the specified pivot.")]
    [AddComponentMenu("GameFlow/Actions/Set Orbit Rotation")]
    public class SetOrbitRotation : TransformAction
    {
        [SerializeField] Transform _pivot;
        [SerializeField] Variable _pivotVar;
        [SerializeField] Axis _axis = Axis.Y;
        [SerializeField] Variable _axisVar;
        [SerializeField] float _angle;
        [SerializeField] Variable _angleVar;

        /// <summary>
        /// @UnityAPI{Transform} representing the source pivot of the orbital rotation.
        /// </summary>
        public Transform pivot
        {
            get { return _pivotVar.GetValueAsComponent(_pivot, typeof(Transform)) as Transform; }
        }

        /// <summary>
        /// Axis of rotation.
        /// </summary>
        public Axis axis
        {
            get { return (Axis)_axisVar.GetValue(_axis); }
        }

        /// <summary>
        /// World direction of the axis of rotation of the target @UnityManual{Transform}.
        /// </summary>
        public Vector3 axisDirection
        {
            get { return TransformUtils.GetAxisDirection(axis); }
        }

        /// <summary>
        /// Angle of rotation in degrees.
        /// </summary>
        public float angle
        {
            get { return _angleVar.GetValue(_angle); }
        }

        protected override void OnReset()
        {
            base.OnReset();

            // Orbit rotation is incremental by nature, so a freshly reset block defaults to
            // relative mode after the base reset has run.
            relative = true;
        }

        /// <summary>
        /// Executes this action.
        /// </summary>
        public override void Execute()
        {
            // The pivot is read into a local once so the Variable lookup runs a single time per
            // execution.
            Transform pivot = this.pivot;

            // Without a pivot there is no centre to orbit around, so the block does nothing rather
            // than rotating about the origin.
            if (pivot == null)
            {
                return;
            }

            Execute(target, pivot.position, axisDirection, angle, multiplier);
        }

        /// <summary>
        /// Rotates an orbital the given angle on one of the axis of rotation.
        /// </summary>
        /// <param name="t"><see cref="Transform"/> to act upon.</param>
        /// <param name="pivotPosition">Source pivot position of the orbital rotation.</param>
        /// <param name="axisDirection">World axis of rotation.</param>
        /// <param name="angle">Angle of rotation in degrees</param>
        /// <param name="multiplier">Multiplier to be applied to the angle of rotation.</param>
        public static void Execute(Transform t, Vector3 pivotPosition, Vector3 axisDirection, float angle, float multiplier)
        {
            if (t == null)
            {
                return;
            }

            // The effective angle is angle times multiplier; for example 30 degrees with
            // multiplier 2 rotates 60 degrees about the pivot, moving position and rotation
            // together.
            t.RotateAround(pivotPosition, axisDirection, angle * multiplier);
        }
    }
}
