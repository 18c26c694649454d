using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when the pointer leaves the control, with the pointer position on the screen.
	/// </summary>
	public class PointerExitEvent : UIEvent
	{
		public Vector2 position;

		public PointerExitEvent(GameObject source) : base(source)
		{
		}
	}
}
