namespace GameFlow
{
	/// <summary>
	/// Base class for data items, like variables or bundles.
	/// </summary>
	public abstract class DataItem: Block, IData, IVariableFriendly
	{
		protected DataItem() {}

		private void Reset()
		{
			// Data items are kept even when no container holds them.
			DoNotDestroyOrphan = true;
			OnReset();
		}
	}
}
