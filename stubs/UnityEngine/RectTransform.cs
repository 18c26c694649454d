// Stand-in for the Unity engine, which is not on these machines: the rect transform of UI objects
// (anchors, pivot, size and the rect computed from them and the parent's rect) and the canvas, whose
// properties are only kept.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,
		ScreenSpaceCamera = 1,
		WorldSpace = 2
	}

	/// <summary>
	/// anchoredPosition is where the pivot is, measured from the point of the anchors' rect (in the
	/// parent's rect) at the pivot; it is kept in localPosition. When a rect changes, the rect
	/// transforms below it keep their anchored positions.
	/// </summary>
	public sealed class RectTransform : Transform
	{
		private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		private Vector2 m_SizeDelta = new Vector2(100, 100);
		private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		public Vector2 anchorMin
		{
			get { return m_AnchorMin; }
			set { Vector2 p = anchoredPosition; ChangeRect(() => { m_AnchorMin = value; anchoredPosition = p; }); }
		}

		public Vector2 anchorMax
		{
			get { return m_AnchorMax; }
			set { Vector2 p = anchoredPosition; ChangeRect(() => { m_AnchorMax = value; anchoredPosition = p; }); }
		}

		public Vector2 pivot
		{
			get { return m_Pivot; }
			set { Vector2 p = anchoredPosition; ChangeRect(() => { m_Pivot = value; anchoredPosition = p; }); }
		}

		public Vector2 sizeDelta
		{
			get { return m_SizeDelta; }
			set { ChangeRect(() => m_SizeDelta = value); }
		}

		public Vector2 anchoredPosition
		{
			get { return (Vector2)localPosition - AnchorReference(); }
			set
			{
				Vector2 r = AnchorReference();
				localPosition = new Vector3(value.x + r.x, value.y + r.y, localPosition.z);
			}
		}

		public Vector3 anchoredPosition3D
		{
			get { Vector2 p = anchoredPosition; return new Vector3(p.x, p.y, localPosition.z); }
			set
			{
				Vector2 r = AnchorReference();
				localPosition = new Vector3(value.x + r.x, value.y + r.y, value.z);
			}
		}

		/// <summary>The lower left corner of the rect, from the lower left corner of the anchors' rect.</summary>
		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2Scale(m_SizeDelta, m_Pivot); }
			set
			{
				Vector2 size = offsetMax - value;
				Vector2 p = value + Vector2Scale(size, m_Pivot);
				ChangeRect(() => { m_SizeDelta = size; anchoredPosition = p; });
			}
		}

		/// <summary>The upper right corner of the rect, from the upper right corner of the anchors' rect.</summary>
		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2Scale(m_SizeDelta, Vector2.one - m_Pivot); }
			set
			{
				Vector2 size = value - offsetMin;
				Vector2 p = offsetMin + Vector2Scale(size, m_Pivot);
				ChangeRect(() => { m_SizeDelta = size; anchoredPosition = p; });
			}
		}

		/// <summary>The rect in local space, around the pivot: sizeDelta plus the part of the parent's size between the anchors.</summary>
		public Rect rect
		{
			get
			{
				Vector2 parentSize = parent is RectTransform p ? p.rect.size : Vector2.zero;
				float w = parentSize.x * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x;
				float h = parentSize.y * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y;
				return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
			}
		}

		private static Vector2 Vector2Scale(Vector2 a, Vector2 b) { return new Vector2(a.x * b.x, a.y * b.y); }

		/// <summary>The point of the anchors' rect at the pivot, in the parent's local space.</summary>
		private Vector2 AnchorReference()
		{
			if (!(parent is RectTransform p)) return Vector2.zero;
			Rect r = p.rect;
			float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
			float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
			return new Vector2(r.x + r.width * ax, r.y + r.height * ay);
		}

		/// <summary>Applies a change of this rect; the rect transforms below keep their anchored positions.</summary>
		private void ChangeRect(System.Action change)
		{
			List<KeyValuePair<RectTransform, Vector2>> kept = new List<KeyValuePair<RectTransform, Vector2>>();
			Collect(this, kept);
			change();
			foreach (KeyValuePair<RectTransform, Vector2> k in kept) k.Key.anchoredPosition = k.Value;
			hasChanged = true;
		}

		private static void Collect(RectTransform t, List<KeyValuePair<RectTransform, Vector2>> kept)
		{
			foreach (RectTransform child in t.m_Children.OfType<RectTransform>())
			{
				kept.Add(new KeyValuePair<RectTransform, Vector2>(child, child.anchoredPosition));
				Collect(child, kept);
			}
		}

		/// <summary>Instantiate copies the rect of the original (its local position is copied as for any transform).</summary>
		internal void CopyRect(RectTransform source)
		{
			m_AnchorMin = source.m_AnchorMin;
			m_AnchorMax = source.m_AnchorMax;
			m_SizeDelta = source.m_SizeDelta;
			m_Pivot = source.m_Pivot;
		}

		/// <summary>
		/// Called by the host for each new component: UI graphics, controls and canvases need a rect
		/// transform, which takes the place of the plain transform, and graphics a canvas renderer.
		/// </summary>
		internal static void Added(GameObject go, Component c)
		{
			if (c is RectTransform rt)
			{
				if (go.m_Transform is RectTransform)
				{
					go.m_Components.Remove(rt);
					rt.m_Destroyed = true;
				}
				else
				{
					TakePlace(go, rt);
				}
				return;
			}
			if (c is CanvasRenderer)
			{
				// It holds nothing: a second one (as Instantiate adds after the graphic) replaces the first.
				foreach (CanvasRenderer other in go.GetComponents<CanvasRenderer>().Where(r => r != c))
				{
					go.m_Components.Remove(other);
					other.m_Destroyed = true;
				}
				return;
			}
			if ((c is Graphic || c is Selectable || c is Canvas) && !(go.m_Transform is RectTransform))
			{
				Host.CreateComponent(go, typeof(RectTransform));
			}
			if (c is Graphic && go.GetComponent<CanvasRenderer>() == null) Host.CreateComponent(go, typeof(CanvasRenderer));
		}

		/// <summary>The rect transform replaces the object's transform, with its place among its siblings, its children and local values.</summary>
		private static void TakePlace(GameObject go, RectTransform rt)
		{
			Transform old = go.m_Transform;
			go.m_Components.Remove(rt);
			go.m_Components[go.m_Components.IndexOf(old)] = rt;
			go.m_Transform = rt;
			Transform parent = old.parent;
			if (parent != null)
			{
				int index = parent.m_Children.IndexOf(old);
				parent.m_Children.RemoveAt(index);
				rt.SetParent(parent, false);
				parent.m_Children.Remove(rt);
				parent.m_Children.Insert(index, rt);
			}
			foreach (Transform child in old.m_Children.ToList()) child.SetParent(rt, false);
			rt.localPosition = old.localPosition;
			rt.localRotation = old.localRotation;
			rt.localScale = old.localScale;
			old.m_Destroyed = true;
		}
	}

	public sealed class CanvasRenderer : Component
	{
	}

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public float scaleFactor { get; set; } = 1;
		public float referencePixelsPerUnit { get; set; } = 100;
		public float planeDistance { get; set; } = 100;
		public bool pixelPerfect { get; set; }
		public bool overridePixelPerfect { get; set; }
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public Camera worldCamera { get; set; }

		/// <summary>The stand-in has only the Default sorting layer, whose value is 0.</summary>
		public int cachedSortingLayerValue { get { return 0; } }

		/// <summary>True when no canvas is above this one.</summary>
		public bool isRootCanvas
		{
			get
			{
				for (Transform t = transform.parent; t != null; t = t.parent)
				{
					if (t.GetComponent<Canvas>() != null) return false;
				}
				return true;
			}
		}

		/// <summary>The place of this canvas among the scene's active and enabled canvases, in scene order.</summary>
		public int renderOrder
		{
			get { return FindObjectsOfType<Canvas>().Where(c => c.isActiveAndEnabled).ToList().IndexOf(this); }
		}

		/// <summary>The whole screen.</summary>
		public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
	}
}
