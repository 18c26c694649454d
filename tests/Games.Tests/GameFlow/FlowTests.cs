/*
 * Tests the GameFlow runtime by building programs in code and running them. Each test resets the
 * scene with New, puts variables and an OnStart program on a GameObject, and adds actions and
 * conditions with Add. It then plays the scene and checks the variable values the flow leaves
 * behind. Added blocks nest inside the most recent block until BlockInsertion.target is set, so
 * setting it back to the program returns to the top level. The section index picks a branch such
 * as an If's else.
 */
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class FlowTests
	{
		/// <summary>
		/// Adds a condition that compares an integer variable with a value. Its connective decides
		/// how the next condition joins it.
		/// </summary>
		private static Condition IsEqual(GameObject go, Variable v, int value, Connective connective = Connective.And)
		{
			return Add<VariableValueCondition>(go, "_variable", v, "_intValue", value, "_connective", connective);
		}

		/// <summary>
		/// Adds an action that adds a fixed amount to an integer variable. Callers use it as a loop
		/// body or a counter.
		/// </summary>
		private static Action Increment(GameObject go, Variable v, int by = 1)
		{
			return Add<IncrementVariableValue>(go, "_variable", v, "_intValue", by);
		}

		/// <summary>
		/// With A = 1, the first group (A == 1 Or B == 2) is always true, so B == 3 decides. B = 5
		/// gives false and runs the else section; B = 3 gives true and runs the then section.
		/// </summary>
		[Theory]
		[InlineData(5, "else")]
		[InlineData(3, "then")]
		public void IfJoinsItsConditionsLeftToRightAndRunsTheMatchingSection(int b, string expected)
		{
			New();
			GameObject go = new GameObject("Logic");
			Variable a = Var(go, "A", DataType.Integer, 1);
			Variable vb = Var(go, "B", DataType.Integer, b);
			Variable result = Var(go, "Result", DataType.String, "");
			go.AddComponent<OnStart>();
			If test = Add<If>(go);
			// A == 1 Or B == 2 And B == 3 reads (A == 1 Or B == 2) And B == 3.
			IsEqual(go, a, 1, Connective.Or);
			IsEqual(go, vb, 2, Connective.And);
			IsEqual(go, vb, 3);
			Add<SetVariableValue>(go, "_variable", result, "_stringValue", "then");
			// Section 1 of the If is its else branch, so the next action goes there rather than
			// after the then action.
			BlockInsertion.target = test;
			BlockInsertion.sectionIndex = 1;
			Add<SetVariableValue>(go, "_variable", result, "_stringValue", "else");

			// All three conditions must have landed on the If rather than on the program or on the
			// action.
			Assert.Equal(3, test.GetConditions().Count);
			Play();
			Assert.Equal(expected, result.stringValue);
		}

		[Fact]
		public void EachLoopEndsOnItsOwnRule()
		{
			New();
			GameObject go = new GameObject("Loops");
			Variable i = Var(go, "I", DataType.Integer, 0);
			Variable repeats = Var(go, "Repeats", DataType.Integer, 0);
			Variable untilCount = Var(go, "UntilCount", DataType.Integer, 5);
			Variable counter = Var(go, "Counter", DataType.Integer, 0);
			Variable sum = Var(go, "Sum", DataType.Integer, 0);
			Variable odd = Var(go, "Odd", DataType.Integer, 0);
			Variable oddSum = Var(go, "OddSum", DataType.Integer, 0);
			Variable item = Var(go, "Item", DataType.Integer, 0);
			Variable total = Var(go, "Total", DataType.Integer, 0);
			List list = Add<List>(go, "_dataType", DataType.Integer);
			list.AddValue(2);
			list.AddValue(4);
			list.AddValue(6);
			OnStart program = go.AddComponent<OnStart>();

			// While I != 3: I + 1.
			Add<While>(go);
			Add<VariableValueCondition>(go, "_variable", i, "_intValue", 3, "_comparison", VariableValueCondition.Comparison.IsNotEqualTo);
			Increment(go, i);
			// Repeat 3 times.
			BlockInsertion.target = program;
			// Setting the target back to the program makes each loop a sibling of the one before,
			// not nested in it.
			Add<Repeat>(go, "_times", 3);
			Increment(go, repeats);
			// Repeat until UntilCount == 7: the body runs before the test, so it runs at least once.
			BlockInsertion.target = program;
			// Starting at 5, the body makes it 6 and the test fails, then 7 and the test passes,
			// so it ends at 7, not 5.
			Add<RepeatUntil>(go);
			IsEqual(go, untilCount, 7);
			Increment(go, untilCount);
			// For Counter from 1 to 5: Sum + Counter; the test sees the value before the step, so 5 runs too.
			BlockInsertion.target = program;
			Add<For>(go, "_variable", counter, "_startValueInt", 1, "_endValueInt", 5);
			Add<IncrementVariableValue>(go, "_variable", sum, "_valueVar", counter);
			// For Odd from 1 to 10 step 2: OddSum + Odd; the step skips over 10 and the loop still ends.
			BlockInsertion.target = program;
			// No start value is set, yet the asserted sum implies the counter starts at 1. It
			// takes 1, 3, 5, 7 and 9; the next value, 11, is past 10, so the loop stops without
			// ever equalling 10.
			Add<For>(go, "_variable", odd, "_endValueInt", 10, "_incrementInt", 2);
			Add<IncrementVariableValue>(go, "_variable", oddSum, "_valueVar", odd);
			// For each item of the list: Total + Item.
			BlockInsertion.target = program;
			Add<ForEach>(go, "_list", list, "_output", item);
			Add<IncrementVariableValue>(go, "_variable", total, "_valueVar", item);

			// A loop runs one pass a frame.
			Play(30);
			Assert.Equal(3, i.intValue);
			Assert.Equal(3, repeats.intValue);
			Assert.Equal(7, untilCount.intValue);
			Assert.Equal(1 + 2 + 3 + 4 + 5, sum.intValue);
			Assert.Equal(1 + 3 + 5 + 7 + 9, oddSum.intValue);
			Assert.Equal(12, total.intValue);
			Assert.True(program.finished);
		}

		[Fact]
		public void BreakInsideNestedIfEndsTheEnclosingLoop()
		{
			New();
			GameObject go = new GameObject("Loop");
			Variable i = Var(go, "I", DataType.Integer, 0);
			Variable after = Var(go, "After", DataType.Integer, 0);
			OnStart program = go.AddComponent<OnStart>();
			Loop loop = Add<Loop>(go);
			Increment(go, i);
			Add<If>(go);
			IsEqual(go, i, 3);
			Add<Break>(go);
			BlockInsertion.target = program;
			Increment(go, after);

			Play(10);
			Assert.Equal(3, i.intValue);
			Assert.True(loop.Finished());
			Assert.Equal(1, after.intValue);
		}

		[Fact]
		public void DuringRepeatsItsActionsAcrossFramesAndGroupWaitsForAllItsActions()
		{
			New();
			GameObject go = new GameObject("Timing");
			Variable ticks = Var(go, "Ticks", DataType.Integer, 0);
			Variable done = Var(go, "Done", DataType.Integer, 0);
			OnStart program = go.AddComponent<OnStart>();
			Add<Group>(go);
			Add<During>(go, "_duration", 0.1f);
			Increment(go, ticks);
			// The first action of the program is the Group, so this increment joins the During
			// inside it. The next increment, by 10, sits after the Group.
			BlockInsertion.target = program.GetActions()[0];
			Increment(go, done);
			BlockInsertion.target = program;
			Increment(go, done, 10);

			// After one play, only the Group's instant increment has run. The +10 must wait until
			// the During ends.
			Play();
			// The group's instant action has run; the program waits for the During in it.
			Assert.Equal(1, done.intValue);
			int first = ticks.intValue;
			// Ticks must keep rising over later frames, which shows the During runs its action
			// each frame while its duration lasts.
			Host.Frames(3);
			Assert.True(ticks.intValue > first);
			Assert.False(program.finished);
			Host.Frames(10);
			Assert.True(program.finished);
			Assert.Equal(11, done.intValue);
		}

		/// <summary>
		/// Count goes 1, the disabled +10 is skipped, and the If sees 1 and passes. The disabled
		/// +100 is skipped and +1000 runs, giving 1001; if the disabled actions ran, the If would
		/// fail.
		/// </summary>
		[Fact]
		public void ActionsSwitchedOffAreSkipped()
		{
			New();
			GameObject go = new GameObject("Player");
			Variable count = Var(go, "Count", DataType.Integer, 0);
			go.AddComponent<OnStart>();
			Increment(go, count, 1);
			Increment(go, count, 10).enabledInEditor = false;
			Add<If>(go);
			IsEqual(go, count, 1);
			Increment(go, count, 100).enabledInEditor = false;
			Increment(go, count, 1000);

			Play();
			Assert.Equal(1001, count.intValue);
		}

		/// <summary>
		/// A is 2, so A == 2 And A == 3 is false, while A == 2 Or A == 3 is true. The Comment
		/// action must not keep the program from finishing.
		/// </summary>
		[Fact]
		public void EvaluateWritesTheResultOfItsConditions()
		{
			New();
			GameObject go = new GameObject("Player");
			Variable a = Var(go, "A", DataType.Integer, 2);
			Variable isTwo = Var(go, "IsTwo", DataType.Boolean, false);
			Variable isTwoOrThree = Var(go, "IsTwoOrThree", DataType.Boolean, false);
			Program program = go.AddComponent<OnStart>();
			Add<Evaluate>(go, "_output", isTwo);
			IsEqual(go, a, 2, Connective.And);
			IsEqual(go, a, 3);
			BlockInsertion.target = program;
			Add<EvaluateConditions>(go, "_output", isTwoOrThree);
			IsEqual(go, a, 2, Connective.Or);
			IsEqual(go, a, 3);
			BlockInsertion.target = program;
			Add<Comment>(go, "_text", "does nothing");

			Play();
			Assert.False(isTwo.boolValue);
			Assert.True(isTwoOrThree.boolValue);
			Assert.True(program.finished);
		}

		[Fact]
		public void SleepAndWakeUpActOnARigidbodyAndOnEveryOneInAList()
		{
			New();
			GameObject go = new GameObject("Bodies");
			Rigidbody one = new GameObject("One").AddComponent<Rigidbody>();
			Rigidbody two = new GameObject("Two").AddComponent<Rigidbody>();
			List list = Add<List>(go, "_dataType", DataType.Object);
			list.AddValue(one);
			list.AddValue(two);
			// These plain Programs have no trigger, so they run only through the explicit Execute
			// calls below. Each action is added to the program created just before it.
			Program sleep = go.AddComponent<Program>();
			Add<SleepList>(go, "_list", list);
			Program wake = go.AddComponent<Program>();
			Add<WakeUp>(go, "_target", one);
			Program wakeAll = go.AddComponent<Program>();
			Add<WakeUpList>(go, "_list", list);
			// This program wakes both bodies and then puts the first back to sleep. That is why
			// the last asserts expect One asleep and Two awake.
			Add<Sleep>(go, "_target", one);

			Play();
			sleep.Execute();
			Assert.True(one.IsSleeping() && two.IsSleeping());
			wake.Execute();
			Assert.False(one.IsSleeping());
			Assert.True(two.IsSleeping());
			wakeAll.Execute();
			Assert.True(one.IsSleeping());
			Assert.False(two.IsSleeping());
		}
	}
}
