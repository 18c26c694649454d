using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when the pointer is released on the control, with the pointer position on the screen.
	/// </summary>
	public class PointerUpEvent : UIEvent
	{
		public Vector2 position;

		public PointerUpEvent(GameObject source) : base(source)
		{
		}
	}
}
