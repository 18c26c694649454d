using System;

namespace GameFlow
{
	/// <summary>
	/// Names of types and types found by name.
	/// </summary>
	public static class TypeUtils
	{
		/// <summary>
		/// The short name under which the type is shown.
		/// </summary>
		public static string GetName(Type t)
		{
			return t.Name;
		}

		/// <summary>
		/// The type with the given full name, from any loaded assembly; null if there is none.
		/// </summary>
		public static Type GetType(string name)
		{
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type type = assembly.GetType(name);
				if (type != null)
				{
					return type;
				}
			}
			return null;
		}
	}
}
