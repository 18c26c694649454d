namespace GameFlow
{
	/// <summary>
	/// Where an event program listens for events.
	/// </summary>
	public enum EventListeningRange
	{
		GameObject,
		GameObjectHierarchy,
		SceneHierarchy,
		List
	}
}
