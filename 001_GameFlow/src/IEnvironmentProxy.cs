namespace GameFlow
{
	/// <summary>
	/// Tells what the running environment is doing, when the editor sets one.
	/// </summary>
	public interface IEnvironmentProxy
	{
		bool IsEditorPaused();
	}
}
