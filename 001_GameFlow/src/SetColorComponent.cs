/*
 * Overwrites one channel of a color stored in a Variable. Execute reads the channel and an integer
 * level from their variables or fields. The static Execute copies variable.colorValue, replaces
 * that channel with the level divided by 255, and stores the result with SetValue.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("GameFlow/Actions/Set Color Component")]

    [Help("en", "Sets a component of the specified color.")]
    [Help("es", "Cambia una component del color especificado.")]

    public class SetColorComponent : Action {

        [SerializeField]
        Variable _variable;

        [SerializeField]
        ColorComponent _component = ColorComponent.R;

        [SerializeField]
        Variable _componentVar;

        [SerializeField]
        int _value;

        [SerializeField]
        Variable _valueVar;

        protected ColorComponent component {
            get { return (ColorComponent)VariableExt.GetValue(_componentVar, _component); }
        }

        public int value {
            get { return VariableExt.GetValue(_valueVar, _value); }
        }

        protected override void OnReset() {

        }

        public override void Execute() {
            Execute(_variable, component, value);
        }

        public static void Execute(Variable variable, ColorComponent component, int value) {
            if (variable == null) {
                return;
            }
            var color = variable.colorValue;
            switch(component) {
                case ColorComponent.R:
                    // Levels use a 0–255 scale, so 128 becomes 128 / 255 ≈ 0.502; nothing here
                    // clamps, so 300 would store about 1.176.
                    color.r = value / 255f;
                    break;
                case ColorComponent.G:
                    color.g = value / 255f;
                    break;
                case ColorComponent.B:
                    color.b = value / 255f;
                    break;
                case ColorComponent.A:
                    color.a = value / 255f;
                    break;
            }
            // Color is a struct, so the edit above changed only a local copy; writing it back is
            // what updates the variable.
            variable.SetValue(color);
        }
    }
}
