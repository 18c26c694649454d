using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when the pointer enters the control, with the pointer position on the screen.
	/// </summary>
	public class PointerEnterEvent : UIEvent
	{
		public Vector2 position;

		public PointerEnterEvent(GameObject source) : base(source)
		{
		}
	}
}
