/*
 * Sets or adds to a Transform's rotation, using the target, space, relative, multiplier and mask
 * settings inherited from TransformAction. The instance Execute gathers those settings and
 * forwards them to the static overload, which other code can also call directly. Only relative
 * mode uses multiplier.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets the rotation of the specified object.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Set Rotation")]
    [Help("en", "Sets the rotation of the specified object.")]
    [Help("es", "Ajusta la rotación del objecto especificado.")]
    public class SetRotation : TransformAction
    {
        [SerializeField] private Vector3 _rotation = default(Vector3);
        [SerializeField] private Variable _rotationVar;

        /// <summary>
        /// Read through _rotationVar on each access, using the serialized _rotation.
        /// </summary>
        public Vector3 rotation { get { return _rotationVar.GetValue(_rotation); } }

        public override void Execute()
        {
            Execute(target, space, rotation, relative, multiplier, mask);
        }

        public static void Execute(Transform t, Space space, Vector3 rotation, bool relative, float multiplier, Vector3 mask)
        {
			if (t == null)
			{
				return;
			}
            if (relative)
            {
	            // In relative mode the rotation is first combined with zero through the inverted
	            // mask, and the result times multiplier is applied with Rotate in the given space.
	            rotation = rotation.Masked(Vector3.zero, mask.ToInverseMask());
	            t.Rotate(rotation * multiplier, space);
            }
			else if (space == Space.World)
			{
				// In absolute mode, Masked merges the new angles into the current ones under mask,
				// and multiplier plays no part.
				t.eulerAngles = t.eulerAngles.Masked(rotation, mask);
			}
			else if (space == Space.Self)
			{
				t.localEulerAngles = t.localEulerAngles.Masked(rotation, mask);
			}
		}
    }
}
