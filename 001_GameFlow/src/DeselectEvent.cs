using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when the control stops being the selected one.
	/// </summary>
	public class DeselectEvent : UIEvent
	{
		public DeselectEvent(GameObject source) : base(source)
		{
		}
	}
}
