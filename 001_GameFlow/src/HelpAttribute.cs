using System;
using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// The help text of a block in one language, or in two languages at once.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class HelpAttribute : Attribute
	{
		/// <summary>
		/// Help texts by language code, for example "en" or "es".
		/// </summary>
		public readonly Dictionary<string, string> texts = new Dictionary<string, string>();

		public readonly string url;

		public HelpAttribute(string language, string text, string url = null)
		{
			texts[language] = text;
			this.url = url;
		}

		public HelpAttribute(string language1, string text1, string language2, string text2)
		{
			texts[language1] = text1;
			texts[language2] = text2;
		}
	}
}
