using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// An object that holds conditions.
	/// </summary>
	public interface IConditionContainer
	{
		List<Condition> GetConditions();
		void ConditionAdded(Condition condition);
		void SetDirty(bool dirty);
	}
}
