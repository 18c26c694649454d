using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Walks a list of actions, skipping those that are switched off, and executes the current one
	/// through the <see cref="ActionExecutor"/>.
	/// </summary>
	public class ActionSequence
	{
		private readonly List<Action> actions;

		private int index;

		public ActionSequence(List<Action> actions)
		{
			this.actions = actions;
		}

		/// <summary>
		/// Goes back to the first enabled action; every action starts a new run when reached again.
		/// </summary>
		public void FirstEnabledAction()
		{
			foreach (Action action in actions)
			{
				if (action != null)
				{
					ActionExecutor.ResetAction(action);
				}
			}

			index = -1;
			NextEnabledAction();
		}

		public void NextEnabledAction()
		{
			do
			{
				index++;
			}
			while (index < actions.Count && (actions[index] == null || !actions[index].enabledInEditor));
		}

		public Action GetCurrentAction()
		{
			return index >= 0 && index < actions.Count ? actions[index] : null;
		}

		public void ExecuteCurrentAction()
		{
			Action action = GetCurrentAction();
			if (action != null)
			{
				ActionExecutor.ExecuteAction(action);
			}
		}

		public bool Finished()
		{
			return index >= actions.Count;
		}
	}
}
