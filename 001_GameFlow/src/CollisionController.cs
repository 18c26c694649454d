using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow {
	/// @ingroup Plugins
	/// <summary>
	/// Controls the collision events in this @UnityManual{GameObject}.
	/// </summary>
	[AddComponentMenu("GameFlow/Internal/Controllers/Collision Controller")]
	[Help("en", "Controls the collision events in this @UnityManual{GameObject}.")]
	[Help("es", "Controla los eventos de colisión en este @UnityManual{GameObject}.")]
	public class CollisionController : EventController
	{
		#region Props.
		
		[SerializeField]
		bool _collisionEnterEnabled = true;
		[SerializeField]
		bool _collisionExitEnabled = true;
		[SerializeField]
		bool _collisionStayEnabled = true;

		List<IEventListener> onCollisionEnterListeners = new List<IEventListener>();
		List<IEventListener> onCollisionExitListeners = new List<IEventListener>();
		List<IEventListener> onCollisionStayListeners = new List<IEventListener>();
		
		#endregion

		#region Methods.
		
		/*
		 * Static methods.
		 */
		
		/// <summary>
		/// Adds a CollisionController to <c>gameObject</c> if it doesn't already contains one.<br />
		///  A Collider component, either 2D or 3D, is required in the <c>gameObject</c>. If none is found in
		/// the <c>gameObject</c> itself, any Collider component is searched for in the parent up to the hierarchy.
		/// If still none is found, the controller is not added. Also adds a rigidbody platform configured for
		/// collision events if no rigidbody platform exists in the hierarchy. This ensures the collision events
		/// will work as intended.
		/// </summary>
		/// <returns>The controller added. Is @NullValue if no Collider was found.</returns>
		/// <param name="gameObject">The GameObject to add the Controller to.</param>
		public static EventController AddController(GameObject gameObject)
		{
			// Check if the GameObject contains a Collider.
			var collider = gameObject.GetCollider(false);
			// Unlike the documentation above, this controller is added only when a collider is
			// found. A null return means nothing was added.
			bool success = collider != null;
			if (!success)
				return null;

			// Add the controller.
			return EventController.AddController(gameObject, typeof(CollisionController), true);
		}

		/*
		 * Monobehaviour.
		 */

		void Awake()
		{
			// Disable MonoBehaviour if no events are active.
			enabled = enabled && (_collisionEnterEnabled ||
				_collisionExitEnabled ||
				_collisionStayEnabled);
		}
		
		public override void AddListener(IEventListener listener, Type eventType) {
			// An unknown event type is silently ignored. AddOnlyOnce keeps a listener from getting
			// an event twice.
			if (eventType == typeof(CollisionEnterEvent))
				onCollisionEnterListeners.AddOnlyOnce(listener);
			else if (eventType == typeof(CollisionExitEvent))
				onCollisionExitListeners.AddOnlyOnce(listener);
			else if (eventType == typeof(CollisionStayEvent))
				onCollisionStayListeners.AddOnlyOnce(listener);
		}
		
		public override void RemoveListener(IEventListener listener, Type eventType) {
			if (eventType == typeof(CollisionEnterEvent))
				onCollisionEnterListeners.Remove(listener);
			else if (eventType == typeof(CollisionExitEvent))
				onCollisionExitListeners.Remove(listener);
			else if (eventType == typeof(CollisionStayEvent))
				onCollisionStayListeners.Remove(listener);
		}
		
		void OnCollisionEnter(Collision collision) {
			if (enabled && _collisionEnterEnabled) {
				var ce = new CollisionEnterEvent();
				InitCollisionEvent(ce, collision);
				// Registered listeners get the event first, then it is broadcast globally through
				// DispatchToAll.
				ce.DispatchTo(onCollisionEnterListeners);
				ce.DispatchToAll();
			}
		}
		
		void OnCollisionExit(Collision collision) {
			if (enabled && _collisionExitEnabled) {
				var ce = new CollisionExitEvent();
				InitCollisionEvent(ce, collision);
				ce.DispatchTo(onCollisionExitListeners);
				ce.DispatchToAll();
			}
		}
		
		void OnCollisionStay(Collision collision) {
			if (enabled && _collisionStayEnabled) {
				var ce = new CollisionStayEvent();
				InitCollisionEvent(ce, collision);
				ce.DispatchTo(onCollisionStayListeners);
				ce.DispatchToAll();
			}
		}
		
		void InitCollisionEvent(CollisionEvent ce, Collision collision)
		{
			ce.source = gameObject;
			ce.other = collision.gameObject;
			// A collision can report no contacts, so the contact point falls back to the origin.
			ce.contactPoint = collision.contacts.Length > 0 ? collision.contacts[0].point : Vector3.zero;
			ce.relativeVelocity = collision.relativeVelocity;
		}

		#endregion
	}
}
