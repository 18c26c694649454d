using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Directions of transforms and axes.
	/// </summary>
	public static class TransformUtils
	{
		/// <summary>
		/// A direction in the local geometry of an object.
		/// </summary>
		public enum Direction
		{
			Forward,
			Backward,
			Up,
			Down,
			Right,
			Left
		}

		/// <summary>
		/// The world direction in which the given local direction of the transform points.
		/// </summary>
		public static Vector3 GetDirection(Transform t, Direction direction)
		{
			switch (direction)
			{
				case Direction.Backward:
					return -t.forward;
				case Direction.Up:
					return t.up;
				case Direction.Down:
					return -t.up;
				case Direction.Right:
					return t.right;
				case Direction.Left:
					return -t.right;
				default:
					return t.forward;
			}
		}

		/// <summary>
		/// The world direction of the axis.
		/// </summary>
		public static Vector3 GetAxisDirection(Axis axis)
		{
			switch (axis)
			{
				case Axis.X:
					return Vector3.right;
				case Axis.Y:
					return Vector3.up;
				default:
					return Vector3.forward;
			}
		}
	}
}
