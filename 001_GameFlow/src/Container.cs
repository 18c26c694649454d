/*
 * Container is the base for block containers whose default methods report no blocks, no membership
 * and no compliant block, for subclasses to override. Reset sets the reset flag before calling
 * OnReset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Base class for containers of GameFlow blocks like actions or conditions.
	/// </summary>
	public abstract class Container: BaseBehaviour, IBlockContainer
	{
		[HideInInspector]
		public int stamp;

		[HideInInspector]
		public int stampMax;

		/// <summary>
		/// expandAll and collapseAll are not serialized, so they are lost when the object is
		/// reloaded.
		/// </summary>
		[NonSerialized]
		[HideInInspector]
		public bool expandAll;

		[NonSerialized]
		[HideInInspector]
		public bool collapseAll;

		private bool dirty;

		protected Container() {}

		private void Reset()
		{
			SetResetFlag();
			OnReset();
		}

		public void SetDirty(bool dirty)
		{
			this.dirty = dirty;
		}

		public bool IsDirty()
		{
			return dirty;
		}

		public virtual List<Block> GetBlocks()
		{
			return null;
		}

		public virtual bool Contains(Block block)
		{
			return false;
		}

		/// <summary>
		/// Action.GetLastActionContainer calls this on each container, last first; a null result
		/// moves its search to the previous container.
		/// </summary>
		public virtual Block GetLastCompliantBlock(Type type)
		{
			return null;
		}
	}
}
