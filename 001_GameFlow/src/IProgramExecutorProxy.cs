namespace GameFlow
{
	/// <summary>
	/// Runs programs on behalf of the editor, when the editor sets one.
	/// </summary>
	public interface IProgramExecutorProxy
	{
		void ExecuteProgram(Program program, bool yields, bool logElapsedTime);
		Program GetRunningProgram();
		bool IsPlaying();
		void StopExecution();
	}
}
