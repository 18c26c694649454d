/*
 * Reads and changes single bits of a Unity object's hideFlags: the checks test one flag each, and
 * the setters add or clear one flag with bitwise OR or AND-NOT, leaving every other flag as it
 * was.
 */
using UnityEngine;

namespace GameFlow
{
	public class ObjectUtils
	{
		public static bool IsHiddenInInspector(Object o)
		{
			return (o.hideFlags & HideFlags.HideInInspector) != 0;
		}

		public static bool IsHiddenInHierarchy(Object o)
		{
			return (o.hideFlags & HideFlags.HideInHierarchy) != 0;
		}

		public static bool IsEditable(Object o)
		{
			// True when NotEditable is clear, the opposite sense from the two hidden checks.
			return (o.hideFlags & HideFlags.NotEditable) == 0;
		}

		public static void HideInInspector(Object o)
		{
			o.hideFlags |= HideFlags.HideInInspector;
		}

		public static void MakeEditable(Object o)
		{
			// Clear NotEditable flag
			o.hideFlags &= ~HideFlags.NotEditable;
		}

		public static void MakeNotEditable(Object o)
		{
			o.hideFlags |= HideFlags.NotEditable;
		}

	}
}
