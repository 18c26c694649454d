/*
 * Reads a public field of a script by name through reflection and copies its value into _output,
 * converting it according to the GameFlow data type derived from the field's type. The instance
 * Execute resolves the target and the field name from their variables. It then hands off to the
 * static overload, which returns early on any missing input or unknown field.
 */
using UnityEngine;
using System;
using System.Reflection;

namespace GameFlow
{
    [Help("en", "Gets the value of the specified script variable using Reflection.")]
    [Help("es", "Obtiene el valor de la variable de script especificada usando Reflection.")]
    [AddComponentMenu("GameFlow/Actions/Get Script Property")]
    public class GetScriptProperty : Action, IExecutableInEditor
    {
        #region Member Variables

        [SerializeField] private MonoBehaviour _target;
        [SerializeField] private Variable _targetVar;
        [SerializeField] private string _property;
        [SerializeField] private Variable _propertyVar;
        [SerializeField] private Variable _output;

        #endregion

        /// <summary>
        /// The object.
        /// </summary>
        public MonoBehaviour target
        {
            // The variable's value is cast with as, so anything that is not a MonoBehaviour
            // becomes null and Execute then does nothing.
            get { return _targetVar.GetValue(_target) as MonoBehaviour; }
        }


        /// <summary>
        /// The name of the object attribute.
        /// </summary>
        public string property
        {
            get { return _propertyVar.GetValue(_property); }
        }


        /// <summary>
        /// Execute the action.
        /// </summary>
        public override void Execute()
        {
            Execute(target, property, _output);
        }


        /// <summary>
        /// Execute the action.
        /// </summary>
        /// <param name="target">Target.</param>
        /// <param name="property">Property.</param>
        /// <param name="output">The variable where the result will be saved.</param>
        public static void Execute(MonoBehaviour target, string property, Variable output)
        {
            if (target == null)
                return;

            if (property == null)
                return;

            if(output == null)
                return;

            // GetField without binding flags finds only public fields, instance or static, and
            // matches the name case-sensitively. Properties and private fields are not found, so
            // the action writes nothing for them.
            FieldInfo fieldInfo = target.GetType().GetField(property);
            if (fieldInfo == null)
                return;

            Type type = fieldInfo.FieldType;
            DataType dataType = type.ToDataType();
            // Passing the target reads this instance's value; for a static field the argument is
            // ignored.
            object val = fieldInfo.GetValue(target);

            // A DataType without a case here writes nothing.
            switch (dataType)
            {
                // Convert.ToString turns a null field into an empty string rather than writing
                // null.
                case DataType.String: output.SetValue(Convert.ToString(val)); break;
                case DataType.Tag: output.SetTagValue(Convert.ToString(val)); break;
                case DataType.Integer: output.SetValue(Convert.ToInt32(val)); break;
                case DataType.Layer: output.SetLayerValue(Convert.ToInt32(val)); break;
                case DataType.Float: output.SetValue((float)Convert.ToDouble(val)); break;
                case DataType.Boolean: output.SetValue(Convert.ToBoolean(val)); break;
                case DataType.Toggle: output.SetToggleValue(Convert.ToBoolean(val)); break;
                case DataType.Vector2: output.SetValue((Vector2)val); break;
                case DataType.Vector3: output.SetValue((Vector3)val); break;
                case DataType.Rect: output.SetValue((Rect)val); break;
                case DataType.Color: output.SetValue((Color)val); break;
                case DataType.Object: output.SetValue((UnityEngine.Object)val, type); break;
                // Enum.ToObject rebuilds a value of the field's own enum type from its integer, so
                // the output keeps that exact enum type.
                case DataType.Enum: output.SetValue((Enum)Enum.ToObject(type, Convert.ToInt32(val))); break;
            }
        }
    }
}
