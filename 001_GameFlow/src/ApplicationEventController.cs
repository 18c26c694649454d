/*
 * Relays the application's focus, pause and quit callbacks as GameFlow events, plus an
 * ApplicationInit event on the first unpause. Init puts a single instance on the plugin's control
 * GameObject. Every event goes out through DispatchToAll, so listener registration here does
 * nothing. Four toggles choose which events fire, and a static flag records whether the init step
 * has run.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Internal/Controllers/Application Event Controller")]
	[Help("en", "Controls the application events.")]
	[Help("es", "Controla los eventos de aplicación.")]
	[DisallowMultipleComponent]
	public class ApplicationEventController : EventController
	{
		#region Editor Variables

		[SerializeField]
		private bool _applicationInitEnabled = true;

		[SerializeField]
		private bool _applicationFocusEnabled = true;

		[SerializeField]
		private bool _applicationPauseEnabled = true;

		[SerializeField]
		private bool _applicationQuitEnabled = true;

		#endregion Editor Variables

		#region Variables

		/// <summary>
		/// Static, so every instance shares it; once it is set, no instance raises ApplicationInit
		/// again.
		/// </summary>
		private static bool _initialized = false;

		#endregion Variables

		#region Public Methods

		public static void Init()
		{
			Plugin.controlGameObject.AddComponentOnlyOnce<ApplicationEventController>();
		}

		#endregion Public Methods

		#region Messages

		void Awake()
		{
			// With all four toggles off the component stays disabled.
			enabled = enabled && (_applicationInitEnabled || _applicationFocusEnabled || _applicationPauseEnabled || _applicationQuitEnabled);
		}

		#endregion Messages

		#region Listener Methods

		public override void AddListener(IEventListener listener, System.Type eventType) { }
		public override void RemoveListener(IEventListener listener, System.Type eventType) { }

		#endregion Listener Methods

		#region Private Methods

		void OnApplicationFocus(bool focusStatus)
		{
			if (enabled && _applicationFocusEnabled)
			{
				ApplicationFocusEvent e = new ApplicationFocusEvent(focusStatus);
				e.DispatchToAll();
			}
		}

		void OnApplicationPause(bool pauseStatus)
		{
			if (enabled)
			{
				// The first unpause before init raises ApplicationInit instead of
				// ApplicationPause, so that unpause never sends a pause event.
				if (!pauseStatus && !_initialized)
				{
					if (_applicationInitEnabled) FireApplicationInit();
					// Set even when the init toggle is off, so a disabled init is skipped for good
					// rather than put off.
					_initialized = true;
				}
				else if (_applicationPauseEnabled)
				{
					ApplicationPauseEvent e = new ApplicationPauseEvent(pauseStatus);
					e.DispatchToAll();
				}
			}
		}

		void OnApplicationQuit()
		{
			if (enabled && _applicationQuitEnabled)
			{
				ApplicationQuitEvent e = new ApplicationQuitEvent();
				e.DispatchToAll();
			}
		}

		void FireApplicationInit()
		{
			_initialized = true;
			ApplicationInitEvent e = new ApplicationInitEvent();
			e.DispatchToAll();
		}

		#endregion Private Methods
	}
}
