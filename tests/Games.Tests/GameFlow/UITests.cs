/*
 * Checks the GameFlow actions that read and write UI controls. Each test calls New, builds game
 * objects with controls and variables, and attaches an OnStart trigger followed by actions set up
 * through name/value pairs. It then calls Play and checks the controls or variables. Several
 * expectations depend on the actions running in the order they are added. Progress is checked
 * through its static members after its program is run with Execute.
 */
using System;
using GameFlow;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class UITests
	{
		[Fact]
		public void AScrollbarDrivesASliderAndALabel()
		{
			New();
			Scrollbar bar = new GameObject("Bar").AddComponent<Scrollbar>();
			bar.value = 0.25f;
			Slider slider = new GameObject("Slider").AddComponent<Slider>();
			Text label = new GameObject("Label").AddComponent<Text>();
			GameObject hud = new GameObject("HUD");
			Variable level = Var(hud, "Level", DataType.Float);
			hud.AddComponent<OnStart>();
			// Reads the bar's 0.25 into Level, which the next three actions all consume.
			Add<GetScrollbarProperty>(hud, "_source", bar, "_property", GetScrollbarProperty.Property.Value, "_output", level);
			Add<SetSliderProperty>(hud, "_target", slider, "_property", SetSliderProperty.Property.MaxValue, "_maxValueValue", 8f);
			// MaxValue is set to 8 before the normalized value is written, so Level's 0.25 becomes
			// a slider value of 0.25 × 8 = 2. In the other order the normalized value would be
			// applied against the slider's earlier range and would not give 2.
			Add<SetSliderProperty>(hud, "_target", slider, "_property", SetSliderProperty.Property.NormalizedValue, "_valueVar", level);
			// The "0.00" format turns the float 0.25 into the text "0.25".
			Add<SetTextProperty>(hud, "_target", label, "_valueVar", level, "_format", "0.00");

			Play();
			Assert.Equal(0.25f, level.floatValue);
			Assert.Equal(8f, slider.maxValue);
			Assert.Equal(2f, slider.value);
			Assert.Equal("0.25", label.text);
		}

		/// <summary>
		/// Each row gives the set action, the get action, the control added to the object, the name
		/// both actions' Property enums share, the variable's data type and the value sent through.
		/// Names with an underscore, such as Colors_PressedColor, address one field inside a
		/// control's struct property. The last four rows read back with GetSelectableProperty,
		/// which tries that getter on Toggle, Slider and InputField.
		/// </summary>
		public static TheoryData<Type, Type, Type, string, DataType, object> RoundTrips = new TheoryData<Type, Type, Type, string, DataType, object>
		{
			{ typeof(SetButtonProperty), typeof(GetButtonProperty), typeof(Button), "Transition", DataType.Enum, Selectable.Transition.SpriteSwap },
			{ typeof(SetButtonProperty), typeof(GetButtonProperty), typeof(Button), "Colors_PressedColor", DataType.Color, Color.red },
			{ typeof(SetButtonProperty), typeof(GetButtonProperty), typeof(Button), "AnimationTriggers_NormalTrigger", DataType.String, "Idle" },
			{ typeof(SetCanvasProperty), typeof(GetCanvasProperty), typeof(Canvas), "SortingOrder", DataType.Integer, 5 },
			{ typeof(SetCanvasProperty), typeof(GetCanvasProperty), typeof(Canvas), "RenderMode", DataType.Enum, RenderMode.WorldSpace },
			{ typeof(SetImageProperty), typeof(GetImageProperty), typeof(Image), "FillAmount", DataType.Float, 0.25f },
			{ typeof(SetImageProperty), typeof(GetImageProperty), typeof(Image), "Type", DataType.Enum, Image.Type.Filled },
			{ typeof(SetRawImageProperty), typeof(GetRawImageProperty), typeof(RawImage), "UvRect", DataType.Rect, new Rect(0, 0, 0.5f, 0.5f) },
			{ typeof(SetRawImageProperty), typeof(GetRawImageProperty), typeof(RawImage), "Color", DataType.Color, Color.green },
			{ typeof(SetGUITextProperty), typeof(GetGUITextProperty), typeof(GUIText), "PixelOffset", DataType.Vector2, new Vector2(3, 4) },
			{ typeof(SetGUITextProperty), typeof(GetGUITextProperty), typeof(GUIText), "TabSize", DataType.Float, 2.5f },
			{ typeof(SetGUITextProperty), typeof(GetGUITextProperty), typeof(GUIText), "Anchor", DataType.Enum, TextAnchor.LowerRight },
			{ typeof(SetGUITextureProperty), typeof(GetGUITextureProperty), typeof(GUITexture), "PixelInset", DataType.Rect, new Rect(1, 2, 30, 40) },
			{ typeof(SetGUITextureProperty), typeof(GetGUITextureProperty), typeof(GUITexture), "Enabled", DataType.Boolean, false },
			{ typeof(SetToggleProperty), typeof(GetSelectableProperty), typeof(Toggle), "Interactable", DataType.Boolean, false },
			{ typeof(SetSliderProperty), typeof(GetSelectableProperty), typeof(Slider), "Navigation_Mode", DataType.Enum, Navigation.Mode.Vertical },
			{ typeof(SetInputFieldProperty), typeof(GetSelectableProperty), typeof(InputField), "AnimationTriggers_PressedTrigger", DataType.String, "Push" },
			{ typeof(SetInputFieldProperty), typeof(GetSelectableProperty), typeof(InputField), "Colors_FadeDuration", DataType.Float, 0.5f },
		};

		/// <summary>
		/// The control, then a program that sets the property from one variable and reads it into
		/// another; both actions pick the control on their object as they are added.
		/// </summary>
		[Theory]
		[MemberData(nameof(RoundTrips))]
		public void AUIPropertyIsSetAndReadBackThroughVariables(Type set, Type get, Type control, string property, DataType dataType, object value)
		{
			New();
			GameObject go = new GameObject("UI");
			go.AddComponent(control);
			// A Boolean value is not passed as the start value here; it is written just below
			// instead.
			Variable input = Var(go, "In", dataType, dataType == DataType.Boolean ? null : value);
			Variable output = Var(go, "Out", dataType);
			if (dataType == DataType.Boolean)
			{
				input.boolValue = (bool)value;
				// Out starts at the opposite of the expected value, so the assertion fails unless
				// the get action writes it.
				output.boolValue = !(bool)value;
			}
			go.AddComponent<OnStart>();
			// Both enums are parsed from the same name, so each row needs the set and get types to
			// declare a nested Property enum with that member; Enum.Parse throws otherwise.
			Set(go.AddComponent(set), "_property", Enum.Parse(set.GetNestedType("Property"), property), "_valueVar", input);
			Set(go.AddComponent(get), "_property", Enum.Parse(get.GetNestedType("Property"), property), "_output", output);

			Play();
			// The boxed value is compared with Equals, so enums and structs such as Rect and Color
			// must match exactly.
			Assert.Equal(value, output.GetValueAsObject());
		}

		[Fact]
		public void SettingOneColourOfAControlKeepsTheOthers()
		{
			New();
			GameObject go = new GameObject("Button");
			Button button = go.AddComponent<Button>();
			// ColorBlock is a struct, so this copy keeps the starting colours for comparison.
			ColorBlock before = button.colors;
			go.AddComponent<OnStart>();
			// Only the normal colour changes. The whole colours block has to be written back with
			// its other fields as they were, which the highlighted colour and multiplier checks
			// confirm.
			Add<SetButtonProperty>(go, "_property", SetButtonProperty.Property.Colors_NormalColor, "_normalColorValue", Color.blue);
			// A navigation field is changed the same way, checking a second struct property.
			Add<SetButtonProperty>(go, "_property", SetButtonProperty.Property.Navigation_Mode, "_navigationModeValue", Navigation.Mode.Explicit);

			Play();
			Assert.Equal(Color.blue, button.colors.normalColor);
			Assert.Equal(before.highlightedColor, button.colors.highlightedColor);
			Assert.Equal(before.colorMultiplier, button.colors.colorMultiplier);
			Assert.Equal(Navigation.Mode.Explicit, button.navigation.mode);
		}

		/// <summary>
		/// A number is written with the format; any other value has its {Variable} references
		/// expanded.
		/// </summary>
		[Theory]
		[InlineData(typeof(SetTextProperty), DataType.Float, 3.14159f, "0.00", "3.14")]
		[InlineData(typeof(SetTextProperty), DataType.String, "Hi {Player}", "0.00", "Hi Ann")]
		[InlineData(typeof(SetGUITextProperty), DataType.Integer, 7, "000", "007")]
		[InlineData(typeof(SetGUITextProperty), DataType.String, "Hi {Player}", null, "Hi Ann")]
		public void TextIsFormattedOrExpanded(Type action, DataType dataType, object value, string format, string expected)
		{
			New();
			GameObject go = new GameObject("Label");
			// The control matches the action: Text for SetTextProperty, GUIText for the other
			// rows.
			Component text = action == typeof(SetTextProperty) ? go.AddComponent<Text>() : go.AddComponent<GUIText>();
			// The string rows' "{Player}" reference expands to this variable's "Ann".
			Var(go, "Player", DataType.String, "Ann");
			Variable input = Var(go, "In", dataType, value);
			go.AddComponent<OnStart>();
			// The format only affects numbers: 3.14159 with "0.00" gives "3.14" and 7 with "000"
			// gives "007". The string rows give "Hi Ann" even when a format is set.
			Set(go.AddComponent(action), "_valueVar", input, "_format", format);

			Play();
			Assert.Equal(expected, text is Text t ? t.text : ((GUIText)text).text);
		}

		[Theory]
		[InlineData("#", '#')]
		[InlineData("", ' ')]
		[InlineData("*#", '*')]
		public void AnInputFieldTakesItsAsteriskAndText(string asterisk, char expected)
		{
			New();
			GameObject go = new GameObject("Password");
			InputField field = go.AddComponent<InputField>();
			go.AddComponent<OnStart>();
			// Only the first character of the asterisk text is used: "*#" gives '*', and the empty
			// text is expected to give a space.
			Add<SetInputFieldProperty>(go, "_property", SetInputFieldProperty.Property.AsteriskChar, "_asteriskCharValue", asterisk);
			Add<SetInputFieldProperty>(go, "_property", SetInputFieldProperty.Property.Text, "_textValue", "secret");

			Play();
			Assert.Equal(expected, field.asteriskChar);
			Assert.Equal("secret", field.text);
		}

		[Fact]
		public void ProgressIsSetUpUpdatedAndRestarted()
		{
			New();
			GameObject go = new GameObject("Loader");
			Variable steps = Var(go, "Steps", DataType.Integer, 4);
			Program setup = go.AddComponent<Program>();
			// Steps supplies the maximum, 4. The first UpdateProgress uses its default increment
			// and the second adds 2, reaching 3 of 4.
			Add<SetupProgress>(go, "_maxVar", steps, "_info", "Loading");
			Add<UpdateProgress>(go);
			Add<UpdateProgress>(go, "_increment", 2);

			Play();
			setup.Execute();
			Assert.Equal(4, Progress.maxValue);
			Assert.Equal(3, Progress.currentValue);
			// Delta is current over maximum: 3 / 4 = 0.75.
			Assert.Equal(0.75f, Progress.delta);
			Assert.Equal("Loading", Progress.info);

			// A second run gives 3 again rather than 6, so SetupProgress starts the count over.
			setup.Execute();
			Assert.Equal(3, Progress.currentValue);
		}
	}
}
