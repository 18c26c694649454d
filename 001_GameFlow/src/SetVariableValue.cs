/*
 * Copies the value held by a ValueAction into a Variable, picking the source field from the target
 * variable's data type. The instance Execute passes itself as the action, together with its
 * GameObject and format string. The static form does the work and can be called by other code with
 * any variable and action. Data types with no case leave the variable unchanged.
 */
using UnityEngine;

namespace GameFlow {
  [AddComponentMenu ("GameFlow/Actions/Set Variable Value")]
  [Help ("en", "Sets the value of the specified @GameFlow{Variable}.")]
  [Help ("es", "Modifica el valor de la @GameFlow{Variable} especificada.")]
  public class SetVariableValue : VariableAction {

    [SerializeField]
    private string _format;
    [SerializeField]
    private Variable _formatVar;

    public string format {
      get { return _formatVar.GetValue (_format); }
    }

    public override void Execute ()
    {
      // Passing this requires VariableAction to derive from ValueAction; variable is the action's
      // inherited target.
      Execute (variable, this, gameObject, format);
    }

    public static void Execute (Variable variable, ValueAction action,
                                GameObject context = null, string format = "")
    {
      // A null variable or action ends the call with no change.
      if (variable == null) {
        return;
      }
      if (action == null) {
        return;
      }
      // An indirect variable is followed one step, and the value is written to the variable it
      // points at.
      Variable var = variable.isIndirect ? variable.indirection : variable;
      if (var == null) {
        return;
      }
      switch (var.dataType) {
        case DataType.String:
          // A numeric source variable is read with the format string and context. Any other source
          // is read without them. Expanded is applied in both cases.
          if (action.valueVar != null && action.valueVar.IsNumeric ()) {
            var.stringValue =
              action.valueVar.GetValue (action.stringValue, format,
                                       context).Expanded ();
          } else {
            var.stringValue =
              action.valueVar.GetValue (action.stringValue).Expanded ();
          }
          break;
        // This case and the ones after it read the action's typed properties directly instead of
        // going through valueVar here.
        case DataType.Tag:
          var.tagValue = action.stringValue;
          break;
        case DataType.Integer:
          var.intValue = action.intValue;
          break;
        case DataType.Layer:
          var.layerValue = action.intValue;
          break;
        case DataType.Float:
          var.floatValue = action.floatValue;
          break;
        case DataType.Boolean:
          var.boolValue = action.boolValue;
          break;
        case DataType.Toggle:
          var.toggleValue = action.boolValue;
          break;
        case DataType.Vector2:
          var.vector2Value = action.vector2Value;
          break;
        case DataType.Vector3:
          var.vector3Value = action.vector3Value;
          break;
        case DataType.Rect:
          var.rectValue = action.rectValue;
          break;
        case DataType.Color:
          var.colorValue = action.colorValue;
          break;
        case DataType.Object:
          var.objectValue = action.objectValue;
          break;
        case DataType.Enum:
          // The enum type comes from the source variable when one is bound, and from the target
          // variable otherwise. Enum.ToObject accepts numbers that have no named member and still
          // returns a value.
          System.Type type =
            (action.valueVar != null) ? action.valueVar.type : var.type;
          var.enumValue = (System.Enum)System.Enum.ToObject (type,
                                                            action.enumIntValue);
          break;
      }
    }
  }
}
