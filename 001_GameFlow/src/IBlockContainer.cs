using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// An object that holds blocks.
	/// </summary>
	public interface IBlockContainer
	{
		List<Block> GetBlocks();
	}
}
