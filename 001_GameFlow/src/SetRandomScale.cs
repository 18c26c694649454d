using UnityEngine;

namespace GameFlow
{
    [Help("en", "Set the scale of the specified target to a random @UnityAPI{Vector3} value.")]
    [Help("es", "Ajusta la escala del objetivo especificado a un valor @UnityAPI{Vector3} aleatorio.")]
    [AddComponentMenu("GameFlow/Actions/Set Random Scale")]
    public class SetRandomScale : TransformAction
    {
        [SerializeField] Vector3 _min = Vector3.zero;
        [SerializeField] Variable _minVar;
        [SerializeField] Vector3 _max = new Vector3(10f, 10f, 10f);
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

            // Scale has no space argument; only the local scale value is affected.
            Execute(target, min, max, relative, multiplier, mask);
        }

        /// <summary>
        /// Assigns a random 3D world @UnityAPI{Vector3} scale to a @UnityAPI{Transform}.
        /// </summary>
        /// <param name="t">The <see cref="Transform"/> to act upon.</param>
        /// <param name="min">The minimal values for the @UnityAPI{Vector3} components to be randomized.</param>
        /// <param name="max">The maximal values for the @UnityAPI{Vector3} components to be randomized.</param>
        /// <param name="relative">Indicates if the scale will be applied relative to the @UnityAPI{Transform}'s current scale.</param>
        /// <param name="multiplier">Multiplier to be applied to the generated random scale.</param>
        /// <param name="mask">A mask to apply to filter the applying components of the generated random scale.</param>
        public static void Execute(Transform t, Vector3 min, Vector3 max, bool relative, float multiplier, Vector3 mask)
        {
            if (t == null)
            {
                return;
            }

            // With the default min of zero, a drawn scale can be zero or near zero, which
            // collapses the object.
            float x = Random.Range(min.x, max.x);
            float y = Random.Range(min.y, max.y);
            float z = Random.Range(min.z, max.z);

            // Scaling reuses SetScale, so relative, multiplier and mask behave the same there.
            SetScale.Execute(t , new Vector3(x, y, z), relative, multiplier, mask);
        }
    }
}
