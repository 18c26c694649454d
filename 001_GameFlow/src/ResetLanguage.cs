namespace GameFlow {

using UnityEngine;

/// Sets the default language as the current for localization purposes.
[AddComponentMenu("GameFlow/Actions/Reset Language")]
[Help("en", "Sets the default language as the current for localization purposes.")]
[Help("es", "Establece el idioma por defecto como el idioma a usar para localización.")]
public class ResetLanguage: Action, IExecutableInEditor {

    /// Executes the action.
    public override void Execute() {
        // This sets the global game setting and affects all localized text, not only this object.
        GameSettings.language = LocalizationSettings.GetDefaultLanguage();
    }
}

}
