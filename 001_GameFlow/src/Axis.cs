/*
 * An enum naming the three coordinate axes, with X, Y and Z numbered 0, 1 and 2.
 */
namespace GameFlow
{
	public enum Axis
	{
		X,
		Y,
		Z
	}
}
