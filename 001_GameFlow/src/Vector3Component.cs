namespace GameFlow
{
	/// <summary>
	/// A component of a three-dimensional vector.
	/// </summary>
	public enum Vector3Component
	{
		X,
		Y,
		Z
	}
}
