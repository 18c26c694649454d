using System.Collections.Generic;

namespace GameFlow
{
	public static class ListExt
	{
		/// <summary>
		/// Adds the item unless the list already holds it.
		/// </summary>
		public static void AddOnlyOnce<T>(this List<T> list, T item)
		{
			if (!list.Contains(item))
			{
				list.Add(item);
			}
		}
	}
}
