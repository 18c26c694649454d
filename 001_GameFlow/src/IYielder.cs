namespace GameFlow
{
	/// <summary>
	/// An action after which the running program waits for the next frame.
	/// </summary>
	public interface IYielder
	{
		void Yield();
	}
}
