/*
 * Checks GameFlow variables and the actions that set, change and look them up. Each test builds a
 * scene with New, creates variables with Var and adds an OnStart trigger and actions configured by
 * name/value pairs. It then runs Play and checks the stored values or the captured log. Two
 * theories take their rows from data methods, one per data type and one per arithmetic action and
 * type, and apply the same setup to every row. The last tests cover lookup by id, the built-in
 * hour and mouse variables, and text parsing.
 */
using System;
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class VariableTests
	{
		[Fact]
		public void ProgramSetsAVariableAndLogsItThroughItsId()
		{
			New();
			GameObject go = new GameObject("Player");
			Variable score = Var(go, "Score", DataType.Integer, 0);
			go.AddComponent<OnStart>();
			Add<SetVariableValue>(go, "_variable", score, "_intValue", 15);
			// {Score} expands to the variable's value; {Missing} names no variable and stays in
			// the text as written.
			Add<LogMessage>(go, "_message", "{Score} points, {Missing} kept");

			string log = Log(() => Play());
			Assert.Equal(15, score.intValue);
			Assert.Contains("15 points, {Missing} kept", log);
			// The new variable is listed by the Variables component on its object.
			Assert.NotNull(go.GetComponent<Variables>().GetVariables().Find(v => v == score));
		}

		/// <summary>
		/// Each row gives the data type, the field names and values set on SetVariableValue, and
		/// the value expected afterwards. Tag and Layer are written through the string and integer
		/// fields, and Toggle through the boolean one.
		/// </summary>
		public static TheoryData<DataType, object[], object> EveryDataType()
		{
			return new TheoryData<DataType, object[], object>
			{
				{ DataType.String, new object[] { "_stringValue", "text" }, "text" },
				{ DataType.Tag, new object[] { "_stringValue", "Player" }, "Player" },
				{ DataType.Integer, new object[] { "_intValue", 42 }, 42 },
				{ DataType.Layer, new object[] { "_intValue", 8 }, 8 },
				{ DataType.Float, new object[] { "_floatValue", 2.5f }, 2.5f },
				{ DataType.Boolean, new object[] { "_boolValue", true }, true },
				{ DataType.Toggle, new object[] { "_boolValue", true }, true },
				{ DataType.Vector2, new object[] { "_vector2Value", new Vector2(1, 2) }, new Vector2(1, 2) },
				{ DataType.Vector3, new object[] { "_vector3Value", new Vector3(1, 2, 3) }, new Vector3(1, 2, 3) },
				{ DataType.Rect, new object[] { "_rectValue", new Rect(1, 2, 3, 4) }, new Rect(1, 2, 3, 4) },
				// A colour is given as channels from 0 to 255.
				{ DataType.Color, new object[] { "_r", 255, "_g", 0, "_b", 51, "_a", 255 }, new Color(1, 0, 0.2f, 1) },
				{ DataType.Enum, new object[] { "_enumIntValue", 1 }, Space.Self },
			};
		}

		[Theory]
		[MemberData(nameof(EveryDataType))]
		public void SetVariableValueWritesEveryDataType(DataType dataType, object[] fields, object expected)
		{
			New();
			GameObject go = new GameObject("Player");
			// Only the Enum variable gets a start value, Space.World. It differs from the expected
			// Space.Self, so the assertion only passes if the write happened.
			Variable v = Var(go, "V", dataType, dataType == DataType.Enum ? (object)Space.World : null);
			go.AddComponent<OnStart>();
			Set(Add<SetVariableValue>(go, "_variable", v), fields);

			Play();
			Assert.Equal(expected, v.GetValueAsObject());
		}

		[Fact]
		public void SetVariableValueWritesObjectsAndFormatsNumbersAsText()
		{
			New();
			GameObject go = new GameObject("Player");
			Variable target = Var(go, "Target", DataType.Object);
			Variable price = Var(go, "Price", DataType.Float, 3.5f);
			Variable text = Var(go, "Text", DataType.String, "");
			go.AddComponent<OnStart>();
			Add<SetVariableValue>(go, "_variable", target, "_objectValue", go);
			// A number written into a string variable uses the format: 3.5 with "0.00" gives
			// "3.50".
			Add<SetVariableValue>(go, "_variable", text, "_valueVar", price, "_format", "0.00");

			Play();
			Assert.Same(go, target.objectValue);
			Assert.Equal("3.50", text.stringValue);
		}

		/// <summary>
		/// Each row gives the action type, data type, start value, operand and expected result.
		/// Rects combine field by field on x, y, width and height, and vectors component by
		/// component. Integer division truncates, so 7 / 2 gives 3.
		/// </summary>
		public static TheoryData<Type, DataType, object, object, object> Arithmetic()
		{
			return new TheoryData<Type, DataType, object, object, object>
			{
				{ typeof(IncrementVariableValue), DataType.Integer, 5, 3, 8 },
				{ typeof(IncrementVariableValue), DataType.Float, 1.5f, 0.25f, 1.75f },
				{ typeof(IncrementVariableValue), DataType.Vector2, new Vector2(1, 2), new Vector2(3, 4), new Vector2(4, 6) },
				{ typeof(IncrementVariableValue), DataType.Vector3, new Vector3(1, 2, 3), new Vector3(1, 1, 1), new Vector3(2, 3, 4) },
				{ typeof(IncrementVariableValue), DataType.Rect, new Rect(1, 2, 3, 4), new Rect(1, 1, 1, 1), new Rect(2, 3, 4, 5) },
				{ typeof(DecrementVariableValue), DataType.Integer, 5, 3, 2 },
				{ typeof(DecrementVariableValue), DataType.Rect, new Rect(1, 2, 3, 4), new Rect(1, 1, 1, 1), new Rect(0, 1, 2, 3) },
				{ typeof(MultiplyVariableValue), DataType.Integer, 6, 7, 42 },
				{ typeof(MultiplyVariableValue), DataType.Vector3, new Vector3(1, 2, 3), new Vector3(2, 0, 1), new Vector3(2, 0, 3) },
				{ typeof(MultiplyVariableValue), DataType.Rect, new Rect(1, 2, 3, 4), new Rect(2, 2, 2, 2), new Rect(2, 4, 6, 8) },
				{ typeof(DivideVariableValue), DataType.Integer, 7, 2, 3 },
				{ typeof(DivideVariableValue), DataType.Float, 7f, 2f, 3.5f },
				{ typeof(DivideVariableValue), DataType.Vector2, new Vector2(4, 8), new Vector2(2, 4), new Vector2(2, 2) },
			};
		}

		[Theory]
		[MemberData(nameof(Arithmetic))]
		public void ArithmeticActionsChangeEachNumericDataType(Type action, DataType dataType, object start, object operand, object expected)
		{
			New();
			GameObject go = new GameObject("Player");
			Variable v = Var(go, "V", dataType, start);
			go.AddComponent<OnStart>();
			// ValueField picks the operand field that matches the data type.
			Set(go.AddComponent(action), "_variable", v, ValueField(dataType), operand);

			Play();
			Assert.Equal(expected, v.GetValueAsObject());
		}

		[Fact]
		public void MultiplyingAVectorByANumberVariableScalesEveryComponent()
		{
			New();
			GameObject go = new GameObject("Player");
			Variable v = Var(go, "V", DataType.Vector3, new Vector3(1, 2, 3));
			Variable factor = Var(go, "Factor", DataType.Float, 2f);
			go.AddComponent<OnStart>();
			// A float factor of 2 multiplies each of x, y and z.
			Add<MultiplyVariableValue>(go, "_variable", v, "_valueVar", factor);

			Play();
			Assert.Equal(new Vector3(2, 4, 6), v.vector3Value);
		}

		[Fact]
		public void RoundToggleAndLimitChangeTheirVariablesButNotReadOnlyOnes()
		{
			New();
			GameObject go = new GameObject("Player");
			Variable price = Var(go, "Price", DataType.Float, 2.346f);
			Variable flag = Var(go, "Flag", DataType.Boolean, false);
			Variable health = Var(go, "Health", DataType.Integer, 15);
			Variable fixedHealth = Var(go, "Fixed", DataType.Integer, 15);
			// Read-only, so neither the limit nor the increment below may move it from 15.
			Set(fixedHealth, "_isReadOnly", true);
			go.AddComponent<OnStart>();
			// 2.346 rounded to 2 decimals is 2.35, checked to 5 places.
			Add<RoundVariableValue>(go, "_variable", price, "_decimals", 2);
			Add<ToggleVariableValue>(go, "_variable", flag);
			// 15 limited to the range 0 to 10 becomes 10.
			Add<LimitVariableValue>(go, "_variable", health, "_intValue", 0, "_maxIntValue", 10);
			Add<LimitVariableValue>(go, "_variable", fixedHealth, "_intValue", 0, "_maxIntValue", 10);
			Add<IncrementVariableValue>(go, "_variable", fixedHealth, "_intValue", 1);

			Play();
			Assert.Equal(2.35f, price.floatValue, 5);
			Assert.True(flag.boolValue);
			Assert.Equal(10, health.intValue);
			Assert.Equal(15, fixedHealth.intValue);
		}

		[Fact]
		public void IndirectVariableFoundByIdPassesWritesToItsTarget()
		{
			New();
			GameObject holder = new GameObject("Holder");
			Variable lives = Var(holder, "Lives", DataType.Integer, 3);
			GameObject go = new GameObject("Player");
			Variable pointer = Var(go, "Pointer", DataType.Object);
			Set(pointer, "_isIndirect", true);
			go.AddComponent<OnStart>();
			// GetVariable finds Lives on another object by its id and stores it in the indirect
			// Pointer.
			Add<GetVariable>(go, "_id", "Lives", "_output", pointer);
			Add<IncrementVariableValue>(go, "_variable", pointer, "_intValue", 2);
			// Both writes reach Lives: 3 + 2 = 5, then it is set to 9.
			Add<SetVariableValue>(go, "_variable", pointer, "_intValue", 9);

			Play();
			Assert.Same(lives, pointer.objectValue);
			Assert.Equal(9, lives.intValue);
			// Variables made or destroyed after the first lookup.
			Variable coins = Var(holder, "Coins", DataType.Integer);
			UnityEngine.Object.DestroyImmediate(lives);
			// The lookup finds a variable added after the first search, and the next check shows
			// it no longer returns the destroyed one.
			Assert.Same(coins, Variables.GetVariableById("Coins"));
			Assert.Null(Variables.GetVariableById("Lives"));
		}

		[Fact]
		public void BuiltinVariablesSupplyTheHourAndTheMousePosition()
		{
			New();
			GameObject go = new GameObject("Player");
			go.AddComponent<BuiltinHour>();
			Variable mouse = go.AddComponent<BuiltinMousePosition>();
			Variable at = Var(go, "At", DataType.Vector2);
			go.AddComponent<OnStart>();
			// Copies the mouse position, (10, 20, 0) set below, into a Vector2, giving (10, 20).
			Add<SetVariableValue>(go, "_variable", at, "_valueVar", mouse);
			Add<LogMessage>(go, "_message", "hour #{Hour}");

			Input.mousePosition = new Vector3(10, 20, 0);
			string log = Log(() => Play());
			Assert.Equal(new Vector2(10, 20), at.vector2Value);
			// The message "hour #{Hour}" is expected to log the current hour as two digits, with
			// no "#" left.
			Assert.Contains("hour " + DateTime.Now.Hour.ToString("00"), log);
		}

		[Fact]
		public void ParsedTextLeavesMissingComponentsAtZero()
		{
			// "(1, 2)" has no third number, so z stays 0.
			Assert.Equal(new Vector3(1, 2, 0), ParsingUtils.ParseVector3("(1, 2)".ToParseable()));
		}
	}
}
