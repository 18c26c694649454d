namespace GameFlow
{
	/// <summary>
	/// The kinds of value that variables and lists hold.
	/// </summary>
	public enum DataType
	{
		String,
		Tag,
		Integer,
		Layer,
		Float,
		Boolean,
		Toggle,
		Vector2,
		Vector3,
		Rect,
		Color,
		Object,
		Enum
	}
}
