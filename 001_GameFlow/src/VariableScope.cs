namespace GameFlow
{
	/// <summary>
	/// Where a variable is searched for by its id.
	/// </summary>
	public enum VariableScope
	{
		GameObject,
		GameObjectHierarchy,
		All
	}
}
