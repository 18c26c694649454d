namespace GameFlow
{
	/// <summary>
	/// A block whose values can be supplied by variables.
	/// </summary>
	public interface IVariableFriendly
	{
	}
}
