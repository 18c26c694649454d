using System;

namespace GameFlow
{
	/// <summary>
	/// What an interpolation changes; the values combine, so 7 is all three.
	/// </summary>
	[Flags]
	public enum Interpolation
	{
		Position = 1,
		Rotation = 2,
		Scale = 4
	}
}
