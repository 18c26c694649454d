namespace GameFlow
{
	/// <summary>
	/// How an interpolation moves from its start to its end over time.
	/// </summary>
	public enum EasingType
	{
		Linear,
		QuadraticIn,
		QuadraticOut,
		QuadraticInOut,
		CubicIn,
		CubicOut,
		CubicInOut
	}
}
