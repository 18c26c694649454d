using UnityEngine;

namespace GameFlow
{
	/// Pauses the Unity Editor.
	/// <summary>
	/// Pausa el editor.
	/// </summary>
	/// <para>Pone en pausa el editor de Unity.</para>
	[Help("en", "Pauses the Unity Editor.")]
	[Help("es", "Pone en pausa el editor de Unity.")]
	[AddComponentMenu("GameFlow/Actions/Pause Editor")]
	public class PauseEditor : Action, IYielder
	{
		/// A proxy to handle Unity Editor pause actions.
		/// <summary>
		/// Proxy para la pausa.
		/// </summary>
		/// <para>Un proxy para controlar este tipo de acciones.</para>
		public static IActionProxy proxy;

		/// Executes this action.
		/// <summary>
		/// Ejecuta la acción.
		/// </summary>
		/// <para>Ejecuta esta acción.</para>
		public override void Execute()
		{
			// Delegate to proxy
			if (proxy != null)
				proxy.Execute(this);
		}

		// IYielder implementation

		/// Locks execution.
		/// <summary>
		/// Bloquea la ejecución.
		/// </summary>
		/// <para>Bloquea la ejecución en este punto.</para>
		public void Yield() {}
	}
}
