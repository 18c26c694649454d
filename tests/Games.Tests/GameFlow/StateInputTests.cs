/*
 * Drives small GameFlow scenes frame by frame and checks what state and input conditions see. Each
 * test builds objects with the Scene helpers and adds program blocks whose IncrementVariableValue
 * counts how often a condition or event let them run. It then plays frames, feeding state changes
 * or simulated input between them, and reads the counters back. Counters are read after each
 * frame, so they show the frame in which a change first becomes visible.
 */
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class StateInputTests
	{
		[Fact]
		public void StateChangeIsSeenByOnStateAndTheCondition()
		{
			New();
			GameObject go = new GameObject("Hero");
			State idle = go.AddComponent<State>();
			State run = go.AddComponent<State>();
			Variable steps = Var(go, "Steps", DataType.Integer, 0);
			Variable moving = Var(go, "Moving", DataType.Integer, 0);
			Variable current = Var(go, "Current", DataType.Object);
			Program start = go.AddComponent<Program>();
			// start is run by hand, not each frame: it makes run current and copies the current
			// state into current, so the assertion after Execute sees the change at once.
			Add<SetCurrentState>(go, "_state", run);
			Add<GetCurrentState>(go, "_output", current);
			OnUpdate update = go.AddComponent<OnUpdate>();
			Add<OnState>(go, "_state", run);
			Add<IncrementVariableValue>(go, "_variable", steps);
			// With BlockInsertion.target set to update, the condition and increment added next are
			// expected to run each frame; moving reaching 3 after three frames bears this out.
			BlockInsertion.target = update;
			Add<CurrentStateCondition>(go, "_state", idle, "_comparison", CurrentStateCondition.Comparison.IsNot);
			Add<IncrementVariableValue>(go, "_variable", moving);
			// Adding the states put a StateMachine on the object, and run belongs to it.
			Assert.Same(go.GetComponent<StateMachine>(), run.container);

			// Before start runs, OnState(run) does not fire and the IsNot idle check fails, so two
			// frames leave both counters at 0.
			Play(2);
			Assert.Equal(0, steps.intValue);
			Assert.Equal(0, moving.intValue);

			start.Execute();
			Assert.Same(run, current.objectValue);
			// One increment per frame on each counter: three frames give 3.
			Host.Frames(3);
			Assert.Equal(3, steps.intValue);
			Assert.Equal(3, moving.intValue);
		}

		[Theory]
		[InlineData(CurrentStateCondition.Comparison.Is, "idle", true)]
		[InlineData(CurrentStateCondition.Comparison.IsNot, "idle", false)]
		[InlineData(CurrentStateCondition.Comparison.Is, "run", false)]
		[InlineData(CurrentStateCondition.Comparison.IsNot, "run", true)]
		[InlineData(CurrentStateCondition.Comparison.Is, "none", false)]
		[InlineData(CurrentStateCondition.Comparison.IsNot, "none", false)]
		public void StateWithoutAMachineIsNeitherCurrentNorNot(CurrentStateCondition.Comparison comparison, string name, bool expected)
		{
			New();
			GameObject go = new GameObject("Hero");
			State idle = go.AddComponent<State>();
			State run = go.AddComponent<State>();
			Play();
			// none is added after Play. The table expects idle to count as current and run not,
			// and expects false for both Is and IsNot on none.
			State none = go.AddComponent<State>();
			State state = name == "idle" ? idle : name == "run" ? run : none;
			Assert.Equal(expected, CurrentStateCondition.Evaluate(comparison, state));
		}

		[Theory]
		[InlineData(KeyCondition.Comparison.IsJustDown, "1111")]
		[InlineData(KeyCondition.Comparison.IsDown, "1222")]
		[InlineData(KeyCondition.Comparison.IsJustUp, "0011")]
		[InlineData(KeyCondition.Comparison.IsUp, "0012")]
		public void KeyEdgesLastOneFrame(KeyCondition.Comparison comparison, string counts)
		{
			New();
			GameObject go = new GameObject("Player");
			Key space = Add<Key>(go, "_keyCode", KeyCode.Space);
			Variable count = Var(go, "Count", DataType.Integer, 0);
			go.AddComponent<OnUpdate>();
			Add<KeyCondition>(go, "_key", space, "_comparison", comparison);
			Add<IncrementVariableValue>(go, "_variable", count);
			Play(0);

			string seen = "";
			// Per frame: press, hold, release, nothing. IsJustDown counts only the press (1111),
			// IsDown the first two frames (1222), IsJustUp only the release (0011), IsUp the last
			// two (0012).
			foreach (System.Action input in new System.Action[] { () => Input.PressKey(KeyCode.Space), () => {}, () => Input.ReleaseKey(KeyCode.Space), () => {} })
			{
				input();
				Host.Frame();
				// One digit per frame builds the four-character string the row expects.
				seen += count.intValue;
			}
			Assert.Equal(counts, seen);
		}

		[Fact]
		public void MouseButtonIsSeenAFrameLateAndIsNoKey()
		{
			New();
			GameObject go = new GameObject("Mouse");
			Variable clicks = Var(go, "Clicks", DataType.Integer, 0);
			go.AddComponent<OnUpdate>();
			Add<MouseButtonCondition>(go, "_button", MouseButton.Right, "_comparison", MouseButtonCondition.Comparison.IsJustDown);
			Add<IncrementVariableValue>(go, "_variable", clicks);
			GameObject keys = new GameObject("Keys");
			Variable pressed = Var(keys, "Pressed", DataType.Integer, 0);
			keys.AddComponent<OnUpdate>();
			Add<AnyKeyCondition>(keys, "_comparison", AnyKeyCondition.Comparison.IsJustDown);
			Add<IncrementVariableValue>(keys, "_variable", pressed);
			Play(4);

			// Button 0 comes first; the Right condition never counts it.
			Input.PressMouseButton(0);
			Host.Frames(3);
			Input.PressMouseButton(1);
			Host.Frame();
			// In the frame of the right press, clicks is still 0; it reaches 1 within the next
			// three frames.
			Assert.Equal(0, clicks.intValue);
			Host.Frames(3);
			Assert.Equal(1, clicks.intValue);
			// Neither mouse press counted as a key for AnyKeyCondition.
			Assert.Equal(0, pressed.intValue);

			Input.PressKey(KeyCode.A);
			Host.Frames(2);
			Assert.Equal(1, pressed.intValue);
		}
	}
}
