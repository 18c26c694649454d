/*
 * Checks Timer behaviour in GameFlow scenes: waiting on a timer, stopping, resuming, resetting and
 * restarting it, auto-restart, pausing, and which OnTimerExpire listeners hear an expiry. Each
 * test counts frames against a duration in seconds or frames. It then reads expired and stopped,
 * or counters bumped by program blocks, after each step.
 */
using GameFlow;
using UnityEngine;
using Xunit;
using static Games.Tests.Flow.Scene;

namespace Games.Tests.Flow
{
	public class TimerTests
	{
		// A frame moves the clock by 0.02 s: a 0.05 s timer expires in the third frame.

		[Fact]
		public void ProgramWaitsForTheTimerThenResetsIt()
		{
			New();
			GameObject go = new GameObject("Clock");
			Timer timer = Add<Timer>(go, "_duration", 0.05f);
			Variable done = Var(go, "Done", DataType.Integer, 0);
			Variable stopped = Var(go, "Stopped", DataType.Integer, 0);
			go.AddComponent<OnStart>();
			Add<WaitForTimer>(go, "_target", timer);
			Add<IncrementVariableValue>(go, "_variable", done);
			Add<ResetTimer>(go, "_target", timer);
			go.AddComponent<OnUpdate>();
			Add<TimerCondition>(go, "_timer", timer, "_comparison", TimerCondition.Comparison.IsStopped);
			Add<IncrementVariableValue>(go, "_variable", stopped);

			// Two frames are 0.04 s, short of 0.05.
			Play(2);
			Assert.Equal(0, done.intValue);
			Assert.False(timer.expired);

			// In the third frame WaitForTimer lets the OnStart program go on: done becomes 1,
			// ResetTimer leaves the timer stopped and not expired, and the OnUpdate check already
			// sees it stopped in that same frame.
			Host.Frame();
			Assert.Equal(1, done.intValue);
			Assert.True(timer.stopped);
			Assert.False(timer.expired);
			Assert.Equal(1, stopped.intValue);

			// OnStart ran once, so done stays 1, while each of the five frames adds to stopped: 1
			// + 5 = 6.
			Host.Frames(5);
			Assert.Equal(1, done.intValue);
			Assert.Equal(6, stopped.intValue);
		}

		[Theory]
		[InlineData(false, 1)]
		[InlineData(true, 3)]
		public void TimerExpiresOnceOrRestartsItself(bool autoRestart, int expiries)
		{
			New();
			GameObject go = new GameObject("Clock");
			// A 3-frame timer: it expires at frames 3, 6 and 9 when it restarts itself, and only
			// at frame 3 otherwise.
			Timer timer = Add<Timer>(go, "_duration", 3f, "_type", TimerType.Frames, "_autoRestart", autoRestart);
			Variable count = Var(go, "Count", DataType.Integer, 0);
			go.AddComponent<OnTimerExpire>();
			Add<IncrementVariableValue>(go, "_variable", count);

			Play(2);
			Assert.False(timer.expired);
			Host.Frame();
			Assert.True(timer.expired);
			// Nine frames in all; in both cases the timer ends expired and not stopped.
			Host.Frames(6);
			Assert.Equal(expiries, count.intValue);
			Assert.True(timer.expired);
			Assert.False(timer.stopped);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void StoppedTimerResumesOrStartsAgainWhenReset(bool reset)
		{
			New();
			GameObject go = new GameObject("Clock");
			Timer timer = Add<Timer>(go, "_duration", 3f, "_type", TimerType.Frames);
			Program stop = go.AddComponent<Program>();
			if (reset) Add<ResetTimer>(go, "_target", timer);
			else Add<StopTimer>(go, "_target", timer);
			Program resume = go.AddComponent<Program>();
			Add<ResumeTimer>(go, "_target", timer);
			Program restart = go.AddComponent<Program>();
			Add<RestartTimer>(go, "_target", timer);

			Play(2);
			stop.Execute();
			// Four frames while stopped add nothing.
			Host.Frames(4);
			Assert.True(timer.stopped);
			Assert.False(timer.expired);

			resume.Execute();
			Host.Frame();
			Assert.False(timer.stopped);
			// StopTimer kept the two frames already counted, so one frame after resuming reaches 3
			// and expires; ResetTimer dropped them, so that case needs the two further frames.
			Assert.Equal(!reset, timer.expired);
			Host.Frames(2);
			Assert.True(timer.expired);

			// RestartTimer clears expired at once and counts three fresh frames.
			restart.Execute();
			Assert.False(timer.expired);
			Host.Frames(2);
			Assert.False(timer.expired);
			Host.Frame();
			Assert.True(timer.expired);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void PausedGameStopsTheTimerUnlessItIgnoresThePause(bool ignorePause)
		{
			New();
			GameObject go = new GameObject("Clock");
			Timer timer = Add<Timer>(go, "_duration", 0.05f, "_ignorePause", ignorePause);
			// timeScale is static; the test sets it back to 1 before it ends.
			Time.timeScale = 0;

			// Five frames are 0.1 s of unscaled time, enough for a timer that ignores the pause;
			// the other gains nothing at scale 0.
			Play(5);
			Assert.Equal(ignorePause, timer.expired);

			Time.timeScale = 1;
			// At scale 1, three frames add 0.06 s, past 0.05.
			Host.Frames(3);
			Assert.True(timer.expired);
		}

		[Theory]
		[InlineData(EventListeningRange.GameObject, 1)]
		[InlineData(EventListeningRange.GameObjectHierarchy, 1)]
		[InlineData(EventListeningRange.SceneHierarchy, 2)]
		[InlineData(EventListeningRange.List, 1)]
		public void OnTimerExpireHearsTheTimersInItsRange(EventListeningRange range, int expiries)
		{
			New();
			GameObject go = new GameObject("Listener");
			GameObject child = new GameObject("Child");
			child.transform.SetParent(go.transform);
			// The owner of the listened timer is the listener itself, its child, or a separate
			// object for the scene and list ranges; the list holds that owner.
			GameObject inRange = range == EventListeningRange.GameObjectHierarchy ? child : range == EventListeningRange.GameObject ? go : new GameObject("Clock");
			Timer timer = Add<Timer>(inRange, "_duration", 0.05f, "_autoRestart", true);
			// outside, on an unrelated object, expires at 0.07 s in frame 4 and does not restart;
			// only the SceneHierarchy listener hears it.
			Timer outside = Add<Timer>(new GameObject("Other"), "_duration", 0.07f);
			List list = go.AddComponent<List>();
			list.type = typeof(GameObject);
			list.AddValue(inRange);
			Variable count = Var(go, "Count", DataType.Integer, 0);
			OnTimerExpire program = Add<OnTimerExpire>(go, "_listeningRange", range, "_listeningList", list);
			Parameter source = program.GetParameter("Source");
			Add<IncrementVariableValue>(go, "_variable", count);
			// Each heard expiry bumps count and sets the duration of the timer in Source to 0.09.
			Add<SetTimerProperty>(go, "_timerVar", source, "_property", SetTimerProperty.Property.Duration, "_floatValue", 0.09f);

			// Frame 3 (0.06 s) expires timer.
			Play(3);
			Assert.Equal(1, count.intValue);
			Assert.Same(timer, source.objectValue);
			Assert.Equal(0.09f, timer.duration);

			// Frame 4 expires outside; in scene range this adds a count and sets outside to 0.09
			// through Source.
			Host.Frames(2);
			Assert.Equal(expiries, count.intValue);
			Assert.Equal(range == EventListeningRange.SceneHierarchy ? 0.09f : 0.07f, outside.duration);

			// Restarted at 0.06 s with 0.09 s to run, timer expires again by frame 8 (0.16 s), and
			// Source points back at it.
			Host.Frames(3);
			Assert.Equal(expiries + 1, count.intValue);
			Assert.Same(timer, source.objectValue);
		}
	}
}
