/*
 * Calls Debug.ClearDeveloperConsole on execution; it has no settings and implements
 * IExecutableInEditor.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Clears the engine's console.
	/// </summary>
	[Help("en", "Clears the debug console.")]
	[Help("es", "Borra la consola de depuración.")]
	[AddComponentMenu("GameFlow/Actions/Clear Console")]
	
	public class ClearConsole : Action, IExecutableInEditor
	{
		public override void Execute()
		{
			Debug.ClearDeveloperConsole();
		}
	}
}
