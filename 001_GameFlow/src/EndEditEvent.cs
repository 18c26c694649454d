using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when the user ends editing an input field, with its text.
	/// </summary>
	public class EndEditEvent : UIEvent
	{
		public string value;

		public EndEditEvent(GameObject source, string value) : base(source)
		{
			this.value = value;
		}
	}
}
