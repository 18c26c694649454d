/*
 * Resumes the game through Game.Resume and logs a localized warning on this GameObject when the
 * game was not paused.
 */
namespace GameFlow {

using UnityEngine;

/// Resumes the game if it was paused.
[AddComponentMenu("GameFlow/Actions/Resume Game")]
[Help("en", "Resumes the game if it was paused.")]
[Help("es", "Reanuda el juego si estaba en pausa.")]
public class ResumeGame: Action {

    static LocalizedString nonPaused = LocalizedString.Create()
        .Add("en", "Ignoring 'Resume Game' action: Game is not paused.")
        .Add("es", "Ignorando acción 'Resume Game': El juego no está en pausa.");

    /// Executes the action.
    public override void Execute() {
        // The warning only informs; Game.Resume still runs after it.
        if (!Game.paused) {
            Log.Warning(nonPaused, gameObject);
        }

        Game.Resume();
    }

}

}
