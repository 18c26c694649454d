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

		/// <summary>
		/// The vector with the components that the mask selects (non-zero) taken from the value.
		/// </summary>
		public static Vector3 Masked(this Vector3 v, Vector3 value, Vector3 mask)
		{
			for (int i = 0; i < 3; i++)
			{
				if (mask[i] != 0)
				{
					v[i] = value[i];
				}
			}
			return v;
		}

		/// <summary>
		/// The mask that selects the components this one leaves out.
		/// </summary>
		public static Vector3 ToInverseMask(this Vector3 mask)
		{
			return new Vector3(mask.x != 0 ? 0 : 1, mask.y != 0 ? 0 : 1, mask.z != 0 ? 0 : 1);
		}

		/// <summary>
		/// Each component limited to its range; as angles, a component is first taken between -180
		/// and 180 degrees, so 350 is limited as -10.
		/// </summary>
		public static Vector3 Clamped(this Vector3 v, Vector3 min, Vector3 max, bool angles)
		{
			for (int i = 0; i < 3; i++)
			{
				float value = angles ? Mathf.Repeat(v[i] + 180, 360) - 180 : v[i];
				v[i] = Mathf.Clamp(value, min[i], max[i]);
			}
			return v;
		}
	}
}
