using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Where the next block added is inserted: a target container, the index in it and the section.
	/// With no target, a new block joins the last suitable container on its object, at the end.
	/// </summary>
	public static class BlockInsertion
	{
		public static bool enabled = true;

		public static Object target;

		public static int index = -1;

		public static int sectionIndex;

		public static bool setDirty;

		/// <summary>
		/// Called after each insertion, so the next block is placed by default again.
		/// </summary>
		public static void Reset()
		{
			target = null;
			index = -1;
			sectionIndex = 0;
			setDirty = false;
		}
	}
}
