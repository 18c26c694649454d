namespace GameFlow
{
	/// <summary>
	/// The way a path is travelled: from its first point to its last, or back.
	/// </summary>
	public enum Direction
	{
		Forward,
		Backward
	}
}
