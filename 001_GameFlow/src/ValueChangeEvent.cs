using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when the value of a control changes: the text of an input field, the state of a
	/// toggle or the value of a slider or a scrollbar.
	/// </summary>
	public class ValueChangeEvent : UIEvent
	{
		/// <summary>
		/// A string, a bool or a float, as the control gives it.
		/// </summary>
		public object value;

		public ValueChangeEvent(GameObject source, string value) : base(source)
		{
			this.value = value;
		}

		public ValueChangeEvent(GameObject source, bool value) : base(source)
		{
			this.value = value;
		}

		public ValueChangeEvent(GameObject source, float value) : base(source)
		{
			this.value = value;
		}
	}
}
