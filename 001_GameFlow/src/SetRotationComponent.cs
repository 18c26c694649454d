/*
 * Sets or offsets one Euler angle (X, Y or Z) of a Transform, in world or local space. Component
 * and value each come through their variable, and the other settings come from TransformAction.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets the value of a component of the rotation of the specified Transform.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Set Rotation Component")]
    [Help("en", "Sets the value of a component of the rotation of the specified Transform.")]
    [Help("es", "Modifica el valor de una componente de la rotación del Transform especificado.")]
    public class SetRotationComponent : TransformAction
    {
        [SerializeField] private Vector3Component _component = default(Vector3Component);
        [SerializeField] private Variable _componentVar;
        [SerializeField] private float _value = 1.0f;
        [SerializeField] private Variable _valueVar;

        /// <summary>
        /// Passed through the Enum overload and cast back, so the variable must hold a
        /// Vector3Component.
        /// </summary>
        public Vector3Component component { get { return (Vector3Component)_componentVar.GetValue((Enum)_component); } }
        public float value { get { return _valueVar.GetValue(_value); } }

        public sealed override void Execute()
        {
            Execute(target, space, component, value, relative, multiplier);
        }

        /// <summary>
        /// Absolute mode writes value as is; relative mode adds value times multiplier. For
        /// example, Y at 350 with value 20 and multiplier 1 becomes 370 before assignment.
        /// </summary>
        public static void Execute(Transform t, Space space, Vector3Component component, float value, bool relative, float multiplier)
        {
		    if (t == null)
		    {
			    return;
		    }
		    if (space == Space.World)
		    {
			    // The whole Euler triple is copied out, edited and written back, because
			    // eulerAngles returns a struct copy whose fields cannot be set through the
			    // property.
			    var rotation = t.eulerAngles;
                switch (component)
                {
                    case Vector3Component.X:
			            rotation.x = relative ? (rotation.x + value * multiplier) : value;
                        break;
                    case Vector3Component.Y:
			            rotation.y = relative ? (rotation.y + value * multiplier) : value;
                        break;
                    case Vector3Component.Z:
			            rotation.z = relative ? (rotation.z + value * multiplier) : value;
                        break;
                }
			    t.eulerAngles = rotation;
		    }
		    else if (space == Space.Self)
		    {
			    // Same copy-edit-write steps as the world branch, but on localEulerAngles.
			    var rotation = t.localEulerAngles;
                switch (component)
                {
                    case Vector3Component.X:
			            rotation.x = relative ? (rotation.x + value * multiplier) : value;
                        break;
                    case Vector3Component.Y:
			            rotation.y = relative ? (rotation.y + value * multiplier) : value;
                        break;
                    case Vector3Component.Z:
			            rotation.z = relative ? (rotation.z + value * multiplier) : value;
                        break;
                }
			    t.localEulerAngles = rotation;
		    }
        }
    }
}
