/*
 * Turns this GameObject's enable and disable into ActivationEvent and DeactivationEvent. Listeners
 * register by event type into two lists. OnEnable and OnDisable each build a new event with this
 * GameObject as source, send it to the matching list and then through DispatchToAll. The two
 * editor toggles choose which of the two events fire.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Internal/Controllers/Activation Controller")]
	[Help("en", "Controls the activation events in this @UnityManual{GameObject}.")]
	[Help("es", "Controla los eventos de activación en este @UnityManual{GameObject}.")]
	public class ActivationController : EventController
	{
		#region Editor Variables

		[SerializeField]
		private bool _activateEnabled = true;

		[SerializeField]
		private bool _deactivateEnabled = true;

		#endregion Editor Variables

		#region Variables

		/// <summary>
		/// One list per event type, so OnEnable reaches only activation listeners and OnDisable
		/// only deactivation ones.
		/// </summary>
		private List<IEventListener> onActivateListeners = new List<IEventListener> { };
		private List<IEventListener> onDeactivateListeners = new List<IEventListener> { };

		#endregion Variables

		#region Public Methods

		public static EventController AddController(GameObject gameObject)
		{
			return AddController(gameObject, typeof(ActivationController), true);
		}

		#endregion Public Methods

		#region Messages

		void Awake()
		{
			// With both toggles off the component stays disabled, since it would have nothing to
			// fire; this line never turns it on.
			enabled = enabled && (_activateEnabled || _deactivateEnabled);
		}

		#endregion Messages

		#region Listener Methods

		/// <summary>
		/// AddListener and RemoveListener both ignore any eventType other than the two handled
		/// here.
		/// </summary>
		public override void AddListener(IEventListener listener, System.Type eventType)
		{
			if (eventType == typeof(ActivationEvent)) { onActivateListeners.AddOnlyOnce(listener); }
			else if (eventType == typeof(DeactivationEvent)) { onDeactivateListeners.AddOnlyOnce(listener); }
		}

		public override void RemoveListener(IEventListener listener, System.Type eventType)
		{
			if (eventType == typeof(ActivationEvent)) { onActivateListeners.Remove(listener); }
			else if (eventType == typeof(DeactivationEvent)) { onDeactivateListeners.Remove(listener); }
		}

		#endregion Listener Methods

		#region Private Methods

		void OnEnable()
		{
			if (_activateEnabled)
			{
				ActivationEvent e = new ActivationEvent();
				e.source = gameObject;
				// Registered listeners get the event first, then DispatchToAll sends it on.
				e.DispatchTo(onActivateListeners);
				e.DispatchToAll();
			}
		}

		void OnDisable()
		{
			if (_deactivateEnabled)
			{
				DeactivationEvent e = new DeactivationEvent();
				e.source = gameObject;
				e.DispatchTo(onDeactivateListeners);
				e.DispatchToAll();
			}
		}

		#endregion Private Methods
	}
}
