using UnityEngine;

namespace GameFlow
{
	/// Pauses the game.
	/// <summary>
	/// Pause del juego.
	/// </summary>
	/// <para>Pone el juego en pausa.</para>
	[Help("en", "Pauses the game.")]
	[Help("es", "Pone el juego en pausa.")]
	[AddComponentMenu("GameFlow/Actions/Pause Game")]
	public class PauseGame : Action
	{
		static LocalizedString alreadyPaused = LocalizedString.Create()
			.Add("en", "Ignoring 'Game Pause' action: Game already paused.")
			.Add("es", "Ignorando acción 'Game Pause': El juego ya está en pausa.");

		/// Executes this action.
		/// <summary>
		/// Ejecuta esta acción.
		/// </summary>
		/// <para>Ejecuta el comando de pausa de juego.</para>
		public override void Execute()
		{
			// A repeated pause only adds a warning; Pause is still called.
			if (Game.paused)
				Log.Warning(alreadyPaused);
			Game.Pause();
		}
	}
}
