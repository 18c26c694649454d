using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base of the events a @GameFlow{CollisionController} raises: its object, the other one, the
	/// first contact point and the relative velocity.
	/// </summary>
	public class CollisionEvent : EventObject
	{
		public GameObject source;
		public GameObject other;
		public Vector3 contactPoint;
		public Vector3 relativeVelocity;
	}
}
