using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// A block container that holds actions in one or more sections.
	/// </summary>
	public interface IActionContainer : IBlockContainer
	{
		List<Action> GetActions(int sectionIndex = 0);
		int GetActionSectionsCount();
		int GetActionCount(int sectionIndex = 0);
		void ActionAdded(Action action, int sectionIndex = 0);
		void SetDirty(bool dirty);
		void Break();
	}
}
