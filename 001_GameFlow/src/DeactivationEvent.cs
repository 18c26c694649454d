using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Raised when a GameObject with an @GameFlow{ActivationController} becomes inactive.
	/// </summary>
	public class DeactivationEvent : EventObject
	{
		public GameObject source;
	}
}
