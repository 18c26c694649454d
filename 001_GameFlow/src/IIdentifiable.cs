namespace GameFlow
{
	/// <summary>
	/// A block known by an id.
	/// </summary>
	public interface IIdentifiable
	{
	}
}
