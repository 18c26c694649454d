using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Static class with some utility methods for translations
	/// </summary>
	public static class PathUtils
	{
		/// <summary>
		/// The t parameter is constrained to 0.0f >= t <= +1.0f
		/// This spline passes through all control points, i.e. the curve
		/// will pass through the p2 and p3 control points and we use them
		/// to define the curvature
		/// </summary>
		public static Vector3 GetCatmullRomSplinePoint (Vector3 p1, Vector3 p2, Vector3 p3, Vector3 p4, float t)
		{
			// Catmull-Rom basis weights; at t = 0 they are (0, 1, 0, 0) and at t = 1 they are (0,
			// 0, 1, 0), so the curve runs from p2 to p3.
			float t1 = ((-t + 2.0f) * t - 1.0f) * t * 0.5f;
			float t2 = ((3.0f * t - 5.0f) * t * t + 2.0f) * 0.5f;
			float t3 = ((-3.0f * t + 4.0f) * t + 1.0f) * t * 0.5f;
			float t4 = (t - 1.0f) * t * t * 0.5f;
			return p1 * t1 + p2 * t2 + p3 * t3 + p4 * t4;
		}

		/// <summary>
		/// Computes the position at time.
		/// </summary>
		/// <returns>The position at time.</returns>
		/// <param name="path">Path on which computing the value</param>
		/// <param name="time">Actual time to compute position at</param>
		/// <param name="duration">Tween duration</param>
		/// <param name="direction">Tween direction</param>
		public static Vector3 GetPositionAtTime (Path path, float time, float duration, Direction direction = Direction.Forward)
		{
			// A duration of zero or less counts as 1, so time is then used directly as the
			// fraction.
			float _duration = duration > 0f ? duration : 1f;
			float t = time / _duration;

			// Normal and rewind direction
			t = direction == Direction.Forward ? t : 1f - t;

			Segment segment = path.GetSegment (t);
			// Turns the path-wide fraction into a fraction of one segment: with path length 10, t
			// = 0.5 and a segment at offset 4 of length 2, st = (5 - 4) / 2 = 0.5.
			float st = (t * path.length - segment.offset) / segment.length;
			return segment.GetPosition (st);
		}

		/// <summary>
		/// Computes the position at distance.
		/// </summary>
		/// <returns>The position at distance.</returns>
		/// <param name="path">Path to get position from</param>
		/// <param name="distance">Actual distance from the beginning of the path</param>
		/// <param name="direction">Direction in which position is retrieved</param>
		public static Vector3 GetPositionAtDistance (Path path, float distance, Direction direction = Direction.Forward)
		{
			// Distance is divided by the whole path length, so 3 on a 12-long path gives 0.25.
			float time = distance / path.length;

			// Normal and rewind direction
			time = direction == Direction.Forward ? time : 1f - time;

			Segment segment = path.GetSegment (time);
			float st = (time * path.length - segment.offset) / segment.length;
			return segment.GetPosition (st);
		}
	}
}
