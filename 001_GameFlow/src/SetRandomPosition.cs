using UnityEngine;

namespace GameFlow
{
    [Help("es", "Ajusta la posición del objetivo especificado a un valor @UnityAPI{Vector3} aleatorio.")]
    [Help("en", "Set the position of the specified target to a random @UnityAPI{Vector3} value.")]
    [AddComponentMenu("GameFlow/Actions/Set Random Position")]
    public class SetRandomPosition : TransformAction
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
            // A missing target stops execution before any random values are drawn.
            Transform target = this.target;

            if (target == null)
            {
                return;
            }

            Execute(target, space, min, max, relative, multiplier, mask);
        }

        /// <summary>
        /// Assigns a random 3D world @UnityAPI{Vector3} position to a @UnityAPI{Transform}.
        /// </summary>
        /// <param name="t">The <see cref="Transform"/> to act upon.</param>
        /// <param name="space">The coordinate space of the @UnityAPI{Transform} whose position will be assigned.</param>
        /// <param name="min">The minimal values for the @UnityAPI{Vector3} components to be randomized.</param>
        /// <param name="max">The maximal values for the @UnityAPI{Vector3} components to be randomized.</param>
        /// <param name="relative">Indicates if the position will be applied relative to the @UnityAPI{Transform}'s current position.</param>
        /// <param name="multiplier">Multiplier to be applied to the generated random 3D world position.</param>
        /// <param name="mask">A mask to apply to filter the applying components of the generated random 3D world position.</param>
        public static void Execute(Transform t, Space space, Vector3 min, Vector3 max, bool relative, float multiplier, Vector3 mask)
        {
            if (t == null)
            {
                return;
            }

            // Each axis is drawn independently; with the defaults every component falls between 0
            // and 10.
            float x = Random.Range(min.x, max.x);
            float y = Random.Range(min.y, max.y);
            float z = Random.Range(min.z, max.z);

            // Positioning reuses SetPosition, so relative, space, multiplier and mask behave the
            // same there.
            SetPosition.Execute(t, space, new Vector3(x, y, z), relative, multiplier, mask);
        }
    }
}
