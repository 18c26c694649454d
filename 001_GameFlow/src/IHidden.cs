namespace GameFlow
{
	/// <summary>
	/// A component the editor keeps out of sight.
	/// </summary>
	public interface IHidden
	{
	}
}
