using System;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base class for the blocks that containers hold: actions, conditions, commands and data.
	/// </summary>
	public abstract class Block : BaseBehaviour
	{
		[SerializeField]
		private UnityEngine.Object _container;

		[SerializeField]
		private bool _enabledInEditor = true;

		[SerializeField]
		private bool _collapsed;

		[SerializeField]
		private bool _doNotDestroyOrphan;

		/// <summary>
		/// The container that holds this block.
		/// </summary>
		public UnityEngine.Object container
		{
			get { return _container; }
			set { _container = value; }
		}

		/// <summary>
		/// The block's own switch: containers skip a block that is off.
		/// </summary>
		public bool enabledInEditor
		{
			get { return _enabledInEditor; }
			set { _enabledInEditor = value; }
		}

		/// <summary>
		/// Whether the block is folded in the editor; searches for insertion targets skip it.
		/// </summary>
		public bool collapsed
		{
			get { return _collapsed; }
			set { _collapsed = value; }
		}

		/// <summary>
		/// Whether the block is kept when no container holds it.
		/// </summary>
		public bool DoNotDestroyOrphan
		{
			get { return _doNotDestroyOrphan; }
			set { _doNotDestroyOrphan = value; }
		}

		/// <summary>
		/// Blocks are driven by their containers, not by the engine's own calls.
		/// </summary>
		protected void Disable()
		{
			enabled = false;
		}

		protected void Collapse()
		{
			_collapsed = true;
		}

		/// <summary>
		/// The type of container to create for this block when none is found; null for the default.
		/// </summary>
		public virtual Type GetPreferredContainerType()
		{
			return null;
		}

		public virtual string GetTypeForSelectors()
		{
			return GetType().Name;
		}
	}
}
