using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when a GameObject with an @GameFlow{ActivationController} becomes active.
	/// </summary>
	public class ActivationEvent : EventObject
	{
		public GameObject source;
	}
}
