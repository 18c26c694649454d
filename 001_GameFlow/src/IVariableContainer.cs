namespace GameFlow
{
	/// <summary>
	/// An object that holds variables.
	/// </summary>
	public interface IVariableContainer
	{
	}
}
