// Stand-in for the Unity engine, which is not on these machines: the legacy GUI elements (GUIText,
// GUITexture), the fonts and text anchors that UnityEngine.UI.Text shares with them, and the legacy
// NetworkView. Nothing is drawn: the elements keep the values the code sets.
namespace UnityEngine
{
	public enum FontStyle
	{
		Normal = 0,
		Bold = 1,
		Italic = 2,
		BoldAndItalic = 3
	}

	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8
	}

	public enum TextAlignment
	{
		Left = 0,
		Center = 1,
		Right = 2
	}

	public class Font : Object
	{
	}

	public class RectOffset
	{
		public int left;
		public int right;
		public int top;
		public int bottom;

		public RectOffset() {}

		public RectOffset(int left, int right, int top, int bottom)
		{
			this.left = left;
			this.right = right;
			this.top = top;
			this.bottom = bottom;
		}
	}

	public class GUIElement : Behaviour
	{
		/// <summary>Where the element's transform sits on the screen: its viewport x and y times the screen size.</summary>
		internal Vector2 ScreenPosition()
		{
			Vector3 p = transform.position;
			return new Vector2(p.x * Screen.width, p.y * Screen.height);
		}

		/// <summary>The element's rect in screen pixels; the base element covers no area.</summary>
		public virtual Rect GetScreenRect()
		{
			Vector2 p = ScreenPosition();
			return new Rect(p.x, p.y, 0, 0);
		}
	}

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public Font font { get; set; }
		public int fontSize { get; set; }
		public FontStyle fontStyle { get; set; }
		public TextAlignment alignment { get; set; }
		public TextAnchor anchor { get; set; }
		public float lineSpacing { get; set; } = 1;
		public bool richText { get; set; } = true;
		public float tabSize { get; set; } = 4;
		public Vector2 pixelOffset { get; set; }
		public Material material { get; set; }

		/// <summary>The text is not laid out: an empty rect at the transform's place, moved by pixelOffset.</summary>
		public override Rect GetScreenRect()
		{
			Vector2 p = ScreenPosition() + pixelOffset;
			return new Rect(p.x, p.y, 0, 0);
		}
	}

	public class GUITexture : GUIElement
	{
		/// <summary>Mid grey is the neutral tint of a GUI texture.</summary>
		public Color color { get; set; } = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
		public RectOffset border { get; set; } = new RectOffset();

		/// <summary>The pixel inset placed at the transform's place on the screen.</summary>
		public override Rect GetScreenRect()
		{
			Vector2 p = ScreenPosition();
			Rect inset = pixelInset;
			return new Rect(p.x + inset.x, p.y + inset.y, inset.width, inset.height);
		}
	}

	public class NetworkView : Behaviour
	{
	}
}
