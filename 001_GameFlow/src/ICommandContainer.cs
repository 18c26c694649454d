using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// An object that holds commands.
	/// </summary>
	public interface ICommandContainer
	{
		List<Command> GetCommands();
		void CommandAdded(Command command);
		void SetDirty(bool dirty);
	}
}
