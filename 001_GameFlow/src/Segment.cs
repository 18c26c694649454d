using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Data holder class that holds segmznts information
	/// </summary>
	public class Segment
	{
		
		/// <summary>
		/// Initializes a new instance of the <see cref="Segment"/> class.
		/// </summary>
		/// <param name="startPosition">Start position.</param>
		/// <param name="endPosition">End position.</param>
		/// <param name="startRotation">Start rotation.</param>
		/// <param name="endRotation">End rotation.</param>
		/// <param name="startScale">Start scale.</param>
		/// <param name="endScale">End scale.</param>
		/// <param name="offset">Offset.</param>
		public Segment (Vector3 startPosition, Vector3 endPosition, Quaternion startRotation, Quaternion endRotation, Vector3 startScale, Vector3 endScale, float offset)
		{
			this.startPosition = startPosition;
			this.endPosition = endPosition;
			this.startRotation = startRotation;
			this.endRotation = endRotation;
			this.startScale = startScale;
			this.endScale = endScale;
			this.offset = offset;
			// Length is the straight distance, which matches the straight-line Lerp used in
			// GetPosition.
			this.length = Vector3.Distance (startPosition, endPosition);
			// limit is where the next segment starts in path distance: offset 4 and length 2 give
			// 6.
			this.limit = offset + length;
		}

		public Vector3 startPosition { get; private set; }

		public Vector3 endPosition { get; private set; }

		public Quaternion startRotation { get; private set; }

		public Quaternion endRotation { get; private set; }

		public Vector3 startScale { get; private set; }

		public Vector3 endScale { get; private set; }

		public float length { get; private set; }

		public float offset { get; private set; }

		public float limit { get; private set; }

		/// <summary>
		/// Gets the position in segment at t%.
		/// </summary>
		/// <returns>The position at t.</returns>
		/// <param name="t">T.</param>
		public Vector3 GetPosition (float t)
		{
			// Vector3.Lerp clamps t to between 0 and 1, so st values outside that range stay at
			// the ends of the segment.
			return Vector3.Lerp (startPosition, endPosition, t);
		}

		/// <summary>
		/// Gets the rotation in segment at t%.
		/// </summary>
		/// <returns>The rotation at t.</returns>
		/// <param name="t">T.</param>
		public Quaternion GetRotation (float t)
		{
			// Quaternion.Slerp also clamps t to between 0 and 1.
			return Quaternion.Slerp (startRotation, endRotation, t);
		}

		/// <summary>
		/// Gets the scale in segment at t%.
		/// </summary>
		/// <returns>The scale at t.</returns>
		/// <param name="t">T.</param>
		public Vector3 GetScale (float t)
		{
			return Vector3.Lerp (startScale, endScale, t);
		}

	}
}
