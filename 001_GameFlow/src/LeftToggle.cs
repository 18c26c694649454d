/*
 * Marker attribute for fields, with no members and no data of its own.
 */
using System;

namespace GameFlow
{
	[AttributeUsage(AttributeTargets.Field)]
	public class LeftToggle : Attribute
	{
	};
}
