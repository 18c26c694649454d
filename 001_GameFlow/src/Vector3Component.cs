namespace GameFlow
{
	/// <summary>
	/// One of the components of a Vector3.
	/// </summary>
	public enum Vector3Component
	{
		X,
		Y,
		Z
	}
}
