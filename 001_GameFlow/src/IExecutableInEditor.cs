namespace GameFlow
{
	/// <summary>
	/// An action that can also be executed in edit mode.
	/// </summary>
	public interface IExecutableInEditor
	{
		void Execute();
	}
}
