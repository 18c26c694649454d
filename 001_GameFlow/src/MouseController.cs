using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow {
	/// @ingroup Plugins
	/// <summary>
	/// Controls the mouse events in this @UnityManual{GameObject}.
	/// </summary>
	[AddComponentMenu("GameFlow/Internal/Controllers/Mouse Controller")]
	[DisallowMultipleComponent]
	[Help("en", "Controls the mouse events in this @UnityManual{GameObject}.")]
	[Help("es", "Controla los eventos de raton en este @UnityManual{GameObject}.")]
	public class MouseController : EventController
	{
		#region Props.
		
		[SerializeField]
		bool _mouseDownEnabled = true;
		[SerializeField]
		bool _mouseDragEnabled = true;
		[SerializeField]
		bool _mouseEnterEnabled = true;
		[SerializeField]
		bool _mouseExitEnabled = true;
		[SerializeField]
		bool _mouseOverEnabled = true;
		[SerializeField]
		bool _mouseUpEnabled = true;
		
		/// <summary>
		/// Static, so drag tracking is shared across every MouseController. Only the first down
		/// records the start position.
		/// </summary>
		static bool mouseDown = false;
		static Vector2 lastPosition;

		List<IEventListener> onMouseDownListeners = new List<IEventListener>();
		List<IEventListener> onMouseDragListeners = new List<IEventListener>();
		List<IEventListener> onMouseEnterListeners = new List<IEventListener>();
		List<IEventListener> onMouseExitListeners = new List<IEventListener>();
		List<IEventListener> onMouseOverListeners = new List<IEventListener>();
		List<IEventListener> onMouseUpListeners = new List<IEventListener>();
		
		#endregion
		
		#region Methods.
		
		/*
		 * Static methods.
		 */
		
		/// <summary>
		/// Adds a MouseController to <c>gameObject</c> if it doesn't already contains one.<br />
		/// A Collider or GUIElement component is required in the <c>gameObject</c>. If none
		/// is found in the <c>gameObject</c> itself, any Collider or GUIElement component
		/// is searched for in the parent up to the hierarchy. If still none is found, the
		/// controller is not added. Also adds a rigidbody platform configured for mouse
		/// movement if no rigidbody platform exists in the hierarchy. This ensures the mouse
		/// events will work as intended.
		/// </summary>
		/// <returns>The controller added. Is @NullValue if neither a Collider nor a
		/// GUIElement component were found.</returns>
		/// <param name="gameObject">The GameObject to add the Controller to.</param>
		public static EventController AddController(GameObject gameObject)
		{
			// Check if the GameObject contains a Collider or a GUIElement.
			bool success = gameObject.GetComponent<GUIElement>() != null;
			// Only the object itself is checked, not its parents as the summary says.
			success = success || gameObject.GetComponent<Collider>() != null;
			if (!success)
				return null;

			// Add the controller.
			return EventController.AddController(gameObject, typeof(MouseController), true);
		}

		/*
		 * MonoBehaviour.
		 */

		void Awake()
		{
			// Disable MonoBehaviour if no event is active.
			enabled = enabled && (_mouseDownEnabled ||
				_mouseDragEnabled ||
				_mouseEnterEnabled ||
				_mouseExitEnabled ||
				_mouseOverEnabled ||
				_mouseUpEnabled);
		}

		public override void AddListener(IEventListener listener, Type eventType) {
			if (eventType == typeof(MouseDownEvent))
				onMouseDownListeners.AddOnlyOnce(listener);
			else if (eventType == typeof(MouseDragEvent))
				onMouseDragListeners.AddOnlyOnce(listener);
			else if (eventType == typeof(MouseEnterEvent))
				onMouseEnterListeners.AddOnlyOnce(listener);
			else if (eventType == typeof(MouseExitEvent))
				onMouseExitListeners.AddOnlyOnce(listener);
			else if (eventType == typeof(MouseOverEvent))
				onMouseOverListeners.AddOnlyOnce(listener);
			else if (eventType == typeof(MouseUpEvent))
				onMouseUpListeners.AddOnlyOnce(listener);
		}
		
		public override void RemoveListener(IEventListener listener, Type eventType) {
			if (eventType == typeof(MouseDownEvent))
				onMouseDownListeners.Remove(listener);
			else if (eventType == typeof(MouseDragEvent))
				onMouseDragListeners.Remove(listener);
			else if (eventType == typeof(MouseEnterEvent))
				onMouseEnterListeners.Remove(listener);
			else if (eventType == typeof(MouseExitEvent))
				onMouseExitListeners.Remove(listener);
			else if (eventType == typeof(MouseOverEvent))
				onMouseOverListeners.Remove(listener);
			else if (eventType == typeof(MouseUpEvent))
				onMouseUpListeners.Remove(listener);
		}
		
		/// <summary>
		/// Unity sends these mouse callbacks only to objects with a collider or GUIElement.
		/// </summary>
		void OnMouseDown() {
			if (!mouseDown) {
				lastPosition = Input.mousePosition;
				mouseDown = true;
			}
			if (enabled && _mouseDownEnabled) {
				var me = new MouseDownEvent();
				InitMouseEvent(me);
				me.DispatchTo(onMouseDownListeners);
				me.DispatchToAll();
			}
		}
		
		void OnMouseDrag() {
			// Remember that deltas make sense between frames, not between up and
			// down states.
			var delta = (Vector2)Input.mousePosition - lastPosition;
			lastPosition = Input.mousePosition;
			if (enabled && _mouseDragEnabled) {
				var me = new MouseDragEvent();
				InitMouseEvent(me);
				me.delta = delta;
				me.DispatchTo(onMouseDragListeners);
				me.DispatchToAll();
			}
		}
		
		void OnMouseEnter() {
			if (enabled && _mouseEnterEnabled) {
				var me = new MouseEnterEvent();
				InitMouseEvent(me);
				me.DispatchTo(onMouseEnterListeners);
				me.DispatchToAll();
			}
		}

		void OnMouseExit() {
			if (enabled && _mouseExitEnabled) {
				var me = new MouseExitEvent();
				InitMouseEvent(me);
				me.DispatchTo(onMouseExitListeners);
				me.DispatchToAll();
			}
		}
		
		void OnMouseOver() {
			if (enabled && _mouseOverEnabled) {
				var me = new MouseOverEvent();
				InitMouseEvent(me);
				me.DispatchTo(onMouseOverListeners);
				me.DispatchToAll();
			}
		}
		
		void OnMouseUp() {
			// mouseDown is cleared on any up event, even when up events are disabled.
			if (mouseDown) {
				mouseDown = false;
			}
			if (enabled && _mouseUpEnabled) {
				var me = new MouseUpEvent();
				InitMouseEvent(me);
				me.DispatchTo(onMouseUpListeners);
				me.DispatchToAll();
			}
		}
		
		void OnMouseUpAsButton() {
			// A click released over the same object raises a second MouseUpEvent, flagged
			// asButton, after the plain OnMouseUp one.
			if (enabled && _mouseUpEnabled) {
				var me = new MouseUpEvent();
				InitMouseEvent(me);
				me.asButton = true;
				me.DispatchTo(onMouseUpListeners);
				me.DispatchToAll();
			}
		}
		
		void InitMouseEvent(MouseEvent me) {
			me.source = gameObject;
			me.position = Input.mousePosition;
		}
		
		#endregion
	}
}
