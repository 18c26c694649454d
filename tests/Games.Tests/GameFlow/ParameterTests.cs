/*
 * Tests of program parameters: each case builds a scene in edit mode with the Scene helpers, binds
 * parameter actions to parameters, plays, and then checks the values, visibility, id lookup and
 * change events that result. Param points block insertion at the given program before adding, so
 * each parameter made through it is attached to that program, which is how program.GetParameter
 * finds it.
 */
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class ParameterTests
	{
		private static Parameter Param(Program program, string id, DataType dataType, object value = null)
		{
			BlockInsertion.target = program;
			return Var<Parameter>(program.gameObject, id, dataType, value);
		}

		[Fact]
		public void ProgramParametersAreSetChangedAndLimitedByActions()
		{
			New();
			GameObject go = new GameObject("Ship");
			OnStart program = go.AddComponent<OnStart>();
			Parameter speed = Param(program, "Speed", DataType.Float, 1f);
			Parameter ammo = Param(program, "Ammo", DataType.Integer, 0);
			Add<SetParameterValue>(go, "_parameter", speed, "_floatValue", 4f);
			Add<MultiplyParameterValue>(go, "_parameter", speed, "_floatValue", 3f);
			Add<DivideParameterValue>(go, "_parameter", speed, "_floatValue", 2f);
			Add<DecrementParameterValue>(go, "_parameter", speed, "_floatValue", 1f);
			Add<IncrementParameterValue>(go, "_parameter", ammo, "_intValue", 25);
			Add<LimitParameter>(go, "_parameter", ammo, "_intValue", 0, "_maxIntValue", 20);

			Assert.Same(speed, program.GetParameter("Speed"));
			Play();
			// Speed goes 1, set to 4, times 3 is 12, divided by 2 is 6, minus 1 is 5; Ammo goes 0
			// plus 25 is 25, and the limit of 0 to 20 pulls it down to 20.
			Assert.Equal(5f, speed.floatValue);
			Assert.Equal(20, ammo.intValue);
		}

		[Fact]
		public void ParametersAreFoundByIdAsTheyAreMadeAndDestroyed()
		{
			New();
			OnStart program = new GameObject("Ship").AddComponent<OnStart>();
			Parameter speed = Param(program, "Speed", DataType.Float, 1f);
			Play();
			Assert.Same(speed, Parameters.GetParameterById("Speed"));
			// Ammo is made after play mode began and is still found by id without another Play,
			// and destroying Speed drops its id from the lookup.
			Parameter ammo = Param(program, "Ammo", DataType.Integer);
			Object.DestroyImmediate(speed);
			Assert.Same(ammo, Parameters.GetParameterById("Ammo"));
			Assert.Null(Parameters.GetParameterById("Speed"));
		}

		[Fact]
		public void ParametersAreHiddenShownAndRelabelled()
		{
			New();
			GameObject go = new GameObject("Ship");
			Program program = go.AddComponent<OnStart>();
			Parameter a = Param(program, "A", DataType.Integer);
			Parameter b = Param(program, "B", DataType.Integer);
			Parameter c = Param(program, "C", DataType.Integer);
			Add<HideParameter>(go, "_parameter", a);
			Add<HideParameter>(go, "_parameter", b);
			Add<ShowParameter>(go, "_parameter", b);
			Add<SetParameterProperty>(go, "_parameter", c, "_property", SetParameterProperty.Property.Label, "_stringValue", "Lives");
			Add<SetParameterProperty>(go, "_parameter", c, "_property", SetParameterProperty.Property.Visible, "_boolValue", false);

			Play();
			Assert.True(a.hidden);
			Assert.False(b.hidden);
			Assert.Equal("Lives", c.label);
			// Setting Visible to false shows up as hidden being true, the same flag that
			// HideParameter sets.
			Assert.True(c.hidden);
		}

		[Fact]
		public void ChangingAnObjectsParameterRunsItsOnParameterChangeProgramWithTheParameter()
		{
			New();
			GameObject go = new GameObject("Ship");
			Variable changes = Var(go, "Changes", DataType.Integer, 0);
			OnParameterChange onChange = go.AddComponent<OnParameterChange>();
			Add<IncrementVariableValue>(go, "_variable", changes, "_intValue", 1);
			Parameter health = Var<Parameter>(go, "Health", DataType.Integer, 10);
			// The two decrements are added after hit, so they are its actions; hit is a plain
			// program and runs only through the explicit Execute below.
			Program hit = go.AddComponent<Program>();
			Add<DecrementParameterValue>(go, "_parameter", health, "_intValue", 0);
			Add<DecrementParameterValue>(go, "_parameter", health, "_intValue", 3);

			Assert.Contains(health, go.GetComponent<Parameters>().GetParameters());
			Play();
			hit.Execute();
			Assert.Equal(7, health.intValue);
			// A decrement by 0 changes nothing, so only one change ran the program.
			Assert.Equal(1, changes.intValue);
			// The change program receives the changed parameter itself as the objectValue of its
			// own parameter named Parameter.
			Assert.Same(health, onChange.GetParameter("Parameter").objectValue);
		}

		[Fact]
		public void ParameterValueConditionComparesAParameter()
		{
			New();
			GameObject go = new GameObject("Ship");
			Program program = go.AddComponent<OnStart>();
			Parameter speed = Param(program, "Speed", DataType.Float, 2f);
			Variable fast = Var(go, "Fast", DataType.Boolean, false);
			Add<If>(go);
			// The condition takes the parameter through its _variable field; speed 2 is greater
			// than 1, so the If body sets Fast to true.
			Add<ParameterValueCondition>(go, "_variable", speed, "_floatValue", 1f, "_comparison", VariableValueCondition.Comparison.IsGreaterThan);
			Add<SetVariableValue>(go, "_variable", fast, "_boolValue", true);

			Play();
			Assert.True(fast.boolValue);
		}
	}
}
