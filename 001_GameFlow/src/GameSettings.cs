namespace GameFlow
{
	/// <summary>
	/// Settings of the running game.
	/// </summary>
	public static class GameSettings
	{
		/// <summary>
		/// The current language for localization purposes: localized texts are shown in it.
		/// </summary>
		public static Language language { get; set; } = LocalizationSettings.GetDefaultLanguage();
	}
}
