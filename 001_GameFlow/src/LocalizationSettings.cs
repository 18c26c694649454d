using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// The project's localization settings.
	/// </summary>
	public static class LocalizationSettings
	{
		/// <summary>
		/// The language the project's texts are written in first.
		/// </summary>
		public static SystemLanguage defaultLanguage = SystemLanguage.English;

		public static Language GetDefaultLanguage()
		{
			return Language.GetInstance(defaultLanguage);
		}
	}
}
