using UnityEngine;

namespace GameFlow
{
	public static class MathUtils
	{
		/// <summary>
		/// The point between from and to at the part t (0 to 1) of the way, eased.
		/// </summary>
		public static Vector3 Ease(Vector3 from, Vector3 to, float t, EasingType easing)
		{
			return from + (to - from) * Ease(Mathf.Clamp01(t), easing);
		}

		private static float Ease(float t, EasingType easing)
		{
			switch (easing)
			{
				case EasingType.QuadraticIn:
					return t * t;
				case EasingType.QuadraticOut:
					return t * (2 - t);
				case EasingType.QuadraticInOut:
					return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
				case EasingType.CubicIn:
					return t * t * t;
				case EasingType.CubicOut:
					return 1 - (1 - t) * (1 - t) * (1 - t);
				case EasingType.CubicInOut:
					return t < 0.5f ? 4 * t * t * t : 1 - 4 * (1 - t) * (1 - t) * (1 - t);
				default:
					return t;
			}
		}

		/// <summary>
		/// The angles to turn to from the given ones the short way: each differs from its start by
		/// at most 180 degrees, so 350 from 10 gives -10.
		/// </summary>
		public static Vector3 ShortestRotation(Vector3 from, Vector3 to)
		{
			Vector3 result = to;
			for (int i = 0; i < 3; i++)
			{
				float delta = Mathf.Repeat(to[i] - from[i] + 180, 360) - 180;
				result[i] = from[i] + delta;
			}
			return result;
		}
	}
}
