/*
 * Sets or offsets one axis of a Transform's localScale. The axis and value come through their
 * variables, and relative and multiplier come from TransformAction. Space is not used, since scale
 * is always local here.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets the value of a component of the scale of the specified Transform.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Set Scale Component")]
    [Help("en", "Sets the value of a component of the scale of the specified Transform.")]
    [Help("es", "Modifica el valor de una componente del tamaño del Transform especificado.")]
    public class SetScaleComponent : TransformAction
    {
        [SerializeField] private Vector3Component _component = default(Vector3Component);
        [SerializeField] private Variable _componentVar;
        [SerializeField] private float _value = 1.0f;
        [SerializeField] private Variable _valueVar;

        public Vector3Component component { get { return (Vector3Component)_componentVar.GetValue((Enum)_component); } }
        public float value { get { return _valueVar.GetValue(_value); } }

        public sealed override void Execute()
        {
            Execute(target, component, value, relative, multiplier);
        }

        /// <summary>
        /// Absolute mode writes value; relative mode adds value times multiplier. For example, X at
        /// 1 with value 0.5 and multiplier 2 becomes 2.
        /// </summary>
        public static void Execute(Transform t, Vector3Component component, float value, bool relative, float multiplier)
        {
		    if (t == null)
		    {
			    return;
		    }
		    // The whole vector is copied, edited and assigned back, because localScale returns a
		    // struct copy.
		    var scale = t.localScale;
            switch (component)
            {
                case Vector3Component.X:
		            scale.x = relative ? (scale.x + value * multiplier) : value;
                    break;
                case Vector3Component.Y:
		            scale.y = relative ? (scale.y + value * multiplier) : value;
                    break;
                case Vector3Component.Z:
		            scale.z = relative ? (scale.z + value * multiplier) : value;
                    break;
            }
		    t.localScale = scale;
        }
    }
}
