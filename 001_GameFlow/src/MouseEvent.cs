using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base of the events a @GameFlow{MouseController} raises: the object under the mouse and
	/// the mouse position on the screen.
	/// </summary>
	public class MouseEvent : EventObject
	{
		public GameObject source;
		public Vector3 position;
	}
}
