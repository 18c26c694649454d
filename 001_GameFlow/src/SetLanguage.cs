/*
 * Switches the current localization language by setting GameSettings.language to the Language
 * instance for the chosen SystemLanguage, which is resolved through _languageVar from _language.
 * OnReset starts _language at the localization settings' default language.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("es", "Establece el idioma a utilizar para propósitos de localización.")]
	[Help("en", "Sets the current language for localization purposes.")]
	[AddComponentMenu("GameFlow/Actions/Set Language")]
	public class SetLanguage : GameFlow.Action, IExecutableInEditor
	{
		[SerializeField]
		private SystemLanguage _language;
		[SerializeField]
		private Variable _languageVar;

		public SystemLanguage language
		{
			get
			{
				return (SystemLanguage) _languageVar.GetValue(_language);
			}
		}

		protected override void OnReset()
		{
			_language = LocalizationSettings.GetDefaultLanguage().systemLanguage;
		}

		public override void Execute()
		{
			GameSettings.language = Language.GetInstance(language);
		}
	}
}
