/*
 * Sets the color, direction or magnitude of a Force. Execute resolves the force through
 * VariableExt.GetValue from _forceVar and _force and returns when the result is not a Force. It
 * reads the new value from _valueVar or from the inline field for the chosen property. Setup calls
 * OnActivate.RegisterAllInactiveAsListeners.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("GameFlow/Actions/Set Force Property")]
    [Help("en", "Modifies the values of a property of the specified @GameFlow{Force}.")]
    [Help("es", "Modifica el valor de una propiedad de la fuerza (@GameFlow{Force}) especificada.")]

    public class SetForceProperty : Action, IExecutableInEditor {

        public enum Property {
            Color,
            Direction,
            Magnitude
        }

        [SerializeField]
        Force _force;

        [SerializeField]
        Variable _forceVar;

        /// <summary>
        /// Inline value for Direction; Color and Magnitude use _colorValue and _floatValue instead,
        /// and _valueVar replaces whichever one applies.
        /// </summary>
        [SerializeField]
        Vector3 _vector3Value;

        [SerializeField]
        Variable _valueVar;

        [SerializeField]
        Property _property = Property.Direction;

        [SerializeField]
        Color _colorValue = Color.yellow;

        [SerializeField]
        float _floatValue = 1f;

        public override void Setup() {
            OnActivate.RegisterAllInactiveAsListeners();
        }

        public override void Execute() {
            // The as cast makes a variable holding any other kind of object count as no force, so
            // nothing is changed.
            var force = VariableExt.GetValue(_forceVar, _force) as Force;
            if (force == null) {
                return;
            }
            switch(_property) {
                case Property.Color:
                    force.color = VariableExt.GetValue(_valueVar, _colorValue);
                    break;
                case Property.Direction:
                    force.direction = VariableExt.GetValue(_valueVar, _vector3Value);
                    break;
                case Property.Magnitude:
                    force.magnitude = VariableExt.GetValue(_valueVar, _floatValue);
                    break;
            }
        }
    }
}
