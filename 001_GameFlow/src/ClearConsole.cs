using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Declares no members here; all behaviour comes from the Action base.
	/// </summary>
	[Help("en", "Clears the debug console.")]
	[Help("es", "Borra la consola de depuración.")]
	[AddComponentMenu("GameFlow/Actions/Clear Console")]
	
	public class ClearConsole : Action, IExecutableInEditor
	{

	}
}
