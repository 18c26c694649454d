/*
 * Writes a value into a named field of a MonoBehaviour through reflection. The instance Execute
 * looks up the field, maps its type to a DataType, and assigns the matching typed value inherited
 * from ValueAction. The static overloads take the value directly. Through GetField, each overload
 * writes only when the field's DataType matches its own parameter type. Any missing piece (target,
 * name or field) makes them return without writing.
 */
using System;
using System.Reflection;
using GameFlow;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets the value of the specified script variable using Reflection.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Set Script Property")]
    [Help("en", "Sets the value of the specified script variable using Reflection.")]
    [Help("es", "Establece el valor de la variable de script especificada usando Reflection.")]
    public class SetScriptProperty : ValueAction, IExecutableInEditor
    {
        [SerializeField] private MonoBehaviour _target = null;
        [SerializeField] private Variable _targetVar;

        /// <summary>
        /// Despite the name, this must be a field name: Type.GetField finds only fields, so C#
        /// properties are never matched.
        /// </summary>
        [SerializeField] private string _property;
        [SerializeField] private Variable _propertyVar;

        /// <summary>
        /// The as cast gives null when the variable holds a non-MonoBehaviour object, and Execute
        /// then returns early.
        /// </summary>
        public MonoBehaviour target { get { return _targetVar.GetValue((UnityEngine.Object)_target) as MonoBehaviour; } }
        public string property { get { return _propertyVar.GetValue(_property); } }

        public override void Execute()
        {
            // Every use of target and property below reads through its variable again.
            if (target == null)
            {
                return;
            }
            if (property == null)
            {
                return;
            }
            // Type.GetField(string) searches only public fields, so private or protected fields
            // return null and nothing is written.
            FieldInfo fieldInfo = target.GetType().GetField(property);
            if (fieldInfo == null)
            {
                return;
            }
            Type fieldType = fieldInfo.FieldType;
            DataType dataType = fieldType.ToDataType();
            // A DataType with no case here writes nothing.
            switch (dataType)
            {
                case DataType.String:
                    fieldInfo.SetValue(target, stringValue);
                    break;
                case DataType.Integer:
                    fieldInfo.SetValue(target, intValue);
                    break;
                case DataType.Float:
                    fieldInfo.SetValue(target, floatValue);
                    break;
                case DataType.Boolean:
                    fieldInfo.SetValue(target, boolValue);
                    break;
                case DataType.Vector2:
                    fieldInfo.SetValue(target, vector2Value);
                    break;
                case DataType.Vector3:
                    fieldInfo.SetValue(target, vector3Value);
                    break;
                case DataType.Rect:
                    fieldInfo.SetValue(target, rectValue);
                    break;
                case DataType.Color:
                    fieldInfo.SetValue(target, colorValue);
                    break;
                case DataType.Object:
                    // FieldInfo.SetValue throws an ArgumentException when objectValue cannot be
                    // assigned to the field's type.
                    fieldInfo.SetValue(target, objectValue);
                    break;
                case DataType.Enum:
                    // The stored integer is converted to the field's own enum type, e.g. 2 becomes
                    // that enum's member with value 2.
                    fieldInfo.SetValue(target, Enum.ToObject(fieldType, enumIntValue));
                    break;
            }
        }

        /// <summary>
        /// Returns null when the target or name is null, the field is not found, or its DataType
        /// differs from the requested one, so callers need only a null check.
        /// </summary>
        private static FieldInfo GetField(MonoBehaviour target, string property, DataType dataType)
        {
            if (target == null)
            {
                return null;
            }
            if (property == null)
            {
                return null;
            }
            FieldInfo fieldInfo = target.GetType().GetField(property);
            if (fieldInfo == null)
            {
                return null;
            }
            Type fieldType = fieldInfo.FieldType;
            // For example, calling the int overload on a float field lands here and nothing is
            // written.
            if (fieldType.ToDataType() != dataType)
            {
                return null;
            }
            return fieldInfo; 
        }

        /// <summary>
        /// Each typed overload below follows the same pattern: the field is looked up under its own
        /// DataType and written only when found.
        /// </summary>
        public static void Execute(MonoBehaviour target, string property, string value)
        {
            FieldInfo fieldInfo = GetField(target, property, DataType.String);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
        }

        public static void Execute(MonoBehaviour target, string property, int value)
        {
            FieldInfo fieldInfo = GetField(target, property, DataType.Integer);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
        }

        public static void Execute(MonoBehaviour target, string property, float value)
        {
            FieldInfo fieldInfo = GetField(target, property, DataType.Float);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
        }

        public static void Execute(MonoBehaviour target, string property, bool value)
        {
            FieldInfo fieldInfo = GetField(target, property, DataType.Boolean);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
        }

        public static void Execute(MonoBehaviour target, string property, Vector2 value)
        {
            FieldInfo fieldInfo = GetField(target, property, DataType.Vector2);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
        }

        public static void Execute(MonoBehaviour target, string property, Vector3 value)
        {
            FieldInfo fieldInfo = GetField(target, property, DataType.Vector3);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
        }

        public static void Execute(MonoBehaviour target, string property, Rect value)
        {
            FieldInfo fieldInfo = GetField(target, property, DataType.Rect);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
        }

        public static void Execute(MonoBehaviour target, string property, Color value)
        {
            FieldInfo fieldInfo = GetField(target, property, DataType.Color);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
        }

        public static void Execute(MonoBehaviour target, string property, UnityEngine.Object value)
        {
            FieldInfo fieldInfo = GetField(target, property, DataType.Object);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
        }

        /// <summary>
        /// The check only confirms the field is some enum type; the value's own enum type is left
        /// to FieldInfo.SetValue.
        /// </summary>
        public static void Execute(MonoBehaviour target, string property, Enum value)
        {
            FieldInfo fieldInfo = GetField(target, property, DataType.Enum);
            if (fieldInfo != null)
            {
                fieldInfo.SetValue(target, value);
            }
        }
    }
}
