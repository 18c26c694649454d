namespace GameFlow
{
	/// <summary>
	/// What the duration of a @GameFlow{Timer} counts: seconds, or frames in which its clock moves
	/// on.
	/// </summary>
	public enum TimerType
	{
		Seconds,
		Frames
	}
}
