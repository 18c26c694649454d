using UnityEngine;

namespace GameFlow
{
    [Help("es", "Modifica la posición 3D del objeto especificado.")]
    [Help("en", "Sets the 3D world position of the specified object.")]
    [AddComponentMenu("GameFlow/Actions/Set Position")]
    public class SetPosition : TransformAction
    {
        [SerializeField] Vector3 _position;
        [SerializeField] Variable _positionVar;

        /// <summary>
        /// 3D world position to assign.
        /// </summary>
        public Vector3 position
        {
            get { return _positionVar.GetValue(_position); }
        }

        /// <summary>
        /// Executes this action.
        /// </summary>
        public override void Execute()
        {
            Execute(target, space, position, relative, multiplier, mask);
        }

        /// <summary>
        /// Assigns a 3D world position to a @UnityAPI{Transform}.
        /// </summary>
        /// <param name="t">The @UnityAPI{Transform} to act upon.</param>
        /// <param name="space">The coordinate space of the transform whose world position will be assigned.</param>
        /// <param name="position">The 3D world position to assign.</param>
        /// <param name="relative">Indicates if the position will be applied relative to the @UnityAPI{Transform}'s current position.</param>
        /// <param name="multiplier">Multiplier to be applied to the given 3D world position.</param>
        /// <param name="mask">A mask to apply to filter the applying components of the given 3D world position.</param>
        public static void Execute(Transform t, Space space, Vector3 position, bool relative, float multiplier, Vector3 mask)
        {
            if (t == null)
            {
                return;
            }

            // Relative mode ignores space and always offsets the world position.
            if (relative)
            {
                // Only the components selected by mask take the new value; the others keep the
                // current position. For example, position (1,0,0) with multiplier 2 adds 2 on X.
                t.position = t.position.Masked(t.position + position * multiplier, mask);

                return;
            }

            // Absolute assignment uses world or local coordinates depending on space; any other
            // space value leaves the transform unchanged.
            if (space == Space.World)
            {
                t.position = t.position.Masked(position, mask);
            }
            else if (space == Space.Self)
            {
                t.localPosition = t.localPosition.Masked(position, mask);
            }
        }
    }
}
