using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base of the programs run when the engine draws gizmos. C# forbids the class
	/// @GameFlow{OnDrawGizmos} a method of its own name, so it takes the engine's messages from here.
	/// </summary>
	public abstract class DrawGizmosProgram : Program
	{
		/// <summary>
		/// Whether the gizmos being drawn are the selected object's, so that the draw actions pick
		/// their selected colour.
		/// </summary>
		public static bool selected { get; private set; }

		void OnDrawGizmos()
		{
			Restart();
			Step();
		}

		/// <summary>
		/// Runs the program again, after OnDrawGizmos, when the object is selected.
		/// </summary>
		void OnDrawGizmosSelected()
		{
			selected = true;
			OnDrawGizmos();
			selected = false;
		}
	}
}
