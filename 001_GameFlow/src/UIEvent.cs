using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base of the events a @GameFlow{UIEventController} raises: the object of the UI control.
	/// </summary>
	public class UIEvent : EventObject
	{
		public GameObject source;

		public UIEvent(GameObject source)
		{
			this.source = source;
		}
	}
}
