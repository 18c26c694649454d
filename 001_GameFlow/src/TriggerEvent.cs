using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base of the events a @GameFlow{TriggerController} raises: its object and the other one.
	/// </summary>
	public class TriggerEvent : EventObject
	{
		public GameObject source;
		public GameObject other;
	}
}
