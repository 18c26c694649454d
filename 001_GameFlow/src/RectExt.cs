/*
 * Combines two rects component by component, treating x, y, width and height as four independent
 * numbers; zero builds a new empty rect on each read.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Arithmetic on rects, field by field: x, y, width and height.
	/// </summary>
	public static class RectExt
	{
		public static Rect zero
		{
			get { return new Rect(0, 0, 0, 0); }
		}

		public static Rect AddRect(this Rect rect, Rect other)
		{
			return new Rect(rect.x + other.x, rect.y + other.y, rect.width + other.width, rect.height + other.height);
		}

		public static Rect SubstractRect(this Rect rect, Rect other)
		{
			return new Rect(rect.x - other.x, rect.y - other.y, rect.width - other.width, rect.height - other.height);
		}

		public static Rect Multiply(this Rect rect, Rect other)
		{
			return new Rect(rect.x * other.x, rect.y * other.y, rect.width * other.width, rect.height * other.height);
		}

		public static Rect Divide(this Rect rect, Rect other)
		{
			// Float division: a zero component in other yields an infinite or NaN component rather
			// than an exception.
			return new Rect(rect.x / other.x, rect.y / other.y, rect.width / other.width, rect.height / other.height);
		}
	}
}
