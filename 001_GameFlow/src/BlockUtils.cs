using System.Collections.Generic;
using System;
using UnityEngine;

namespace GameFlow
{
	public static class BlockUtils
	{
		/// <summary>
		/// Recursively descendant searching and returning the last block of type <paramref name="type"/> in scope of <paramref name="root"/>
		/// by searching from the last block to the first one.
		/// </summary>
		/// <param name="type">Must derive from <see cref="GameFlow.Block"/>.</param>
		/// <param name="root">Can be an object that implements <see cref="GameFlow.IBlockContainer"/>.</param>
		public static Block GetLastCompliantBlockInScope(Type type, Block root)
		{
			Block result = null;
			// The root is cast to IActionContainer, so only action containers are descended into.
			IBlockContainer container = root as IActionContainer;

			if (container != null)
			{
				List<Block> blocks = container.GetBlocks();

				for (int i = blocks.Count - 1; i >= 0; i--)
				{
					Block block = blocks[i];

					// Collapsed blocks and everything inside them are skipped.
					if (block.collapsed)
					{
						continue;
					}

					// A matching descendant takes priority over the block itself, so the deepest
					// last match wins.
					Block child = GetLastCompliantBlockInScope(type, block);

					if (child != null)
					{
						result = child;
						break;
					}

					if (!block.collapsed && type.IsAssignableFrom(block.GetType()))
					{
						result = block;
						break;
					}
				}
			}

			// The root is returned only when nothing inside it matches.
			if (result == null && !root.collapsed && type.IsAssignableFrom(root.GetType()))
			{
				result = root;
			}

			return result;
		}
	}
}
