namespace GameFlow
{
	/// <summary>
	/// A block the editor inspects in its own window.
	/// </summary>
	public interface IInspectionable
	{
	}
}
