namespace GameFlow
{
	/// <summary>
	/// A channel of a colour.
	/// </summary>
	public enum ColorComponent
	{
		R,
		G,
		B,
		A
	}
}
