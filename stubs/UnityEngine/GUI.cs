// Stand-in for the Unity engine, which is not on these machines: the immediate GUI, gizmos, textures
// and sprites. Nothing is drawn: each draw call made during a Repaint event, and each gizmo, is kept
// in GUI.drawCalls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType
	{
		MouseDown = 0,
		MouseUp = 1,
		MouseMove = 2,
		MouseDrag = 3,
		KeyDown = 4,
		KeyUp = 5,
		ScrollWheel = 6,
		Repaint = 7,
		Layout = 8
	}

	public class Event
	{
		public static Event current { get; set; }
		public EventType type { get; set; }
		public EventType rawType { get { return type; } }
	}

	/// <summary>One kept draw call (the stand-in's own record): the texture, its rect, the GUI colour and rotation.</summary>
	public class DrawCall
	{
		public string source;
		public Texture texture;
		public Rect rect;
		public Color color;
		public float angle;
		/// <summary>Where the rect's center lands on the screen once the GUI rotation is applied.</summary>
		public Vector2 center;
		/// <summary>What a draw call without a texture drew (a gizmo's shape and place).</summary>
		public string detail;

		public override string ToString()
		{
			if (detail != null) return source + " " + detail + " " + color;
			return string.Format("{0} {1} {2} angle {3:F1} center {4}", source, texture != null ? texture.name : "null", rect, angle, center);
		}
	}

	public static class GUI
	{
		/// <summary>The draw calls of the Repaint events so far (the stand-in's own list).</summary>
		public static readonly List<DrawCall> drawCalls = new List<DrawCall>();

		// The GUI rotation: screen = rotation around the origin by s_Angle, then s_Offset.
		private static float s_Angle;
		private static Vector2 s_Offset;

		public static Color color { get; set; } = Color.white;

		/// <summary>Each OnGUI call starts with a white colour and no rotation.</summary>
		internal static void Reset()
		{
			color = Color.white;
			s_Angle = 0;
			s_Offset = Vector2.zero;
		}

		internal static Vector2 Apply(float angle, Vector2 offset, Vector2 p)
		{
			float r = angle * Mathf.Deg2Rad, c = (float)Math.Cos(r), s = (float)Math.Sin(r);
			return new Vector2(c * p.x - s * p.y + offset.x, s * p.x + c * p.y + offset.y);
		}

		internal static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			// The new rotation applies after the current one: p -> pivot + R(angle) (current(p) - pivot).
			Vector2 o = Apply(angle, Vector2.zero, s_Offset - pivot) + pivot;
			s_Angle += angle;
			s_Offset = o;
		}

		internal static void Record(string source, Rect rect, Texture texture)
		{
			if (Event.current == null || Event.current.type != EventType.Repaint) return;
			Vector2 center = Apply(s_Angle, s_Offset, new Vector2(rect.x + rect.width / 2, rect.y + rect.height / 2));
			drawCalls.Add(new DrawCall { source = source, texture = texture, rect = rect, color = color, angle = s_Angle, center = center });
		}

		public static void DrawTexture(Rect position, Texture image) { Record("GUI.DrawTexture", position, image); }
	}

	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUI.RotateAroundPivot(angle, pivotPoint); }
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect screenRect, Texture texture) { GUI.Record("Graphics.DrawTexture", screenRect, texture); }
	}

	/// <summary>Each gizmo is kept in GUI.drawCalls with the gizmo colour and its shape and place.</summary>
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		private static void Record(string source, string detail)
		{
			GUI.drawCalls.Add(new DrawCall { source = source, color = color, detail = detail });
		}

		public static void DrawLine(Vector3 from, Vector3 to) { Record("Gizmos.DrawLine", "from " + from + " to " + to); }
		public static void DrawWireCube(Vector3 center, Vector3 size) { Record("Gizmos.DrawWireCube", "center " + center + " size " + size); }
		public static void DrawWireSphere(Vector3 center, float radius) { Record("Gizmos.DrawWireSphere", "center " + center + " radius " + radius.ToString("F1")); }
	}

	public enum TextureFormat
	{
		RGBA32 = 4
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		private readonly Color[] m_Pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
			m_Pixels = new Color[width * height];
		}

		public Color GetPixel(int x, int y) { return m_Pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)]; }
		public void SetPixel(int x, int y, Color color) { m_Pixels[y * width + x] = color; }
		public void Apply() {}
	}

	public class Sprite : Object
	{
		/// <summary>The stand-in's own way to make a sprite, which the engine imports from an asset.</summary>
		public Sprite(Texture2D texture)
		{
			this.texture = texture;
			name = texture != null ? texture.name : "";
		}

		public Texture2D texture { get; private set; }
	}
}
