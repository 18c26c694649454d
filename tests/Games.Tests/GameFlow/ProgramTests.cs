/*
 * Tests of how programs run: the order of their actions, when they start, how callers wait for
 * them, how other programs finish, restart, disable and enable them, and how commands reach them
 * by id. Waiting builds a shared fixture, an idle plain program on one object that keeps counting
 * for 0.1 s and an OnStart program on another that executes it, waits for it, and then counts
 * itself done. Timings are judged by the frames Host runs after Play.
 */
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class ProgramTests
	{
		[Fact]
		public void OnStartProgramRunsItsActionsInOrder()
		{
			New();
			GameObject go = new GameObject("Player");
			Variable score = Var(go, "Score", DataType.Integer, 1);
			OnStart program = go.AddComponent<OnStart>();
			Add<MultiplyVariableValue>(go, "_variable", score, "_intValue", 10);
			Add<IncrementVariableValue>(go, "_variable", score, "_intValue", 5);
			Assert.Equal(2, program.GetActions().Count);

			Play();
			// Actions run in the order they were added: 1 × 10 + 5 = 15, where the reverse order
			// would give 60.
			Assert.Equal(15, score.intValue);
			Assert.True(program.finished);
		}

		/// <summary>An idle program that counts for 0.1 s, and a program that executes it and waits.</summary>
		private static (Program idle, Variable ticks, Variable done) Waiting(GameObject door, GameObject main)
		{
			Variable ticks = Var(door, "Ticks", DataType.Integer, 0);
			Variable done = Var(main, "Done", DataType.Integer, 0);
			Program idle = door.AddComponent<Program>();
			// During keeps the idle program running for 0.1 s, and Ticks grows while it does.
			Add<During>(door, "_duration", 0.1f);
			Add<IncrementVariableValue>(door, "_variable", ticks, "_intValue", 1);
			main.AddComponent<OnStart>();
			Add<ExecuteProgram>(main, "_program", idle);
			Add<IncrementVariableValue>(main, "_variable", done, "_intValue", 1);
			return (idle, ticks, done);
		}

		[Fact]
		public void PlainProgramIdlesUntilExecutedAndTheCallerWaitsForItToFinish()
		{
			New();
			GameObject other = new GameObject("Other");
			Variable untouched = Var(other, "Untouched", DataType.Integer, 0);
			// Other's plain program is never executed, so Untouched must stay 0.
			other.AddComponent<Program>();
			Add<IncrementVariableValue>(other, "_variable", untouched, "_intValue", 1);
			var (idle, ticks, done) = Waiting(new GameObject("Door"), new GameObject("Main"));

			Play();
			Assert.True(ticks.intValue > 0);
			// After the first frame the idle program is still running, so the caller has not yet
			// reached its own increment.
			Assert.Equal(0, done.intValue);
			Assert.True(idle.running);

			// Ten more frames outlast the 0.1 s; by then the idle program is finished and
			// disabled, and the caller has gone on.
			Host.Frames(10);
			Assert.True(idle.finished);
			Assert.False(idle.enabled);
			Assert.Equal(1, done.intValue);
			int final = ticks.intValue;
			// Further frames add no ticks once the program has finished.
			Host.Frames(3);
			Assert.Equal(final, ticks.intValue);
			Assert.Equal(0, untouched.intValue);
		}

		[Fact]
		public void ProgramsAreFinishedRestartedDisabledAndEnabledByOthers()
		{
			New();
			GameObject go = new GameObject("Counter");
			Variable frames = Var(go, "Frames", DataType.Integer, 0);
			OnUpdate counter = go.AddComponent<OnUpdate>();
			Add<IncrementVariableValue>(go, "_variable", frames, "_intValue", 1);
			var (idle, ticks, done) = Waiting(new GameObject("Door"), new GameObject("Main"));
			GameObject control = new GameObject("Control");
			Program disable = control.AddComponent<Program>();
			Add<DisableProgram>(control, "_target", counter);
			Add<FinishProgram>(control, "_program", idle);
			Program enable = control.AddComponent<Program>();
			Add<EnableProgram>(control, "_target", counter);
			Add<RestartProgram>(control, "_target", idle);

			Play(2);
			// The OnUpdate counter adds one per frame, so two frames give 2.
			Assert.Equal(2, frames.intValue);
			// The disable program stops the counter and finishes the idle program, so neither
			// Frames nor Ticks moves over the next two frames.
			disable.Execute();
			Assert.True(idle.finished);
			int stopped = ticks.intValue;
			Host.Frames(2);
			Assert.Equal(2, frames.intValue);
			Assert.Equal(stopped, ticks.intValue);

			// Enabling the counter and restarting the idle program makes Ticks rise within the
			// Execute call itself, before any frame runs.
			enable.Execute();
			Assert.False(idle.finished);
			Assert.True(ticks.intValue > stopped);
			Host.Frames(2);
			Assert.Equal(4, frames.intValue);
		}

		[Fact]
		public void CommandsRunTheProgramTheyNameOnTheirTargets()
		{
			New();
			GameObject[] doors = { new GameObject("Door 1"), new GameObject("Door 2") };
			Variable opened = Var(new GameObject("Data"), "Opened", DataType.Integer, 0);
			foreach (GameObject door in doors)
			{
				Program open = door.AddComponent<Program>();
				Add<IncrementVariableValue>(door, "_variable", opened, "_intValue", 1);
				Add<Command>(door, "_id", "Open", "_program", open);
			}
			GameObject main = new GameObject("Main");
			List list = Add<List>(main, "_dataType", DataType.Object);
			list.AddValue(doors[0]);
			list.AddValue(doors[1]);
			main.AddComponent<OnStart>();
			Add<SendCommand>(main, "_target", doors[0], "_commandId", "Open");
			Add<ExecuteCommand>(main, "_command", doors[1].GetComponent<Command>());
			Add<SendCommandToList>(main, "_list", list, "_commandId", "Open");
			Add<SendCommand>(main, "_target", doors[0], "_commandId", "Close");

			Play();
			// Open reaches door 1 through SendCommand, door 2 through ExecuteCommand and both
			// again through the list, 4 in all; Close names no command on door 1 and adds nothing.
			Assert.Equal(4, opened.intValue);

			// A running program is started again only when restart is on, whether or not the action waits.
			New();
			GameObject gate = new GameObject("Gate");
			Variable starts = Var(gate, "Starts", DataType.Integer, 0);
			Program slow = gate.AddComponent<Program>();
			Add<IncrementVariableValue>(gate, "_variable", starts, "_intValue", 1);
			Add<During>(gate, "_duration", 0.1f);
			Add<Command>(gate, "_id", "Open", "_program", slow);
			main = new GameObject("Main");
			main.AddComponent<OnStart>();
			// This first send doesn't wait, so the slow program is still running when the next two
			// actions ask for it again.
			Add<SendCommand>(main, "_target", gate, "_commandId", "Open", "_wait", false);
			Add<SendCommand>(main, "_target", gate, "_commandId", "Open", "_restart", false);
			Add<ExecuteCommand>(main, "_command", gate.GetComponent<Command>(), "_restart", false);
			Play();
			Assert.Equal(1, starts.intValue);
		}

		[Fact]
		public void YieldingActionMakesTheProgramGoOnInTheNextFrame()
		{
			New();
			GameObject go = new GameObject("Player");
			Variable count = Var(go, "Count", DataType.Integer, 0);
			OnAwake program = go.AddComponent<OnAwake>();
			Add<IncrementVariableValue>(go, "_variable", count, "_intValue", 1);
			// PauseEditor yields, so the second increment waits for the next frame.
			Add<PauseEditor>(go);
			Add<IncrementVariableValue>(go, "_variable", count, "_intValue", 1);

			// The OnAwake program runs on entering play mode, before any frame.
			Host.EnterPlayMode();
			Assert.Equal(1, count.intValue);
			Assert.False(program.finished);
			Host.Frame();
			Assert.Equal(2, count.intValue);
			Assert.True(program.finished);
		}

		[Fact]
		public void WaitForProgramHoldsUntilTheOtherProgramFinishes()
		{
			New();
			GameObject door = new GameObject("Door");
			GameObject main = new GameObject("Main");
			var (idle, ticks, done) = Waiting(door, main);
			GameObject watcher = new GameObject("Watcher");
			Variable seen = Var(watcher, "Seen", DataType.Integer, 0);
			Program watch = watcher.AddComponent<Program>();
			Add<WaitForProgram>(watcher, "_program", idle);
			Add<IncrementVariableValue>(watcher, "_variable", seen, "_intValue", 1);

			Play();
			watch.Execute();
			// One frame in, the idle program is still running and the watcher is held.
			Host.Frame();
			Assert.Equal(0, seen.intValue);
			Host.Frames(10);
			Assert.Equal(1, seen.intValue);

			// A program that isn't running is not waited for.
			watch.Execute();
			// The watcher goes on within the same Execute call, so Seen is 2 at once.
			Assert.Equal(2, seen.intValue);
		}
	}
}
