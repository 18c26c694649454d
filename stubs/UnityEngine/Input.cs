// Stand-in for the Unity engine, which is not on these machines: input and the mouse cursor. There is
// no keyboard or mouse: the host presses and releases keys and buttons and moves the mouse through the
// stand-in's own members; a press or release is "down" or "up" for the rest of that frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		Space, Return, Escape,
		LeftShift, RightShift, LeftControl, RightControl, LeftAlt, RightAlt,
		Mouse0, Mouse1, Mouse2
	}

	public static class Input
	{
		private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();

		static Input()
		{
			Host.FrameEnded += () => { s_Down.Clear(); s_Up.Clear(); };
			Host.SceneCleared += () => { s_Held.Clear(); s_Down.Clear(); s_Up.Clear(); mousePosition = Vector3.zero; };
		}

		/// <summary>In screen pixels; the setter is the stand-in's own, for the host to move the mouse.</summary>
		public static Vector3 mousePosition { get; set; }

		/// <summary>Any key or mouse button held.</summary>
		public static bool anyKey { get { return s_Held.Count > 0; } }

		/// <summary>Any key or mouse button pressed this frame.</summary>
		public static bool anyKeyDown { get { return s_Down.Count > 0; } }

		public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

		public static bool GetMouseButton(int button) { return GetKey(MouseKey(button)); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(MouseKey(button)); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(MouseKey(button)); }

		/// <summary>The stand-in's own: the host presses a key, which is "down" until the frame ends.</summary>
		public static void PressKey(KeyCode key)
		{
			if (s_Held.Add(key)) s_Down.Add(key);
		}

		/// <summary>The stand-in's own: the host releases a key, which is "up" until the frame ends.</summary>
		public static void ReleaseKey(KeyCode key)
		{
			if (s_Held.Remove(key)) s_Up.Add(key);
		}

		/// <summary>The stand-in's own: the host presses mouse button 0, 1 or 2.</summary>
		public static void PressMouseButton(int button) { PressKey(MouseKey(button)); }

		/// <summary>The stand-in's own: the host releases mouse button 0, 1 or 2.</summary>
		public static void ReleaseMouseButton(int button) { ReleaseKey(MouseKey(button)); }

		private static KeyCode MouseKey(int button)
		{
			if (button < 0 || button > 2) throw new System.ArgumentException("Invalid mouse button index.");
			return KeyCode.Mouse0 + button;
		}
	}

	public enum CursorMode
	{
		Auto,
		ForceSoftware
	}

	public static class Cursor
	{
		static Cursor()
		{
			Host.SceneCleared += () => { visible = true; texture = null; hotspot = Vector2.zero; mode = CursorMode.Auto; };
		}

		public static bool visible { get; set; } = true;

		/// <summary>The stand-in's own record of the last SetCursor: its texture (null for the system cursor).</summary>
		public static Texture2D texture { get; private set; }

		/// <summary>The stand-in's own record of the last SetCursor: its hotspot.</summary>
		public static Vector2 hotspot { get; private set; }

		/// <summary>The stand-in's own record of the last SetCursor: its mode.</summary>
		public static CursorMode mode { get; private set; }

		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode)
		{
			Cursor.texture = texture;
			Cursor.hotspot = hotspot;
			mode = cursorMode;
		}
	}
}
