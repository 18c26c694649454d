// Stand-in for the Unity engine, which is not on these machines: the UI's graphics and controls.
// Nothing is drawn: they keep their values; sliders, scrollbars, toggles and input fields apply their
// plain rules (clamping, steps, groups, limits) and raise their events when the value changes.
using System;
using System.Linq;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
	public enum HorizontalWrapMode
	{
		Wrap = 0,
		Overflow = 1
	}

	public enum VerticalWrapMode
	{
		Truncate = 0,
		Overflow = 1
	}

	public enum TouchScreenKeyboardType
	{
		Default = 0,
		ASCIICapable = 1,
		NumbersAndPunctuation = 2,
		NumberPad = 3
	}
}

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		private static Material s_DefaultMaterial;
		private static Texture2D s_WhiteTexture;
		private Material m_Material;

		public Color color { get; set; } = Color.white;

		/// <summary>The material set, or else the default one.</summary>
		public virtual Material material
		{
			get { return m_Material != null ? m_Material : defaultMaterial; }
			set { m_Material = value; }
		}

		/// <summary>One material shared by all graphics.</summary>
		public virtual Material defaultMaterial
		{
			get
			{
				if (s_DefaultMaterial == null)
				{
					s_DefaultMaterial = (Material)Activator.CreateInstance(typeof(Material), true);
					s_DefaultMaterial.name = "Default UI Material";
				}
				return s_DefaultMaterial;
			}
		}

		/// <summary>No modifier changes the material here, so this is the material.</summary>
		public virtual Material materialForRendering { get { return material; } }

		/// <summary>A white texture, for graphics that have none of their own.</summary>
		public virtual Texture mainTexture { get { return WhiteTexture; } }

		internal static Texture2D WhiteTexture
		{
			get
			{
				if (s_WhiteTexture == null)
				{
					s_WhiteTexture = new Texture2D(4, 4, TextureFormat.RGBA32, false) { name = "White" };
					for (int y = 0; y < 4; y++)
					{
						for (int x = 0; x < 4; x++) s_WhiteTexture.SetPixel(x, y, Color.white);
					}
				}
				return s_WhiteTexture;
			}
		}

		/// <summary>The nearest enabled canvas on this object or above it.</summary>
		public Canvas canvas
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Canvas c = t.GetComponent<Canvas>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>(); } }

		/// <summary>The place of this graphic among the active graphics of its canvas, in hierarchy order; -1 when it is not drawn.</summary>
		public int depth
		{
			get
			{
				Canvas c = canvas;
				if (c == null || !isActiveAndEnabled) return -1;
				int i = 0;
				foreach (GameObject go in Host.Hierarchy(c.gameObject))
				{
					foreach (Graphic g in go.GetComponents<Graphic>())
					{
						if (g == this) return i;
						if (g.isActiveAndEnabled && g.canvas == c) i++;
					}
				}
				return -1;
			}
		}

		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public abstract class MaskableGraphic : Graphic
	{
		public bool maskable { get; set; } = true;
	}

	public class Image : MaskableGraphic
	{
		public enum Type
		{
			Simple = 0,
			Sliced = 1,
			Tiled = 2,
			Filled = 3
		}

		public enum FillMethod
		{
			Horizontal = 0,
			Vertical = 1,
			Radial90 = 2,
			Radial180 = 3,
			Radial360 = 4
		}

		// The stand-in's sprites don't carry their import setting: the engine's default.
		private const float SpritePixelsPerUnit = 100;

		private Sprite m_OverrideSprite;
		private float m_FillAmount = 1;

		public Sprite sprite { get; set; }

		/// <summary>The sprite shown: the override when one is set, else the sprite.</summary>
		public Sprite overrideSprite
		{
			get { return m_OverrideSprite != null ? m_OverrideSprite : sprite; }
			set { m_OverrideSprite = value; }
		}

		public Type type { get; set; }
		public FillMethod fillMethod { get; set; } = FillMethod.Radial360;

		public float fillAmount
		{
			get { return m_FillAmount; }
			set { m_FillAmount = Mathf.Clamp01(value); }
		}

		public bool fillCenter { get; set; } = true;
		public bool fillClockwise { get; set; } = true;
		public int fillOrigin { get; set; }
		public bool preserveAspect { get; set; }
		public float eventAlphaThreshold { get; set; }

		public override Texture mainTexture
		{
			get { Sprite s = overrideSprite; return s != null && s.texture != null ? s.texture : WhiteTexture; }
		}

		/// <summary>The stand-in's sprites have no border.</summary>
		public bool hasBorder { get { return false; } }

		/// <summary>Sprite pixels per UI unit: the sprite's pixels per unit over the canvas's reference.</summary>
		public float pixelsPerUnit
		{
			get
			{
				Canvas c = canvas;
				return SpritePixelsPerUnit / (c != null ? c.referencePixelsPerUnit : 100);
			}
		}

		public float minWidth { get { return 0; } }
		public float minHeight { get { return 0; } }

		/// <summary>The sprite's size in UI units, 0 without a sprite.</summary>
		public float preferredWidth
		{
			get { Sprite s = overrideSprite; return s != null && s.texture != null ? s.texture.width / pixelsPerUnit : 0; }
		}

		public float preferredHeight
		{
			get { Sprite s = overrideSprite; return s != null && s.texture != null ? s.texture.height / pixelsPerUnit : 0; }
		}

		public float flexibleWidth { get { return -1; } }
		public float flexibleHeight { get { return -1; } }
		public int layoutPriority { get { return 0; } }
	}

	public class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
		public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1);

		public override Texture mainTexture { get { return texture != null ? texture : WhiteTexture; } }
	}

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public Font font { get; set; }
		public int fontSize { get; set; } = 14;
		public FontStyle fontStyle { get; set; }
		public TextAnchor alignment { get; set; }
		public float lineSpacing { get; set; } = 1;
		public bool supportRichText { get; set; } = true;
		public bool resizeTextForBestFit { get; set; }
		public int resizeTextMinSize { get; set; } = 10;
		public int resizeTextMaxSize { get; set; } = 40;
		public HorizontalWrapMode horizontalOverflow { get; set; }
		public VerticalWrapMode verticalOverflow { get; set; }
	}

	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public Color pressedColor { get; set; }
		public Color disabledColor { get; set; }
		public float colorMultiplier { get; set; }
		public float fadeDuration { get; set; }
	}

	public struct SpriteState
	{
		public Sprite highlightedSprite { get; set; }
		public Sprite pressedSprite { get; set; }
		public Sprite disabledSprite { get; set; }
	}

	public struct Navigation
	{
		public enum Mode
		{
			None = 0,
			Horizontal = 1,
			Vertical = 2,
			Automatic = 3,
			Explicit = 4
		}

		public Mode mode { get; set; }
		public Selectable selectOnUp { get; set; }
		public Selectable selectOnDown { get; set; }
		public Selectable selectOnLeft { get; set; }
		public Selectable selectOnRight { get; set; }
	}

	[Serializable]
	public class AnimationTriggers
	{
		public string normalTrigger { get; set; } = "Normal";
		public string highlightedTrigger { get; set; } = "Highlighted";
		public string pressedTrigger { get; set; } = "Pressed";
		public string disabledTrigger { get; set; } = "Disabled";
	}

	public class Selectable : UIBehaviour
	{
		public enum Transition
		{
			None = 0,
			ColorTint = 1,
			SpriteSwap = 2,
			Animation = 3
		}

		// The selected object, as the event system keeps it.
		private static GameObject s_Selected;

		static Selectable()
		{
			Host.SceneCleared += () => s_Selected = null;
		}

		public bool interactable { get; set; } = true;
		public Transition transition { get; set; } = Transition.ColorTint;

		public ColorBlock colors { get; set; } = new ColorBlock
		{
			normalColor = Color.white,
			highlightedColor = new Color(245 / 255f, 245 / 255f, 245 / 255f, 1),
			pressedColor = new Color(200 / 255f, 200 / 255f, 200 / 255f, 1),
			disabledColor = new Color(200 / 255f, 200 / 255f, 200 / 255f, 128 / 255f),
			colorMultiplier = 1,
			fadeDuration = 0.1f
		};

		public SpriteState spriteState { get; set; }
		public AnimationTriggers animationTriggers { get; set; } = new AnimationTriggers();
		public Navigation navigation { get; set; } = new Navigation { mode = Navigation.Mode.Automatic };
		public Graphic targetGraphic { get; set; }

		/// <summary>The target graphic when it is an Image.</summary>
		public Image image
		{
			get { return targetGraphic as Image; }
			set { targetGraphic = value; }
		}

		public Animator animator { get { return GetComponent<Animator>(); } }

		/// <summary>Makes this object the selected one: the one selected before gets OnDeselect, this one OnSelect.</summary>
		public virtual void Select()
		{
			if (s_Selected == gameObject) return;
			GameObject previous = s_Selected;
			s_Selected = gameObject;
			BaseEventData data = new BaseEventData();
			Handlers.Send<IDeselectHandler>(previous, h => h.OnDeselect(data));
			Handlers.Send<ISelectHandler>(gameObject, h => h.OnSelect(data));
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		private readonly UnityEvent m_OnClick = new UnityEvent();

		public UnityEvent onClick { get { return m_OnClick; } }

		/// <summary>A click on an active, interactable button invokes onClick.</summary>
		public void OnPointerClick(PointerEventData eventData)
		{
			if (isActiveAndEnabled && interactable) m_OnClick.Invoke();
		}
	}

	public class ToggleGroup : UIBehaviour
	{
		/// <summary>Turns off the group's other active toggles.</summary>
		internal void TurnOffOthers(Toggle on)
		{
			foreach (Toggle t in FindObjectsOfType<Toggle>())
			{
				if (t != on && t.group == this && t.isOn) t.isOn = false;
			}
		}
	}

	public class Toggle : Selectable
	{
		private readonly UnityEvent<bool> m_OnValueChanged = new UnityEvent<bool>();
		private bool m_IsOn = true;
		private ToggleGroup m_Group;

		public UnityEvent<bool> onValueChanged { get { return m_OnValueChanged; } }

		/// <summary>Joining a group while on turns the group's other toggles off.</summary>
		public ToggleGroup group
		{
			get { return m_Group; }
			set
			{
				m_Group = value;
				if (m_IsOn && value != null) value.TurnOffOthers(this);
			}
		}

		/// <summary>A change raises onValueChanged; turning on turns the group's other toggles off.</summary>
		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value) return;
				m_IsOn = value;
				if (value && m_Group != null) m_Group.TurnOffOthers(this);
				m_OnValueChanged.Invoke(value);
			}
		}
	}

	public class Slider : Selectable
	{
		public enum Direction
		{
			LeftToRight = 0,
			RightToLeft = 1,
			BottomToTop = 2,
			TopToBottom = 3
		}

		private readonly UnityEvent<float> m_OnValueChanged = new UnityEvent<float>();
		private float m_MinValue;
		private float m_MaxValue = 1;
		private bool m_WholeNumbers;
		private float m_Value;

		public UnityEvent<float> onValueChanged { get { return m_OnValueChanged; } }
		public Direction direction { get; set; }
		public RectTransform fillRect { get; set; }
		public RectTransform handleRect { get; set; }

		public float minValue
		{
			get { return m_MinValue; }
			set { m_MinValue = value; Set(m_Value); }
		}

		public float maxValue
		{
			get { return m_MaxValue; }
			set { m_MaxValue = value; Set(m_Value); }
		}

		public bool wholeNumbers
		{
			get { return m_WholeNumbers; }
			set { m_WholeNumbers = value; Set(m_Value); }
		}

		/// <summary>Clamped to minValue..maxValue and rounded with wholeNumbers; a change raises onValueChanged.</summary>
		public float value
		{
			get { return m_Value; }
			set { Set(value); }
		}

		/// <summary>The value as a fraction of the way from minValue to maxValue.</summary>
		public float normalizedValue
		{
			get { return Mathf.Approximately(m_MinValue, m_MaxValue) ? 0 : (m_Value - m_MinValue) / (m_MaxValue - m_MinValue); }
			set { Set(Mathf.Lerp(m_MinValue, m_MaxValue, value)); }
		}

		private void Set(float input)
		{
			float v = Mathf.Clamp(input, Mathf.Min(m_MinValue, m_MaxValue), Mathf.Max(m_MinValue, m_MaxValue));
			if (m_WholeNumbers) v = Mathf.Round(v);
			if (v == m_Value) return;
			m_Value = v;
			m_OnValueChanged.Invoke(v);
		}
	}

	public class Scrollbar : Selectable
	{
		public enum Direction
		{
			LeftToRight = 0,
			RightToLeft = 1,
			BottomToTop = 2,
			TopToBottom = 3
		}

		private readonly UnityEvent<float> m_OnValueChanged = new UnityEvent<float>();
		private float m_Value;
		private float m_Size = 0.2f;
		private int m_NumberOfSteps;

		public UnityEvent<float> onValueChanged { get { return m_OnValueChanged; } }
		public Direction direction { get; set; }
		public RectTransform handleRect { get; set; }

		/// <summary>From 0 to 1, on one of the steps when there are two or more; a change raises onValueChanged.</summary>
		public float value
		{
			get { return m_Value; }
			set { Set(value); }
		}

		/// <summary>The handle's size as a fraction of the bar, from 0 to 1.</summary>
		public float size
		{
			get { return m_Size; }
			set { m_Size = Mathf.Clamp01(value); }
		}

		/// <summary>0 for continuous values; two or more snap the value onto that many steps.</summary>
		public int numberOfSteps
		{
			get { return m_NumberOfSteps; }
			set { m_NumberOfSteps = value; Set(m_Value); }
		}

		private void Set(float input)
		{
			float v = Mathf.Clamp01(input);
			if (m_NumberOfSteps > 1) v = Mathf.Round(v * (m_NumberOfSteps - 1)) / (m_NumberOfSteps - 1);
			if (v == m_Value) return;
			m_Value = v;
			m_OnValueChanged.Invoke(v);
		}
	}

	/// <summary>
	/// Text set by code goes through the field's rules: no line breaks on a single line, the character
	/// validation, then the character limit. A change raises onValueChange and shows in textComponent.
	/// Typing isn't simulated: the caller raises onEndEdit itself.
	/// </summary>
	public class InputField : Selectable
	{
		public enum ContentType
		{
			Standard = 0,
			IntegerNumber = 1,
			DecimalNumber = 2,
			Alphanumeric = 3,
			Password = 4,
			Custom = 5
		}

		public enum InputType
		{
			Standard = 0,
			AutoCorrect = 1,
			Password = 2
		}

		public enum LineType
		{
			SingleLine = 0,
			MultiLineSubmit = 1,
			MultiLineNewline = 2
		}

		public enum CharacterValidation
		{
			None = 0,
			Integer = 1,
			Decimal = 2,
			Alphanumeric = 3
		}

		private readonly UnityEvent<string> m_OnValueChange = new UnityEvent<string>();
		private readonly UnityEvent<string> m_OnEndEdit = new UnityEvent<string>();
		private string m_Text = "";
		private int m_CharacterLimit;
		private ContentType m_ContentType;
		private InputType m_InputType;
		private LineType m_LineType;
		private CharacterValidation m_CharacterValidation;
		private TouchScreenKeyboardType m_KeyboardType;
		private int m_SelectionAnchor;
		private int m_SelectionFocus;
		private Text m_TextComponent;
		private Graphic m_Placeholder;

		public UnityEvent<string> onValueChange { get { return m_OnValueChange; } }
		public UnityEvent<string> onEndEdit { get { return m_OnEndEdit; } }

		public string text
		{
			get { return m_Text; }
			set
			{
				string v = Validate(value ?? "");
				if (v == m_Text) return;
				m_Text = v;
				m_SelectionAnchor = Mathf.Clamp(m_SelectionAnchor, 0, v.Length);
				m_SelectionFocus = Mathf.Clamp(m_SelectionFocus, 0, v.Length);
				UpdateDisplay();
				m_OnValueChange.Invoke(v);
			}
		}

		/// <summary>0 for no limit; a lower limit cuts the text.</summary>
		public int characterLimit
		{
			get { return m_CharacterLimit; }
			set { m_CharacterLimit = Math.Max(0, value); text = m_Text; }
		}

		/// <summary>A content type other than Custom sets the line type, input type, keyboard and validation that go with it.</summary>
		public ContentType contentType
		{
			get { return m_ContentType; }
			set
			{
				m_ContentType = value;
				switch (value)
				{
					case ContentType.Standard:
						Preset(m_LineType, InputType.Standard, TouchScreenKeyboardType.Default, CharacterValidation.None);
						break;
					case ContentType.IntegerNumber:
						Preset(LineType.SingleLine, InputType.Standard, TouchScreenKeyboardType.NumberPad, CharacterValidation.Integer);
						break;
					case ContentType.DecimalNumber:
						Preset(LineType.SingleLine, InputType.Standard, TouchScreenKeyboardType.NumbersAndPunctuation, CharacterValidation.Decimal);
						break;
					case ContentType.Alphanumeric:
						Preset(LineType.SingleLine, InputType.Standard, TouchScreenKeyboardType.ASCIICapable, CharacterValidation.Alphanumeric);
						break;
					case ContentType.Password:
						Preset(LineType.SingleLine, InputType.Password, TouchScreenKeyboardType.Default, CharacterValidation.None);
						break;
				}
			}
		}

		/// <summary>Setting this, the input type, the keyboard or the validation apart from the content type makes it Custom.</summary>
		public LineType lineType
		{
			get { return m_LineType; }
			set
			{
				if (value != m_LineType && m_ContentType != ContentType.Standard) m_ContentType = ContentType.Custom;
				m_LineType = value;
			}
		}

		public InputType inputType
		{
			get { return m_InputType; }
			set
			{
				if (value != m_InputType) m_ContentType = ContentType.Custom;
				m_InputType = value;
				UpdateDisplay();
			}
		}

		public TouchScreenKeyboardType keyboardType
		{
			get { return m_KeyboardType; }
			set
			{
				if (value != m_KeyboardType) m_ContentType = ContentType.Custom;
				m_KeyboardType = value;
			}
		}

		public CharacterValidation characterValidation
		{
			get { return m_CharacterValidation; }
			set
			{
				if (value != m_CharacterValidation) m_ContentType = ContentType.Custom;
				m_CharacterValidation = value;
			}
		}

		public char asteriskChar { get; set; } = '*';
		public float caretBlinkRate { get; set; } = 0.85f;
		public Color selectionColor { get; set; } = new Color(168 / 255f, 206 / 255f, 1, 192 / 255f);
		public bool shouldHideMobileInput { get; set; }

		/// <summary>Where the caret is: setting it puts both ends of the selection there.</summary>
		public int caretPosition
		{
			get { return m_SelectionFocus; }
			set { m_SelectionAnchor = m_SelectionFocus = Mathf.Clamp(value, 0, m_Text.Length); }
		}

		public int selectionAnchorPosition
		{
			get { return m_SelectionAnchor; }
			set { m_SelectionAnchor = Mathf.Clamp(value, 0, m_Text.Length); }
		}

		public int selectionFocusPosition
		{
			get { return m_SelectionFocus; }
			set { m_SelectionFocus = Mathf.Clamp(value, 0, m_Text.Length); }
		}

		/// <summary>The Text that shows the field's text (asterisks for a password).</summary>
		public Text textComponent
		{
			get { return m_TextComponent; }
			set { m_TextComponent = value; UpdateDisplay(); }
		}

		/// <summary>Shown (enabled) only while the text is empty.</summary>
		public Graphic placeholder
		{
			get { return m_Placeholder; }
			set { m_Placeholder = value; UpdateDisplay(); }
		}

		private void Preset(LineType line, InputType input, TouchScreenKeyboardType keyboard, CharacterValidation validation)
		{
			m_LineType = line;
			m_InputType = input;
			m_KeyboardType = keyboard;
			m_CharacterValidation = validation;
			UpdateDisplay();
		}

		private string Validate(string input)
		{
			StringBuilder result = new StringBuilder();
			foreach (char c in input)
			{
				if (m_LineType == LineType.SingleLine && (c == '\n' || c == '\r')) continue;
				if (!Accepts(result, c)) continue;
				if (m_CharacterLimit > 0 && result.Length >= m_CharacterLimit) break;
				result.Append(c);
			}
			return result.ToString();
		}

		private bool Accepts(StringBuilder before, char c)
		{
			switch (m_CharacterValidation)
			{
				case CharacterValidation.Integer:
					return char.IsDigit(c) || (c == '-' && before.Length == 0);
				case CharacterValidation.Decimal:
					return char.IsDigit(c) || (c == '-' && before.Length == 0) || (c == '.' && !before.ToString().Contains('.'));
				case CharacterValidation.Alphanumeric:
					return char.IsLetterOrDigit(c);
				default:
					return true;
			}
		}

		private void UpdateDisplay()
		{
			if (m_TextComponent != null)
			{
				m_TextComponent.text = m_InputType == InputType.Password ? new string(asteriskChar, m_Text.Length) : m_Text;
			}
			if (m_Placeholder != null) m_Placeholder.enabled = m_Text.Length == 0;
		}
	}
}
