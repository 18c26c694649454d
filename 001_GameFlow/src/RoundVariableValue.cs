/*
 * Rounds a variable's numeric value in place to a given number of decimal places. Vector and Rect
 * values are rounded component by component. An indirect variable is followed to its target, and
 * read-only variables are skipped. Integer and non-numeric types are left unchanged.
 */
namespace GameFlow {

using UnityEngine;

/// Rounds the numeric value of the specified @GameFlow{Variable}.
[AddComponentMenu("GameFlow/Actions/Round Variable Value")]
[Help("en", "Rounds the numeric value of the specified @GameFlow{Variable}.")]
[Help("es", "Redondea el valor numérico de la @GameFlow{Variable} especificada.")]
public class RoundVariableValue: VariableAction {

    /// <summary>
    /// Passed to System.Math.Round, so 2 turns 3.14159 into 3.14. Values outside 0 to 15 make
    /// Math.Round throw. Midpoints round to even by default, so 2.5 with 0 decimals gives 2.
    /// </summary>
    [SerializeField]
    int _decimals = 2;

    /// Executes the action.
    public override void Execute() {
        Execute(variable, _decimals);
    }

    /// Executes the action in a static manner.
    /// @param variable The variable to get the value from and apply the rounding.
    /// @param decimals The number of decimals to round to.
    public static void Execute(Variable variable, int decimals) {
        if (variable == null) {
            return;
        }

        // The indirection is resolved first so the rounded value is written to the variable it
        // points at.
        var v = variable.isIndirect ? variable.indirection : variable;
        if (v == null) {
            return;
        }

        if (v.isReadOnly) {
            return;
        }

        switch (v.dataType) {
            case DataType.Integer: {
                // ignore for int
            }
            break;

            case DataType.Float: {
                // Math.Round works on double, so the float is widened and the result is narrowed
                // back to float.
                v.floatValue = (float) System.Math.Round(v.floatValue, decimals);
            }
            break;

            case DataType.Vector2: {
                var x = (float) System.Math.Round((float) v.vector2Value.x, decimals);
                var y = (float) System.Math.Round((float) v.vector2Value.y, decimals);
                // Each component is rounded separately and a new Vector2 is assigned as a whole.
                v.vector2Value = new Vector2(x, y);
            }
            break;

            case DataType.Vector3: {
                var x = (float) System.Math.Round((float) v.vector3Value.x, decimals);
                var y = (float) System.Math.Round((float) v.vector3Value.y, decimals);
                var z = (float) System.Math.Round((float) v.vector3Value.z, decimals);
                v.vector3Value = new Vector3(x, y, z);
            }
            break;

            case DataType.Rect: {
                var x = (float) System.Math.Round((float) v.rectValue.x, decimals);
                var y = (float) System.Math.Round((float) v.rectValue.y, decimals);
                var width = (float) System.Math.Round((float) v.rectValue.width, decimals);
                var height = (float) System.Math.Round((float) v.rectValue.height, decimals);
                v.rectValue = new Rect(x, y, width, height);
            }
            break;
        }
    }

}

}
