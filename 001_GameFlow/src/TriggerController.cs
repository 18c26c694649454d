using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow {
	/// @ingroup Plugins
	/// <summary>
	/// Controls the triggering events in this @UnityManual{GameObject}.
	/// </summary>
	[AddComponentMenu("GameFlow/Internal/Controllers/Trigger Controller")]
	[Help("en", "Controls the triggering events in this @UnityManual{GameObject}.")]
	[Help("es", "Controla los eventos de disparadores en este @UnityManual{GameObject}.")]
	public class TriggerController : EventController
	{
		#region Props.
		
		[SerializeField]
		bool _triggerEnterEnabled = true;
		[SerializeField]
		bool _triggerExitEnabled = true;
		[SerializeField]
		bool _triggerStayEnabled = true;

		List<IEventListener> _enterListeners = new List<IEventListener>();
		List<IEventListener> _exitListeners = new List<IEventListener>();
		List<IEventListener> _stayListeners = new List<IEventListener>();

		#endregion

		#region Methods.
		
		/*
		 * Static methods.
		 */
		
		/// <summary>
		/// Adds a TriggerController to <c>gameObject</c> if it doesn't already contains one.<br />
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
			var collider = gameObject.GetCollider(true);
			// Passes true where CollisionController passes false. The meaning of that flag is not
			// shown here.
			bool success = collider != null;
			if (!success)
				return null;

			// Add the controller.
			return EventController.AddController(gameObject, typeof(TriggerController), true);
		}

		/*
		 * Monobehaviour.
		 */

		void Awake()
		{
			// Disable MonoBehaviour if no events are active.
			enabled = enabled && (_triggerEnterEnabled ||
				_triggerExitEnabled ||
				_triggerStayEnabled);
		}

		public override void AddListener(IEventListener listener, Type eventType) {
			if (eventType == typeof(TriggerEnterEvent))
				_enterListeners.AddOnlyOnce(listener);
			else if (eventType == typeof(TriggerExitEvent))
				_exitListeners.AddOnlyOnce(listener);
			else if (eventType == typeof(TriggerStayEvent))
				_stayListeners.AddOnlyOnce(listener);
		}
		
		public override void RemoveListener(IEventListener listener, Type eventType) {
			if (eventType == typeof(TriggerEnterEvent))
				_enterListeners.Remove(listener);
			else if (eventType == typeof(TriggerExitEvent))
				_exitListeners.Remove(listener);
			else if (eventType == typeof(TriggerStayEvent))
				_stayListeners.Remove(listener);
		}
		
		/// <summary>
		/// Only 3D trigger callbacks are handled, so 2D triggers raise no events here.
		/// </summary>
		void OnTriggerEnter(Collider other) {
			if (enabled && _triggerEnterEnabled) {
				var te = new TriggerEnterEvent();
				InitEvent(te, other);
				// Registered listeners are notified first, then the event is broadcast globally.
				te.DispatchTo(_enterListeners);
				te.DispatchToAll();
			}
		}
		
		void OnTriggerExit(Collider other) {
			if (enabled && _triggerExitEnabled) {
				var te = new TriggerExitEvent();
				InitEvent(te, other);
				te.DispatchTo(_exitListeners);
				te.DispatchToAll();
			}
		}
		
		void OnTriggerStay(Collider other) {
			if (enabled && _triggerStayEnabled) {
				var te = new TriggerStayEvent();
				InitEvent(te, other);
				te.DispatchTo(_stayListeners);
				te.DispatchToAll();
			}
		}
		
		void InitEvent(TriggerEvent te, Collider other) {
			te.source = gameObject;
			te.other = other.gameObject;
		}
		
		#endregion
	}
}
