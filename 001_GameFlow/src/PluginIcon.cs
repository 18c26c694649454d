using System;

namespace GameFlow
{
	/// <summary>
	/// A marker with no data; only its presence on a class counts.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class PluginIcon : Attribute
	{
	};
}
