using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when the pointer is pressed on the control, with the pointer position on the screen.
	/// </summary>
	public class PointerDownEvent : UIEvent
	{
		public Vector2 position;

		public PointerDownEvent(GameObject source) : base(source)
		{
		}
	}
}
