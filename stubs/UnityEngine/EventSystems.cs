// Stand-in for the Unity engine, which is not on these machines: the event system's data and handler
// interfaces. Nothing raises pointer events by itself: the caller calls the handlers with the data it builds.
using System;
using System.Linq;

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour
	{
	}

	public class BaseEventData
	{
		/// <summary>The stand-in's own constructor (the engine's takes the event system).</summary>
		public BaseEventData() {}
	}

	public class PointerEventData : BaseEventData
	{
		/// <summary>The stand-in's own constructor (the engine's takes the event system).</summary>
		public PointerEventData() {}

		public Vector2 position { get; set; }
	}

	public class AxisEventData : BaseEventData
	{
		/// <summary>The stand-in's own constructor (the engine's takes the event system).</summary>
		public AxisEventData() {}
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}

	public interface IPointerClickHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IPointerEnterHandler
	{
		void OnPointerEnter(PointerEventData eventData);
	}

	public interface IPointerExitHandler
	{
		void OnPointerExit(PointerEventData eventData);
	}

	public interface ISelectHandler
	{
		void OnSelect(BaseEventData eventData);
	}

	public interface IDeselectHandler
	{
		void OnDeselect(BaseEventData eventData);
	}

	public interface IMoveHandler
	{
		void OnMove(AxisEventData eventData);
	}

	internal static class Handlers
	{
		/// <summary>Calls the handler on each component of the object that implements it and is active and enabled.</summary>
		internal static void Send<T>(GameObject go, Action<T> call) where T : class
		{
			if (go == null) return;
			foreach (Component c in go.m_Components.ToList())
			{
				if (c is T handler && !c.m_Destroyed && (!(c is Behaviour b) || b.isActiveAndEnabled)) call(handler);
			}
		}
	}
}
