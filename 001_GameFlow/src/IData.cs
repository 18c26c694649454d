namespace GameFlow
{
	/// <summary>
	/// A block that holds data.
	/// </summary>
	public interface IData
	{
	}
}
