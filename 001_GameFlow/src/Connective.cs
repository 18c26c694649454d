namespace GameFlow
{
	/// <summary>
	/// How a condition joins the next one.
	/// </summary>
	public enum Connective
	{
		And,
		Or
	}
}
