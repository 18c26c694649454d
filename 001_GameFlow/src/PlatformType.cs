namespace GameFlow
{
	/// <summary>
	/// The broad kind of platform the application runs on.
	/// </summary>
	public enum PlatformType
	{
		Desktop,
		Mobile,
		Console,
		WebPlayer
	}
}
