using UnityEngine;

namespace GameFlow
{
	/// Contained actions are repeated until an action of type GameFlow.Break is encountered.
	/// <summary>
	/// Bucle.
	/// </summary>
	/// <para>Ejecuta las acciones contenidas repetidamente hasta una accion Break.</para>
	[Help("en", "Executes the contained actions repeately until a Break action.")]
	[Help("es", "Ejecuta las acciones contenidas repetidamente hasta una accion Break.")]
	[AddComponentMenu("GameFlow/Flow Control/Loop")]
	public class Loop : While
	{
		/// Determines if contained actions should be executed or not.
		/// <summary>
		/// Determina la ejecución del componente.
		/// </summary>
		/// <para>Determina si las acciones contenidas deben ser ejecutadas o no.</para>
		/// <param name="defaultResult">Determina si la ejecución es permitida o no.</param>
		public override bool Evaluate(bool defaultResult) { return true; }
	}
}
