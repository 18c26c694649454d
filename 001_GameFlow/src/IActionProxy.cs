namespace GameFlow
{
	/// <summary>
	/// Handles the actions that need the editor, when the editor sets one.
	/// </summary>
	public interface IActionProxy
	{
		void Execute(Action action);
	}
}
