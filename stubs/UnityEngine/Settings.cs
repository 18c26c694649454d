// Stand-in for the Unity engine, which is not on these machines: preferences, quality settings, the
// resources lookup and the inspector's text area attribute. Preferences are kept in memory only.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static PlayerPrefs()
		{
			Host.SceneCleared += () => saveCount = 0;
		}

		/// <summary>The stand-in's own record of how many times Save was called.</summary>
		public static int saveCount { get; private set; }

		/// <summary>Nothing to write: the preferences stay in memory. Counted in saveCount.</summary>
		public static void Save() { saveCount++; }
	}

	public static class QualitySettings
	{
		static QualitySettings()
		{
			Host.SceneCleared += () => vSyncCount = 1;
		}

		public static int vSyncCount { get; set; } = 1;
	}

	public static class Resources
	{
		/// <summary>Every object of the type in the scene, inactive ones included.</summary>
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			return Host.AllObjects(true).OfType<T>().ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TextAreaAttribute : Attribute
	{
		public readonly int minLines;
		public readonly int maxLines;

		public TextAreaAttribute(int minLines, int maxLines)
		{
			this.minLines = minLines;
			this.maxLines = maxLines;
		}
	}
}
