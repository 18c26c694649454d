using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A program executed, if enabled, every time the engine draws the gizmos.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Draw Gizmos")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed, if enabled, every time the gizmos are drawn.")]
	[Help("es", "Programa que se ejecutará, si está activo, cada vez que se dibujen los gizmos.")]
	public class OnDrawGizmos : DrawGizmosProgram
	{
		/// <summary>
		/// Takes the place of Program's Update, so the program runs only when gizmos are drawn.
		/// </summary>
		void Update() {}

		protected override bool WillFireEventOnProgramFinished()
		{
			return false;
		}
	}
}
