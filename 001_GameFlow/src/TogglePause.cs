using UnityEngine;


namespace GameFlow
{
	/// <summary>
	/// es@Reanuda el juego si estaba en pausa, en caso contrario lo pone en pausa.
	/// en@Resumes the game if it was paused, otherwise pauses the game.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Toggle Pause")]
	[Help("es", "Reanuda el juego si estaba en pausa, en caso contrario lo pone en pausa.", null)]
	[Help("en", "Resumes the game if it was paused, otherwise pauses the game.", null)]
	public class TogglePause : Action
	{
		public override void Execute()
		{
			// Game keeps the pause state; each run flips it.
			Game.TogglePause();
		}
	}
}
