using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when the control becomes the selected one.
	/// </summary>
	public class SelectEvent : UIEvent
	{
		public SelectEvent(GameObject source) : base(source)
		{
		}
	}
}
