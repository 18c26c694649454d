namespace GameFlow
{
	/// <summary>
	/// How a @GameFlow{Path} joins its points: with straight lines, or with a Catmull-Rom curve
	/// through them.
	/// </summary>
	public enum PathType
	{
		Linear,
		CatmullRom
	}
}
