/*
 * Checks GameFlow actions that change values: strings, vector and colour components, maths
 * functions, random draws and interpolation over time. Each test builds a scene with New and adds
 * variables and an OnStart trigger. Actions set up through name/value pairs follow, then Play runs
 * and the results are checked. The timed interpolation tests pass a frame count to Play, then
 * advance further with Host.Frames before checking the end state. The random test keeps the
 * actions returned by Add and executes them directly many times after Play.
 */
using System.Collections.Generic;
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;
using Function = GameFlow.EvaluateMathFunction.Function;
using Unit = GameFlow.EvaluateMathFunction.AngleUnit;

namespace Games.Tests.Flow
{
	public class ValueTests
	{
		[Fact]
		public void ProgramEditsStrings()
		{
			New();
			GameObject go = new GameObject("Text");
			Variable hello = Var(go, "Hello", DataType.String, "Hello");
			Variable world = Var(go, "World", DataType.String, " world");
			Variable text = Var(go, "Text", DataType.String);
			// Reference points to Text and is marked indirect, so an action given Reference acts
			// on Text itself.
			Variable reference = Var(go, "Reference", DataType.Object, text);
			Host.SetField(reference, "_isIndirect", true);
			go.AddComponent<OnStart>();
			Add<ConcatenateStrings>(go, "_string1", hello, "_string2", world, "_output", text);
			Add<InsertInString>(go, "_insert", ",", "_index", 5, "_variable", text);
			Add<ReplaceInString>(go, "_replace", "world", "_with", "there", "_variable", text);
			Add<ReplaceInString>(go, "_with", "!", "_variable", text);
			// The inversion goes through the indirect Reference, yet the result lands in Text.
			Add<InvertString>(go, "_variable", reference);
			Add<SetSubstring>(go, "_newString", "XYZ", "_atIndex", 10, "_variable", text);
			Add<SetSubstring>(go, "_newString", "XY", "_atIndex", 12, "_variable", text);

			// Text goes to "Hello world", then "Hello, world" with the comma at index 5, then
			// "Hello, there". Inverting gives "ereht ,olleH", 12 characters long. XYZ at 10
			// becomes XY over the last two characters, and index 12, equal to the length, is
			// refused and logged.
			string log = Log(() => Play());
			// The new text overwrites from the index and is cut at the end; an index past the end is refused.
			Assert.Equal("ereht ,ollXY", text.stringValue);
			Assert.Contains("Set Substring > Invalid Index.", log);
		}

		[Fact]
		public void ProgramReadsAndSetsVectorAndColorComponents()
		{
			New();
			GameObject go = new GameObject("Values");
			Variable vector = Var(go, "Vector", DataType.Vector3, new Vector3(1, 2, 3));
			Variable y = Var(go, "Y", DataType.Float);
			Variable mapped = Var(go, "Mapped", DataType.Vector3, new Vector3(7, 8, 9));
			Variable color = Var(go, "Color", DataType.Color, new Color(0.2f, 0.4f, 0.6f, 1));
			Variable green = Var(go, "Green", DataType.Integer);
			Variable read = Var(go, "Read", DataType.Color);
			GameObject target = new GameObject("Target");
			Renderer renderer = target.AddComponent<MeshRenderer>();
			// Both renderers start on this one material.
			Material shared = new Material();
			renderer.sharedMaterial = shared;
			UnityEngine.UI.Text label = target.AddComponent<UnityEngine.UI.Text>();
			Renderer plain = new GameObject("Plain").AddComponent<MeshRenderer>();
			plain.sharedMaterial = shared;
			Variable plainColor = Var(go, "Plain Color", DataType.Color);
			go.AddComponent<OnStart>();
			// Y of (1, 2, 3) is 2.
			Add<GetVectorComponent>(go, "_vector3Var", vector, "_vector3Component", Vector3Component.Y, "_output", y);
			Add<SetVectorComponent>(go, "_variable", vector, "_component", Vector3Component.Z, "_value", 5f);
			// Output X takes the input's Z and output Z takes its X. Y is not set here and keeps
			// Mapped's 8, so (1, 2, 5) gives (5, 8, 1).
			Add<MapVector>(go, "_inputType", MapVector.InputType.Vector3, "_valueVar", vector, "_mapXToV3", MapVector.Vector3Mapping.Z, "_mapZToV3", MapVector.Vector3Mapping.X, "_output", mapped);
			// Components are integers from 0 to 255: green 0.4 × 255 = 102.
			Add<GetColorComponent>(go, "_colorVar", color, "_component", ColorComponent.G, "_output", green);
			// Alpha 51 becomes 51 / 255 = 0.2 in the colour.
			Add<SetColorComponent>(go, "_variable", color, "_component", ColorComponent.A, "_value", 51);
			// SetColor colours both the label and the renderer on Target.
			Add<SetColor>(go, "_target", target, "_colorVar", color);
			Add<GetColor>(go, "_source", target, "_output", read);
			Add<GetColor>(go, "_source", plain.gameObject, "_output", plainColor);

			Play();
			Assert.Equal(2f, y.floatValue);
			Assert.Equal(new Vector3(1, 2, 5), vector.vector3Value);
			Assert.Equal(new Vector3(5, 8, 1), mapped.vector3Value);
			Assert.Equal(102, green.intValue);
			Assert.Equal(new Color(0.2f, 0.4f, 0.6f, 0.2f), color.colorValue);
			Assert.Equal(color.colorValue, read.colorValue);
			Assert.Equal(color.colorValue, label.color);
			Assert.Equal(color.colorValue, renderer.sharedMaterial.color);
			// The shared material stays white, so setting the colour gave the renderer a material
			// of its own rather than changing the shared one.
			Assert.Equal(Color.white, shared.color);
			// Reading a colour leaves the renderer on its shared material.
			Assert.Equal(Color.white, plainColor.colorValue);
			Assert.Same(shared, plain.sharedMaterial);
		}

		/// <summary>
		/// Each row gives the function, the first and second argument, the angle unit and the
		/// result to four decimal places. Atan2 takes y then x, so (1, -1) is 135°, and Log takes
		/// the second value as its base, so 8 in base 2 is 3. Round sends 2.5 to 2 and Sign gives 1
		/// for 0. Degrees makes angles degrees: Acos 0 gives 90 and Sin 30 gives 0.5.
		/// </summary>
		[Theory]
		[InlineData(Function.Abs, -2, 0, Unit.Radians, 2)]
		[InlineData(Function.Acos, 0, 0, Unit.Degrees, 90)]
		[InlineData(Function.Asin, 1, 0, Unit.Radians, 1.5708f)]
		[InlineData(Function.Atan, 1, 0, Unit.Degrees, 45)]
		[InlineData(Function.Atan2, 1, -1, Unit.Degrees, 135)]
		[InlineData(Function.Ceil, 1.2f, 0, Unit.Radians, 2)]
		[InlineData(Function.Cos, 90, 0, Unit.Degrees, 0)]
		[InlineData(Function.Exp, 0, 0, Unit.Radians, 1)]
		[InlineData(Function.Floor, -1.2f, 0, Unit.Radians, -2)]
		[InlineData(Function.Log, 8, 2, Unit.Radians, 3)]
		[InlineData(Function.Max, 1, 2, Unit.Radians, 2)]
		[InlineData(Function.Min, 1, 2, Unit.Radians, 1)]
		[InlineData(Function.Pow, 2, 3, Unit.Radians, 8)]
		[InlineData(Function.Round, 2.5f, 0, Unit.Radians, 2)]
		[InlineData(Function.Sign, 0, 0, Unit.Radians, 1)]
		[InlineData(Function.Sign, -3, 0, Unit.Radians, -1)]
		[InlineData(Function.Sin, 30, 0, Unit.Degrees, 0.5f)]
		[InlineData(Function.Sqrt, 9, 0, Unit.Radians, 3)]
		[InlineData(Function.Tan, 45, 0, Unit.Degrees, 1)]
		public void EachMathFunction(Function function, float value1, float value2, Unit unit, float expected)
		{
			New();
			GameObject go = new GameObject("Math");
			Variable output = Var(go, "Out", DataType.Float);
			go.AddComponent<OnStart>();
			Add<EvaluateMathFunction>(go, "_function", function, "_value1", value1, "_value2", value2, "_angleUnit", unit, "_output", output);

			Play();
			// Four decimal places let results such as Cos 90° come out only near 0.
			Assert.Equal(expected, output.floatValue, 4);
		}

		/// <summary>
		/// The expected values keep two decimal digits of the fraction with its sign: 3.14159 gives
		/// 0.14, and -3.53 as an integer gives -53.
		/// </summary>
		[Theory]
		[InlineData(3.14159f, false, DataType.Float, 0.14f)]
		[InlineData(-3.53f, true, DataType.Integer, -53)]
		public void FractionalPartKeepsTheSignAndTheDecimals(float value, bool asInt, DataType dataType, float expected)
		{
			New();
			GameObject go = new GameObject("Math");
			Variable output = Var(go, "Out", dataType);
			go.AddComponent<OnStart>();
			Add<GetFractionalPart>(go, "_value", value, "_asInt", asInt, "_output", output);

			Play();
			// The integer row is also read through floatValue for the comparison.
			Assert.Equal(expected, output.floatValue, 4);
		}

		[Fact]
		public void RandomDrawsRepeatAfterTheSameSeedAndStayInTheirRanges()
		{
			New();
			GameObject go = new GameObject("Dice");
			Variable first = Var(go, "First", DataType.Float);
			Variable again = Var(go, "Again", DataType.Float);
			Variable next = Var(go, "Next", DataType.Float);
			Variable number = Var(go, "Number", DataType.Integer);
			Variable item = Var(go, "Item", DataType.String);
			Variable color = Var(go, "Color", DataType.Color);
			Variable vector = Var(go, "Vector", DataType.Vector2);
			// A string list of three items for GetRandomItemFromList to pick from.
			GameFlow.List list = Add<GameFlow.List>(go, "dataType", DataType.String);
			list.AddValue("a");
			list.AddValue("b");
			list.AddValue("c");
			go.AddComponent<OnStart>();
			Add<SetRandomSeed>(go, "_seed", 7);
			Add<GetRandomNumber>(go, "_min", 0f, "_max", 100f, "_output", first);
			// Reseeding with 7 makes the second draw repeat the first; the third continues the
			// sequence and differs.
			Add<SetRandomSeed>(go, "_seed", 7);
			Add<GetRandomNumber>(go, "_min", 0f, "_max", 100f, "_output", again);
			Add<GetRandomNumber>(go, "_min", 0f, "_max", 100f, "_output", next);
			// These actions also run once during Play; the loop below executes them again
			// directly.
			Action[] draws =
			{
				Add<GetRandomNumber>(go, "_outputType", GetRandomNumber.OutputType.Integer, "_min", 1.7f, "_max", 3.9f, "_output", number),
				Add<GetRandomItemFromList>(go, "_list", list, "_output", item),
				Add<GetRandomColor>(go, "_min", new Color(0.5f, 0, 0, 1), "_max", new Color(1, 0, 0.2f, 1), "_output", color),
				Add<GetRandomVector>(go, "_outputType", GetRandomVector.OutputType.Vector2, "_min", new Vector3(-1, 2, 0), "_max", new Vector3(1, 3, 0), "_output", vector),
			};

			Play();
			Assert.Equal(first.floatValue, again.floatValue);
			Assert.NotEqual(first.floatValue, next.floatValue);
			var numbers = new HashSet<int>();
			var items = new HashSet<string>();
			// Two hundred rounds leave little chance that one of the three numbers or items never
			// appears.
			for (int i = 0; i < 200; i++)
			{
				foreach (Action draw in draws)
				{
					draw.Execute();
				}
				numbers.Add(number.intValue);
				items.Add(item.stringValue);
				Color c = color.colorValue;
				// Each channel stays within its own bounds: red 0.5 to 1, green fixed at 0, blue 0
				// to 0.2, alpha 1.
				Assert.True(c.r >= 0.5f && c.r <= 1 && c.g == 0 && c.b >= 0 && c.b <= 0.2f && c.a == 1);
				Vector2 v = vector.vector2Value;
				// The Vector2 takes its x and y bounds from the Vector3 min and max.
				Assert.True(v.x >= -1 && v.x <= 1 && v.y >= 2 && v.y <= 3);
			}
			// Draws between 1.7 and 3.9 give exactly 1, 2 and 3, so the lower bound 1.7 still
			// yields 1.
			Assert.Equal(new HashSet<int> { 1, 2, 3 }, numbers);
			Assert.Equal(new HashSet<string> { "a", "b", "c" }, items);
		}

		/// <summary>
		/// Interpolate moves towards a target transform over its duration, eased; a quarter of the
		/// way through the time the object is at the eased part of the way.
		/// </summary>
		[Theory]
		[InlineData(EasingType.Linear, 0.25f)]
		[InlineData(EasingType.QuadraticIn, 0.0625f)]
		[InlineData(EasingType.QuadraticOut, 0.4375f)]
		[InlineData(EasingType.QuadraticInOut, 0.125f)]
		[InlineData(EasingType.CubicIn, 0.015625f)]
		[InlineData(EasingType.CubicOut, 0.578125f)]
		[InlineData(EasingType.CubicInOut, 0.0625f)]
		public void InterpolateEasesOverItsDuration(EasingType easing, float part)
		{
			New();
			GameObject go = new GameObject("Mover");
			GameObject target = new GameObject("Target");
			target.transform.position = new Vector3(8, 0, 0);
			target.transform.eulerAngles = new Vector3(0, 10, 0);
			go.transform.eulerAngles = new Vector3(0, 350, 0);
			go.AddComponent<OnStart>();
			// At a quarter of the time, t = 0.25, the rows expect: QuadraticIn 0.25² = 0.0625,
			// QuadraticOut 1 − 0.75² = 0.4375 and QuadraticInOut 2 × 0.25² = 0.125. They also
			// expect CubicIn 0.25³ = 0.015625, CubicOut 1 − 0.75³ = 0.578125 and CubicInOut 4 ×
			// 0.25³ = 0.0625.
			Add<Interpolate>(go, "_toTarget", target.transform, "_duration", 0.4f, "_easingType", easing);

			// Six frames are what the test takes to reach a quarter of the 0.4 duration.
			Play(6);
			Assert.Equal(8 * part, go.transform.position.x, 4);
			// From 350° to the target's 10° the rotation is expected to take the short way, 20°
			// across 360, so the check wraps with Mathf.Repeat.
			Assert.Equal(Mathf.Repeat(350 + 20 * part, 360), go.transform.eulerAngles.y, 3);
			// Fifteen more frames pass the end of the duration, where the position must equal the
			// target exactly.
			Host.Frames(15);
			Assert.Equal(target.transform.position, go.transform.position);
		}

		[Fact]
		public void InterpolateWithoutDurationSetsRelativeValuesAtOnce()
		{
			New();
			GameObject go = new GameObject("Mover");
			go.transform.position = new Vector3(2, 0, 0);
			go.AddComponent<OnStart>();
			// With zero duration the values are applied at once, and relative adds them to the
			// current ones. Position (2, 0, 0) + (1, 1, 0) = (3, 1, 0), and scale (1, 1, 1) + (1,
			// 0, 0) = (2, 1, 1).
			Add<Interpolate>(go, "_duration", 0f, "_relative", true, "_interpolation", Interpolation.Position | Interpolation.Scale,
				"_positionTargetType", Interpolate.TargetType.Vector3, "_toPosition", new Vector3(1, 1, 0),
				"_scaleTargetType", Interpolate.TargetType.Vector3, "_toScale", new Vector3(1, 0, 0));

			Play();
			Assert.Equal(new Vector3(3, 1, 0), go.transform.position);
			Assert.Equal(new Vector3(2, 1, 1), go.transform.localScale);
		}

		[Fact]
		public void InterpolateColorBlendsTheRendererAndTheTextOverItsDuration()
		{
			New();
			GameObject go = new GameObject("Sign");
			Renderer renderer = go.AddComponent<MeshRenderer>();
			renderer.sharedMaterial = new Material { color = Color.black };
			UnityEngine.UI.Text text = go.AddComponent<UnityEngine.UI.Text>();
			text.color = Color.white;
			go.AddComponent<OnStart>();
			// The one action blends both the renderer's material and the text towards red.
			Add<InterpolateColor>(go, "_color", Color.red, "_duration", 0.4f);

			// Eleven frames reach half the duration: the renderer's red goes from 0 to 0.5
			// starting from black, and the text's green goes from 1 to 0.5 starting from white.
			Play(11);
			Assert.Equal(0.5f, renderer.sharedMaterial.color.r, 4);
			Assert.Equal(0.5f, text.color.g, 4);
			// Ten more frames pass the end, where both colours are exactly red.
			Host.Frames(10);
			Assert.Equal(Color.red, renderer.sharedMaterial.color);
			Assert.Equal(Color.red, text.color);
		}
	}
}
