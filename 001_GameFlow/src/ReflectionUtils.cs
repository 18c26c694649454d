/*
 * Wraps System.Reflection to call methods by name, read and write properties by name, and list a
 * type's public methods and fields. The three comparers order member arrays by name, ignoring
 * case, and the listing methods sort with them before filtering. The listings keep only members
 * declared in classes that derive from MonoBehaviour, so they suit script types. The MonoBehaviour
 * overloads pass the script's runtime type on, with sorting on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System;

namespace GameFlow
{
	/// <summary>
	/// Static class defining reflection utinlities in the toolkit
	/// </summary>
	public static class ReflectionUtils
	{
		public class MethodComparer : IComparer
		{
			#region IComparer implementation

			/// <summary>
			/// Anything that is not a MethodInfo, null included, compares as an empty name and so
			/// sorts before every named method.
			/// </summary>
			int IComparer.Compare (object x, object y)
			{
				MethodInfo x_ = x as MethodInfo;
				string strX = x_ == null ? string.Empty : x_.Name;
			
				MethodInfo y_ = y as MethodInfo;
				string strY = y_ == null ? string.Empty : y_.Name;
			
				return new CaseInsensitiveComparer ().Compare (strX, strY);
			}

			#endregion
		}

		public class PropertyComparer : IComparer
		{
			#region IComparer implementation

			/// <summary>
			/// Same rule as the method comparer, for PropertyInfo.
			/// </summary>
			int IComparer.Compare (object x, object y)
			{
				PropertyInfo x_ = x as PropertyInfo;
				string strX = x_ == null ? string.Empty : x_.Name;
			
				PropertyInfo y_ = y as PropertyInfo;
				string strY = y_ == null ? string.Empty : y_.Name;
			
				return new CaseInsensitiveComparer ().Compare (strX, strY);
			}

			#endregion
		}

		public class FieldComparer : IComparer
		{
			#region IComparer implementation

			/// <summary>
			/// Same rule as the method comparer, for FieldInfo.
			/// </summary>
			int IComparer.Compare (object x, object y)
			{
				FieldInfo x_ = x as FieldInfo;
				string strX = x_ == null ? string.Empty : x_.Name;
			
				FieldInfo y_ = y as FieldInfo;
				string strY = y_ == null ? string.Empty : y_.Name;
			
				return new CaseInsensitiveComparer ().Compare (strX, strY);
			}

			#endregion
		}

		// Method reflection

		public static object Invoke (Type type, string methodName, object[] parameters)
		{
			// Each argument's runtime type picks the overload, so every element must be non-null;
			// a null array looks up a parameterless method.
			Type[] types = new Type[parameters == null ? 0 : parameters.Length];
			for (int i = 0; i < types.Length; i++) {
				types [i] = parameters [i].GetType ();
			}
			BindingFlags bindings = BindingFlags.Static | 
			                    BindingFlags.Public | 
			                    BindingFlags.NonPublic;
			// These flags match public and non-public static methods only.
			MethodInfo mi = type.GetMethod (methodName, bindings, null, types, null);
			if (mi != null) {
				if (mi.IsStatic) {
					return mi.Invoke (null, parameters);
				} else {
					bindings = BindingFlags.Instance | 
					          BindingFlags.CreateInstance | 
					          BindingFlags.Public | 
					          BindingFlags.NonPublic | 
					          BindingFlags.DeclaredOnly;
					object instance = type.InvokeMember (null, bindings, null, null, new object[0]);
					return mi.Invoke (instance, parameters);
				}
			}
			// Null comes back both when no method matches and when the method returns void or
			// null, so callers can't tell these apart.
			return null;
		}

		public static object Invoke (object obj, string methodName, object[] parameters)
		{
			Type[] types = new Type[parameters == null ? 0 : parameters.Length];
			for (int i = 0; i < types.Length; i++) {
				types [i] = parameters [i].GetType ();
			}
			// obj must be non-null, since its runtime type drives the lookup.
			Type type = obj.GetType ();
			BindingFlags bindings = BindingFlags.Instance | 
			                    BindingFlags.Public | 
			                    BindingFlags.NonPublic;
			MethodInfo mi = type.GetMethod (methodName, bindings, null, types, null);
			if (mi != null) {
				return mi.Invoke (obj, parameters);
			}
			return null;
		}

		public static void SetPropertyValue (Type type, object obj, string propertyName, object value)
		{
			if (type == null)
				return;
			// GetProperty by name alone finds public properties only, with a case-sensitive name;
			// an unknown name makes this call do nothing.
			PropertyInfo prop = type.GetProperty (propertyName);
			if (prop != null) {
				prop.SetValue (obj, value, null);
			}
		}

		public static object GetPropertyValue (Type type, object obj, string propertyName)
		{
			if (type == null)
				return null;
			// A missing property and a property whose value is null both give null.
			PropertyInfo prop = type.GetProperty (propertyName);
			if (prop != null) {
				return prop.GetValue (obj, null);
			} else {
				return null;
			}
		}

		public static MethodInfo[] GetMethods (Type type, bool includeStatic = true, bool sorted = true)
		{
			if (type == null)
				return new MethodInfo[0];
			BindingFlags bindings = BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod;
			if (includeStatic)
				bindings |= BindingFlags.Static;
			MethodInfo[] methods = type.GetMethods (bindings);
			// Sorting happens before the filter, and the list keeps that order, so the result
			// stays sorted.
			if (sorted)
				Array.Sort (methods, new MethodComparer ());
			// Keeping only methods that have monobehaviour in their mother classes
			List<MethodInfo> l = new List<MethodInfo> ();
			for (int i = 0; i < methods.Length; ++i) {
				// IsSubclassOf excludes MonoBehaviour itself, so members declared by
				// MonoBehaviour, its bases and System.Object are dropped; for a script Foo
				// deriving from MonoBehaviour, a public Foo.Jump stays while GetComponent goes.
				if (methods [i].DeclaringType.IsSubclassOf (typeof(MonoBehaviour))) {
					l.Add (methods [i]);
				}
			}

			return l.ToArray ();
		}

		public static MethodInfo[] GetMethods (MonoBehaviour script, bool includeStatic = true)
		{
			if (script == null)
				return new MethodInfo[0];
			return GetMethods (script.GetType (), includeStatic, true);
		}

		public static bool IsObsolete (this PropertyInfo property, bool logMessage = false)
		{
			object[] attributes = property.GetCustomAttributes (true);
			for (int j = 0; j < attributes.Length; j++) {
				if (attributes [j].GetType () == typeof(ObsoleteAttribute)) {
					// Logs the property name and then the attribute's message, and stops at the
					// first ObsoleteAttribute found.
					if (logMessage) {
						Debug.Log (property.Name);
						Debug.LogWarning (">>> " + (attributes [j] as ObsoleteAttribute).Message);
					}
					return true;
				}
			}
			return false;
		}

		public static FieldInfo[] GetFields (MonoBehaviour script, bool includeStatic = true)
		{
			if (script == null)
				return new FieldInfo[0];
			return GetFields (script.GetType (), includeStatic, true);
		}

		public static FieldInfo[] GetFields (Type type, bool includeStatic = true, bool sorted = true)
		{
			if (type == null)
				return new FieldInfo[0];
			// Public instance fields, plus public static ones when includeStatic is set.
			BindingFlags bindings = BindingFlags.Public | BindingFlags.Instance;
			if (includeStatic)
				bindings |= BindingFlags.Static;
			FieldInfo[] fields = type.GetFields (bindings);
			if (sorted)
				Array.Sort (fields, new FieldComparer ());
			// Keeping only fields that have monobehaviour in their mother classes
			List<FieldInfo> l = new List<FieldInfo> ();
			// Same MonoBehaviour filter as GetMethods, applied after sorting.
			for (int i = 0; i < fields.Length; ++i) {
				if (fields [i].DeclaringType.IsSubclassOf (typeof(MonoBehaviour))) {
					l.Add (fields [i]);
				}
			}
			return l.ToArray ();
		}
	}
}
