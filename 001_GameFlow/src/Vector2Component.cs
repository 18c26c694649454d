namespace GameFlow
{
	/// <summary>
	/// A component of a two-dimensional vector.
	/// </summary>
	public enum Vector2Component
	{
		X,
		Y
	}
}
