using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised while the mouse drags the object, with the movement since the last drag or press.
	/// </summary>
	public class MouseDragEvent : MouseEvent
	{
		public Vector2 delta;
	}
}
