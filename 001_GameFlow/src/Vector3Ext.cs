using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Arithmetic on vectors, component by component.
	/// </summary>
	public static class Vector3Ext
	{
		public static Vector3 Multiply(this Vector3 v, Vector3 other)
		{
			return new Vector3(v.x * other.x, v.y * other.y, v.z * other.z);
		}

		public static Vector2 Multiply(this Vector2 v, Vector2 other)
		{
			return new Vector2(v.x * other.x, v.y * other.y);
		}

		public static Vector3 Divide(this Vector3 v, Vector3 other)
		{
			return new Vector3(v.x / other.x, v.y / other.y, v.z / other.z);
		}

		public static Vector2 Divide(this Vector2 v, Vector2 other)
		{
			return new Vector2(v.x / other.x, v.y / other.y);
		}
	}
}
