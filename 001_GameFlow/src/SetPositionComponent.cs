using UnityEngine;

namespace GameFlow
{
    [Help("es", "Modifica el valor de una componente de la posición del Transform especificado.")]
    [Help("en", "Sets the value of a component of the position of the specified Transform.")]
    [AddComponentMenu("GameFlow/Actions/Set Position Component")]
    public class SetPositionComponent : TransformAction
    {
        [SerializeField] Vector3Component _component;
        [SerializeField] Variable _componentVar;
        [SerializeField] Variable _valueVar;        
        [SerializeField] float _value = 1f;

        /// <summary>
        /// Component to which the value is assigned.
        /// </summary>
        public Vector3Component component
        {
            get { return (Vector3Component)_componentVar.GetValue(_component); }
        }
        
        /// <summary>
        /// Value to assign to the component.
        /// </summary>
        public float value
        {
            get { return _valueVar.GetValue(_value); }
        }
        
        /// <summary>
        /// Executes this action.
        /// </summary>
        public sealed override void Execute()
        {
            Execute(target, space, component, value, relative, multiplier);
        }

        /// <summary>
        /// Assigns a value to a component of the position of a @UnityAPI{Transform}.
        /// </summary>
        /// <param name="t">The @UnityAPI{Transform} to act upon.</param>
        /// <param name="space">The coordinate space of the transform whose world position will be assigned.</param>
        /// <param name="component">The <see cref="Vector3Component"/> to act upon.</param>
        /// <param name="value">The value to assign to the component.</param>
        /// <param name="relative">Indicates if the position will be applied relative to the @UnityAPI{Transform}'s current position.</param>
        /// <param name="multiplier">Multiplier to be applied to the given value.</param>
        public static void Execute(Transform t, Space space, Vector3Component component, float value, bool relative, float multiplier)
        {
            if (t == null)
            {
                return;
            }

            // World and Self are handled separately because position and localPosition differ
            // whenever the transform has a parent.
            if (space == Space.World)
            {
                // Vector3 is a struct, so the position is copied, edited, then written back;
                // editing t.position.x directly is not allowed.
                var p = t.position;

                switch (component)
                {
                    case Vector3Component.X:
                        // Relative mode adds value times multiplier; for example x 5, value 2 and
                        // multiplier 3 give 11. Absolute mode ignores the multiplier.
                        p.x = (relative ? p.x + value * multiplier : value);
                        break;

                    case Vector3Component.Y:
                        p.y = (relative ? p.y + value * multiplier : value);
                        break;

                    case Vector3Component.Z:
                        p.z = (relative ? p.z + value * multiplier : value);
                        break;
                }

                t.position = p;
            }
            else if (space == Space.Self)
            {
                var p = t.localPosition;

                switch (component)
                {
                    case Vector3Component.X:
                        p.x = (relative ? p.x + value * multiplier : value);
                        break;

                    case Vector3Component.Y:
                        p.y = (relative ? p.y + value * multiplier : value);
                        break;

                    case Vector3Component.Z:
                        p.z = (relative ? p.z + value * multiplier : value);
                        break;
                }

                t.localPosition = p;
            }
        }
    }
}
