namespace GameFlow
{
	/// <summary>
	/// A component that works as a tool for other blocks.
	/// </summary>
	public interface ITool
	{
	}
}
