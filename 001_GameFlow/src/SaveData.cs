namespace GameFlow {

using UnityEngine;

/// Saves the persistent data.
[AddComponentMenu("GameFlow/Actions/Save Data")]
[Help("en", "Saves the persistent data.")]
[Help("es", "Guarda los datos persistentes.")]
public class SaveData: Action, IExecutableInEditor {

    /// Executes the action.
    public override void Execute() {
        // This writes pending PlayerPrefs changes to disk right away, and it also runs in the
        // editor.
        PlayerPrefs.Save();
    }
}

}
