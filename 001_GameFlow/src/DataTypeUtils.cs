using System;
using System.Globalization;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Maps types to data types and converts values between data types.
	/// </summary>
	public static class DataTypeUtils
	{
		public static DataType ToDataType(this Type type)
		{
			if (type == typeof(string)) return DataType.String;
			if (type == typeof(int)) return DataType.Integer;
			if (type == typeof(float)) return DataType.Float;
			if (type == typeof(bool)) return DataType.Boolean;
			if (type == typeof(Vector2)) return DataType.Vector2;
			if (type == typeof(Vector3)) return DataType.Vector3;
			if (type == typeof(Rect)) return DataType.Rect;
			if (type == typeof(Color)) return DataType.Color;
			if (type != null && type.IsEnum) return DataType.Enum;
			return DataType.Object;
		}

		/// <summary>
		/// The value as the data type holds it: numbers and booleans convert into each other (a float
		/// is truncated), text is parsed, anything reads as text, vectors convert into each other; any
		/// other value gives the data type's default.
		/// </summary>
		public static object Convert(object value, DataType dataType)
		{
			switch (dataType)
			{
				case DataType.String:
				case DataType.Tag:
					return value == null ? string.Empty : System.Convert.ToString(value, CultureInfo.InvariantCulture);
				case DataType.Integer:
				case DataType.Layer:
				case DataType.Enum:
					if (value is int || value is Enum) return System.Convert.ToInt32(value);
					if (value is float || value is bool) return (int)(float)Convert(value, DataType.Float);
					return int.TryParse(value as string, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : (int)(float)Convert(value, DataType.Float);
				case DataType.Float:
					if (value is float f) return f;
					if (value is int || value is Enum) return (float)System.Convert.ToInt32(value);
					if (value is bool b) return b ? 1f : 0f;
					return float.TryParse(value as string, NumberStyles.Float, CultureInfo.InvariantCulture, out float parsed) ? parsed : 0f;
				case DataType.Boolean:
				case DataType.Toggle:
					if (value is bool flag) return flag;
					if (value is string s) return bool.TryParse(s, out bool parsedFlag) ? parsedFlag : (float)Convert(s, DataType.Float) != 0;
					if (value is UnityEngine.Object o) return o != null;
					return value != null && (float)Convert(value, DataType.Float) != 0;
				case DataType.Vector2:
					return value is Vector3 v3 ? (Vector2)v3 : value is Vector2 v2 ? v2 : Vector2.zero;
				case DataType.Vector3:
					return value is Vector2 w2 ? (Vector3)w2 : value is Vector3 w3 ? w3 : Vector3.zero;
				case DataType.Rect:
					return value is Rect r ? r : new Rect(0, 0, 0, 0);
				case DataType.Color:
					return value is Color c ? c : Color.black;
				default:
					return value as UnityEngine.Object;
			}
		}
	}
}
