using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// A text in several languages, kept by language code. Printed, it gives the text in the
	/// current language (GameSettings.language), or else the first one added.
	/// </summary>
	public class LocalizedString
	{
		List<string> languages = new List<string>();
		List<string> texts = new List<string>();

		public static LocalizedString Create()
		{
			return new LocalizedString();
		}

		public LocalizedString Add(string language, string text)
		{
			languages.Add(language);
			texts.Add(text);
			return this;
		}

		public override string ToString()
		{
			int index = languages.IndexOf(GameSettings.language.code);
			return texts.Count == 0 ? "" : texts[index < 0 ? 0 : index];
		}
	}
}
