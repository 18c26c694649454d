using UnityEngine;

namespace GameFlow
{
    [Help("es", "Ajusta la rotación del objetivo especificado a un valor @UnityAPI{Vector3} aleatorio.")]
    [Help("en", "Set the rotation of the specified target to a random @UnityAPI{Vector3} value.")]
    [AddComponentMenu("GameFlow/Actions/Set Random Rotation")]
    public class SetRandomRotation : TransformAction
    {
        [SerializeField] Vector3 _min = Vector3.zero;
        [SerializeField] Variable _minVar;
        /// <summary>
        /// The upper bound of 359.99 keeps the range just under a full turn, so 0 and 360 are not
        /// both possible results.
        /// </summary>
        [SerializeField] Vector3 _max = new Vector3(359.99f, 359.99f, 359.99f);
        [SerializeField] Variable _maxVar;

        /// <summary>
        /// The minimal values for the @UnityAPI{Vector3} components to be randomized.
        /// </summary>
        public Vector3 min
        {
            get { return _minVar.GetValue(_min); }
        }

        /// <summary>
        /// The maximal values for the @UnityAPI{Vector3} components to be randomized.
        /// </summary>
        public Vector3 max
        {
            get { return _maxVar.GetValue(_max); }
        }

        /// <summary>
        /// Executes this action.
        /// </summary>
        public override void Execute()
        {
            Transform target = this.target;

            if (target == null)
            {
                return;
            }

            Execute(target, space, min, max, relative, multiplier, mask);
        }

        /// <summary>
        /// Assigns a random 3D world @UnityAPI{Vector3} rotation to a @UnityAPI{Transform}.
        /// </summary>
        /// <param name="t">The <see cref="Transform"/> to act upon.</param>
        /// <param name="space">The coordinate space of the transform whose rotation will be assigned.</param>
        /// <param name="min">The minimal values for the @UnityAPI{Vector3} components to be randomized.</param>
        /// <param name="max">The maximal values for the @UnityAPI{Vector3} components to be randomized.</param>
        /// <param name="relative">Indicates if the rotation will be applied relative to the @UnityAPI{Transform}'s current rotation.</param>
        /// <param name="multiplier">Multiplier to be applied to the generated random rotation.</param>
        /// <param name="mask">A mask to apply to filter the applying components of the generated random rotation.</param>
        public static void Execute(Transform t, Space space, Vector3 min, Vector3 max, bool relative, float multiplier, Vector3 mask)
        {
            if (t == null)
            {
                return;
            }

            // Each Euler angle is drawn independently within its own range.
            float x = Random.Range(min.x, max.x);
            float y = Random.Range(min.y, max.y);
            float z = Random.Range(min.z, max.z);

            // Rotation handling, including relative and mask, is delegated to SetRotation.
            SetRotation.Execute(t, space, new Vector3(x, y, z), relative, multiplier, mask);
        }
    }
}
