namespace GameFlow
{
	/// <summary>
	/// The enum value used when there is no enum to choose.
	/// </summary>
	public enum None
	{
		None
	}
}
