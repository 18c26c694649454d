using System;
using System.Globalization;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Reads and writes through optional variables: an unset variable reads as the given value and
	/// takes no write.
	/// </summary>
	public static class VariableExt
	{
		public static string GetValue(this Variable v, string value)
		{
			return v == null ? value : v.stringValue;
		}

		/// <summary>
		/// A numeric variable is written with the number format, for example "0.00"; the context is
		/// the object a bad format is reported on.
		/// </summary>
		public static string GetValue(this Variable v, string value, string format, GameObject context = null)
		{
			if (v == null)
			{
				return value;
			}

			if (!v.IsNumeric() || string.IsNullOrEmpty(format))
			{
				return v.stringValue;
			}

			try
			{
				return v.dataType == DataType.Integer ? v.intValue.ToString(format, CultureInfo.InvariantCulture) : v.floatValue.ToString(format, CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				Log.Warning("Invalid number format: " + format, context);
				return v.stringValue;
			}
		}

		public static int GetValue(this Variable v, int value)
		{
			return v == null ? value : v.intValue;
		}

		public static float GetValue(this Variable v, float value)
		{
			return v == null ? value : v.floatValue;
		}

		public static bool GetValue(this Variable v, bool value)
		{
			return v == null ? value : v.boolValue;
		}

		public static Vector2 GetValue(this Variable v, Vector2 value)
		{
			return v == null ? value : v.vector2Value;
		}

		public static Vector3 GetValue(this Variable v, Vector3 value)
		{
			return v == null ? value : v.vector3Value;
		}

		public static Rect GetValue(this Variable v, Rect value)
		{
			return v == null ? value : v.rectValue;
		}

		public static Color GetValue(this Variable v, Color value)
		{
			return v == null ? value : v.colorValue;
		}

		public static UnityEngine.Object GetValue(this Variable v, UnityEngine.Object value)
		{
			return v == null ? value : v.objectValue;
		}

		/// <summary>
		/// The variable's number as a value of the given value's enum type.
		/// </summary>
		public static Enum GetValue(this Variable v, Enum value)
		{
			return v == null ? value : (Enum)Enum.ToObject(value.GetType(), v.intValue);
		}

		/// <summary>
		/// The component of the given type: the variable's own, or the one on the GameObject it holds.
		/// </summary>
		public static Component GetValueAsComponent(this Variable v, Component value, Type type)
		{
			if (v == null)
			{
				return value;
			}

			UnityEngine.Object o = v.objectValue;
			GameObject go = o as GameObject;
			if (go != null)
			{
				return go.GetComponent(type);
			}

			Component component = o as Component;
			if (component != null && !type.IsInstanceOfType(component))
			{
				return component.GetComponent(type);
			}

			return component;
		}

		public static void SetValue(this Variable v, string value)
		{
			if (v != null) v.stringValue = value;
		}

		public static void SetValue(this Variable v, int value)
		{
			if (v != null) v.intValue = value;
		}

		public static void SetValue(this Variable v, float value)
		{
			if (v != null) v.floatValue = value;
		}

		public static void SetValue(this Variable v, bool value)
		{
			if (v != null) v.boolValue = value;
		}

		public static void SetValue(this Variable v, Vector2 value)
		{
			if (v != null) v.vector2Value = value;
		}

		public static void SetValue(this Variable v, Vector3 value)
		{
			if (v != null) v.vector3Value = value;
		}

		public static void SetValue(this Variable v, Rect value)
		{
			if (v != null) v.rectValue = value;
		}

		public static void SetValue(this Variable v, Color value)
		{
			if (v != null) v.colorValue = value;
		}

		public static void SetValue(this Variable v, UnityEngine.Object value)
		{
			if (v != null) v.objectValue = value;
		}

		public static void SetValue(this Variable v, Enum value)
		{
			if (v != null) v.enumValue = value;
		}

		/// <summary>
		/// Also records the type of the object, which may be null.
		/// </summary>
		public static void SetValue(this Variable v, UnityEngine.Object value, Type type)
		{
			if (v != null)
			{
				v.type = type;
				v.objectValue = value;
			}
		}

		public static void SetToggleValue(this Variable v, bool value)
		{
			if (v != null) v.toggleValue = value;
		}

		public static void SetTagValue(this Variable v, string value)
		{
			if (v != null) v.tagValue = value;
		}

		public static void SetLayerValue(this Variable v, int value)
		{
			if (v != null) v.layerValue = value;
		}
	}
}
