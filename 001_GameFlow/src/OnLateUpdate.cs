using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A program executed, if enabled, every frame after all the updates.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Late Update")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed, if enabled, every frame after all the updates.")]
	[Help("es", "Programa que se ejecutará, si está activo, en cada fotograma después de todas las actualizaciones.")]
	public class OnLateUpdate : Program
	{
		/// <summary>
		/// Takes the place of Program's Update, so the program runs only in LateUpdate.
		/// </summary>
		void Update() {}

		void LateUpdate()
		{
			Restart();
			Step();
		}

		protected override bool WillFireEventOnProgramFinished()
		{
			return false;
		}
	}
}
