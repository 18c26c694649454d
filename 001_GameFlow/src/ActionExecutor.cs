using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Runs actions step by step: Setup, then FirstStep, then Step until Finished is true, then
	/// Finish, and tells whether an action has finished and whether it yields.
	/// </summary>
	public static class ActionExecutor
	{
		/// <summary>
		/// Set by the editor to take part in the execution; programs clear it when they awake.
		/// </summary>
		public static IActionProxy proxy;

		private enum State
		{
			SetUp,
			Running,
			Finished
		}

		private static readonly Dictionary<Action, State> states = new Dictionary<Action, State>();

		public static void SetupAction(Action action)
		{
			action.Setup();
			states[action] = State.SetUp;
		}

		public static void ExecuteActionFirstStep(Action action)
		{
			states[action] = State.Running;
			action.FirstStep();
			CheckFinished(action);
		}

		public static void ExecuteActionStep(Action action)
		{
			action.Step();
			CheckFinished(action);
		}

		/// <summary>
		/// Executes the action where it stands: a new run sets it up and takes its first step.
		/// </summary>
		public static void ExecuteAction(Action action)
		{
			if (!states.TryGetValue(action, out State state) || state == State.Finished)
			{
				SetupAction(action);
				state = State.SetUp;
			}

			if (state == State.SetUp)
			{
				ExecuteActionFirstStep(action);
			}
			else
			{
				ExecuteActionStep(action);
			}
		}

		/// <summary>
		/// Forgets where the action stands, so its next execution starts a new run.
		/// </summary>
		public static void ResetAction(Action action)
		{
			states.Remove(action);
		}

		private static void CheckFinished(Action action)
		{
			if (states.TryGetValue(action, out State state) && state == State.Running && action.Finished())
			{
				states[action] = State.Finished;
				action.Finish();
			}
		}

		public static bool IsActionFinished(Action action)
		{
			return states.TryGetValue(action, out State state) && state == State.Finished;
		}

		public static bool DoesActionYield(Action action)
		{
			return action is IYielder;
		}

		public static void Yield(Action action)
		{
			IYielder yielder = action as IYielder;
			if (yielder != null)
			{
				yielder.Yield();
			}
		}
	}
}
