/*
 * UIEventController turns Unity UI pointer, selection, value and end-edit callbacks on a
 * GameObject into GameFlow events. Each event type has its own listener list and enable flag. A
 * handler builds the event from the GameObject, dispatches it to its own list and then calls
 * DispatchToAll. AddListener registers a listener only when the GameObject has a UI component that
 * raises that event. Awake hooks the value callbacks of InputField, Toggle, Slider and Scrollbar,
 * which the pointer and selection interfaces do not cover.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Controls the user interface events in this @UnityManual{GameObject}.
	/// </summary>
	[
		Help("en", "Controls the user interface events in this @UnityManual{GameObject}."),
		Help("es", "Controla los eventos de interfaz de usuario en este @UnityManual{GameObject}.")
	]
	[
		DisallowMultipleComponent,
		AddComponentMenu("GameFlow/Internal/Controllers/UI Event Controller")
	]
	public class UIEventController: 
		EventController,
		IPointerDownHandler,
		IPointerExitHandler,
		IPointerClickHandler,
		IPointerEnterHandler,
		IPointerUpHandler,
		ISelectHandler,
		IDeselectHandler,
		IMoveHandler
	{
		/// <summary>
		/// The enable flags start true and are only read in this class; a handler drops its event
		/// when its flag or the component's own enabled is false.
		/// </summary>
		private bool _clickEnabled = true;
		private bool _pointerDownEnabled = true;
		private bool _pointerEnterEnabled = true;
		private bool _pointerExitEnabled = true;
		private bool _pointerUpEnabled = true;
		private bool _valueChangeEnabled = true;
		private bool _endEditEnabled = true;
		private bool _selectEnabled = true;
		private bool _deselectEnabled = true;
		/// <summary>
		/// There is one listener list per event type; AddListener fills them and RemoveListener
		/// empties them.
		/// </summary>
		private List<IEventListener> onClickListeners = new List<IEventListener>();
		private List<IEventListener> onPointerDownListeners = new List<IEventListener>();
		private List<IEventListener> onPointerEnterListeners = new List<IEventListener>();
		private List<IEventListener> onPointerExitListeners = new List<IEventListener>();
		private List<IEventListener> onPointerUpListeners = new List<IEventListener>();
		private List<IEventListener> onValueChangeListeners = new List<IEventListener>();
		private List<IEventListener> onEndEditListeners = new List<IEventListener>();
		private List<IEventListener> onSelectListeners = new List<IEventListener>();
		private List<IEventListener> onDeselectListeners = new List<IEventListener>();

		/// <summary>
		/// Adds an event controller to <paramref name="gameObject"/> unless this already has one.
		/// <param name="gameObject">GameObject to which add the controller.</param>
		/// </summary>
		public static EventController AddController(GameObject gameObject)
		{
			// The later checks use UnityEngine.Object's implicit bool conversion. If no check
			// passes, nothing is added and null is returned, for example on a GameObject holding
			// only a Text.
			bool applies = gameObject.GetComponent<Selectable>() != null;
			applies = applies || gameObject.GetComponent<InputField>();
			applies = applies || gameObject.GetComponent<Toggle>();
			applies = applies || gameObject.GetComponent<Slider>();
			applies = applies || gameObject.GetComponent<Scrollbar>();
			return applies ? AddController(gameObject, typeof(UIEventController), true) : null;
		}

		private void Start()
		{
		}

		private void Awake()
		{
			// Each AddListener call picks the OnValueChange overload that matches the event's
			// delegate type: InputField uses string, Toggle uses bool, and Slider and Scrollbar
			// use float.
			InputField inputField = gameObject.GetComponent<InputField>();

			if (inputField != null)
			{
				inputField.onValueChange.AddListener(OnValueChange);
				// End of editing is routed separately so it reaches only EndEditEvent listeners.
				inputField.onEndEdit.AddListener(OnEndEdit);
			}

			Toggle toggle = gameObject.GetComponent<Toggle>();

			if (toggle != null)
			{
				toggle.onValueChanged.AddListener(OnValueChange);
			}

			Slider slider = gameObject.GetComponent<Slider>();

			if (slider != null)
			{
				slider.onValueChanged.AddListener(OnValueChange);
			}

			Scrollbar scrollbar = gameObject.GetComponent<Scrollbar>();

			if (scrollbar != null)
			{
				scrollbar.onValueChanged.AddListener(OnValueChange);
			}
		}

		/// <summary>
		/// Event types not listed here, and types whose required component is missing, are dropped
		/// without notice. For example, a ClickEvent listener on a GameObject without a Selectable
		/// is never registered. Pointer, select and deselect events need a Selectable; end-edit
		/// needs an InputField.
		/// </summary>
		public override void AddListener(IEventListener listener, Type eventType)
		{
			if (eventType == typeof(ClickEvent))
			{
				if (gameObject.GetComponent<Selectable>() != null)
				{
					onClickListeners.AddOnlyOnce(listener);
				}
			}
			else
			if (eventType == typeof(PointerDownEvent))
			{
				if (gameObject.GetComponent<Selectable>() != null)
				{
					onPointerDownListeners.AddOnlyOnce(listener);
				}
			}
			else
			if (eventType == typeof(PointerEnterEvent))
			{
				if (gameObject.GetComponent<Selectable>() != null)
				{
					onPointerEnterListeners.AddOnlyOnce(listener);
				}
			}
			else
			if (eventType == typeof(PointerExitEvent))
			{
				if (gameObject.GetComponent<Selectable>() != null)
				{
					onPointerExitListeners.AddOnlyOnce(listener);
				}
			}
			else
			if (eventType == typeof(PointerUpEvent))
			{
				if (gameObject.GetComponent<Selectable>() != null)
				{
					onPointerUpListeners.AddOnlyOnce(listener);
				}
			}
			else
			if (eventType == typeof(ValueChangeEvent))
			{
				if (gameObject.GetComponent<InputField>() != null)
				{
					onValueChangeListeners.AddOnlyOnce(listener);
				}
				else
				if (gameObject.GetComponent<Toggle>() != null)
				{
					onValueChangeListeners.AddOnlyOnce(listener);
				}
				else
				if (gameObject.GetComponent<Slider>() != null)
				{
					onValueChangeListeners.AddOnlyOnce(listener);
				}
				else
				if (gameObject.GetComponent<Scrollbar>() != null)
				{
					onValueChangeListeners.AddOnlyOnce(listener);
				}
			}
			else
			if (eventType == typeof(EndEditEvent))
			{
				if (gameObject.GetComponent<InputField>() != null)
				{
					onEndEditListeners.AddOnlyOnce(listener);
				}
			}
			else
			if (eventType == typeof(SelectEvent))
			{
				if (gameObject.GetComponent<Selectable>() != null)
				{
					onSelectListeners.AddOnlyOnce(listener);
				}
			}
			else
			if (eventType == typeof(DeselectEvent))
			{
				if (gameObject.GetComponent<Selectable>() != null)
				{
					onDeselectListeners.AddOnlyOnce(listener);
				}
			}
		}

		/// <summary>
		/// Removal checks no components, and an unknown type does nothing. List.Remove takes out
		/// the first match and ignores listeners that are absent.
		/// </summary>
		public override void RemoveListener(IEventListener listener, Type eventType)
		{
			if (eventType == typeof(ClickEvent))
			{
				onClickListeners.Remove(listener);
			}
			else if (eventType == typeof(PointerDownEvent)) { onPointerDownListeners.Remove(listener); }
			else if (eventType == typeof(PointerEnterEvent)) { onPointerEnterListeners.Remove(listener); }
			else if (eventType == typeof(PointerExitEvent)) { onPointerExitListeners.Remove(listener); }
			else if (eventType == typeof(PointerUpEvent)) { onPointerUpListeners.Remove(listener); }
			else if (eventType == typeof(ValueChangeEvent)) { onValueChangeListeners.Remove(listener); }
			else if (eventType == typeof(EndEditEvent)) { onEndEditListeners.Remove(listener); }
			else if (eventType == typeof(SelectEvent)) { onSelectListeners.Remove(listener); }
			else if (eventType == typeof(DeselectEvent)) { onDeselectListeners.Remove(listener); }
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			// The click is dispatched only while both the component and the click flag are
			// enabled.
			if (enabled && _clickEnabled)
			{
				ClickEvent e = new ClickEvent(gameObject);
				// The screen position is copied from Unity's event data before dispatch. The down,
				// enter, exit and up handlers below follow the same steps.
				e.position = eventData.position;
				// Listeners registered on this controller receive the event before DispatchToAll
				// is called.
				e.DispatchTo(onClickListeners);
				e.DispatchToAll();
			}
		}

		public void OnPointerDown(PointerEventData eventData)
		{
			if (enabled && _pointerDownEnabled)
			{
				PointerDownEvent e = new PointerDownEvent(gameObject);
				e.position = eventData.position;
				e.DispatchTo(onPointerDownListeners);
				e.DispatchToAll();
			}
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			if (enabled && _pointerEnterEnabled)
			{
				PointerEnterEvent e = new PointerEnterEvent(gameObject);
				e.position = eventData.position;
				e.DispatchTo(onPointerEnterListeners);
				e.DispatchToAll();
			}
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			if (enabled && _pointerExitEnabled)
			{
				PointerExitEvent e = new PointerExitEvent(gameObject);
				e.position = eventData.position;
				e.DispatchTo(onPointerExitListeners);
				e.DispatchToAll();
			}
		}

		public void OnPointerUp(PointerEventData eventData)
		{
			if (enabled && _pointerUpEnabled)
			{
				PointerUpEvent e = new PointerUpEvent(gameObject);
				e.position = eventData.position;
				e.DispatchTo(onPointerUpListeners);
				e.DispatchToAll();
			}
		}
		
		/// <summary>
		/// The three overloads match the three value callback types hooked in Awake, and each
		/// passes the raw value into ValueChangeEvent.
		/// </summary>
		private void OnValueChange(string stringValue)
		{
			if (enabled && _valueChangeEnabled)
			{
				ValueChangeEvent e = new ValueChangeEvent(gameObject, stringValue);
				e.DispatchTo(onValueChangeListeners);
				e.DispatchToAll();
			}
		}

		private void OnValueChange(bool toggleValue)
		{
			if (enabled && _valueChangeEnabled)
			{
				ValueChangeEvent e = new ValueChangeEvent(gameObject, toggleValue);
				e.DispatchTo(onValueChangeListeners);
				e.DispatchToAll();
			}
		}

		private void OnValueChange(float floatValue)
		{
			if (enabled && _valueChangeEnabled)
			{
				ValueChangeEvent e = new ValueChangeEvent(gameObject, floatValue);
				e.DispatchTo(onValueChangeListeners);
				e.DispatchToAll();
			}
		}

		/// <summary>
		/// Fires only from InputField.onEndEdit, with the final text.
		/// </summary>
		private void OnEndEdit(string stringValue)
		{
			if (enabled && _endEditEnabled)
			{
				EndEditEvent e = new EndEditEvent(gameObject, stringValue);
				e.DispatchTo(onEndEditListeners);
				e.DispatchToAll();
			}
		}

		/// <summary>
		/// Selection events carry no position, because BaseEventData has none.
		/// </summary>
		public void OnSelect(BaseEventData eventData)
		{
			if (enabled && _selectEnabled)
			{
				SelectEvent e = new SelectEvent(gameObject);
				e.DispatchTo(onSelectListeners);
				e.DispatchToAll();
			}
		}

		public void OnDeselect(BaseEventData eventData)
		{
			if (enabled && _deselectEnabled)
			{
				DeselectEvent e = new DeselectEvent(gameObject);
				e.DispatchTo(onDeselectListeners);
				e.DispatchToAll();
			}
		}

		/// <summary>
		/// Move events are received through IMoveHandler but not dispatched.
		/// </summary>
		public void OnMove(AxisEventData eventData)
		{
		}

		private void InitUIEvent(UIEvent e)
		{
			// Sets the event's source to this controller's GameObject.
			e.source = gameObject;
		}
	}
}
