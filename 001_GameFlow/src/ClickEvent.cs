using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when the control is clicked, with the pointer position on the screen.
	/// </summary>
	public class ClickEvent : UIEvent
	{
		public Vector2 position;

		public ClickEvent(GameObject source) : base(source)
		{
		}
	}
}
