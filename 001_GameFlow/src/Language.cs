using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A language for localization purposes: the system language and its two-letter code ("en",
	/// "es"...), the code that localized texts are kept under.
	/// </summary>
	public class Language
	{
		static Dictionary<SystemLanguage, Language> instances = new Dictionary<SystemLanguage, Language>();

		public SystemLanguage systemLanguage { get; private set; }

		public string code { get; private set; }

		Language(SystemLanguage systemLanguage, string code)
		{
			this.systemLanguage = systemLanguage;
			this.code = code;
		}

		/// <summary>
		/// The single instance for each system language.
		/// </summary>
		public static Language GetInstance(SystemLanguage l)
		{
			Language language;
			if (!instances.TryGetValue(l, out language))
			{
				language = new Language(l, GetCode(l));
				instances[l] = language;
			}
			return language;
		}

		static string GetCode(SystemLanguage l)
		{
			switch (l)
			{
				case SystemLanguage.English: return "en";
				case SystemLanguage.French: return "fr";
				case SystemLanguage.German: return "de";
				case SystemLanguage.Spanish: return "es";
			}
			return "";
		}
	}
}
