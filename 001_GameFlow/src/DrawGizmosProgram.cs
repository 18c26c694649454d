using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base of the programs run when the engine draws gizmos. C# forbids the class
	/// @GameFlow{OnDrawGizmos} a method of its own name, so it takes the engine's message from here.
	/// </summary>
	public abstract class DrawGizmosProgram : Program
	{
		void OnDrawGizmos()
		{
			Restart();
			Step();
		}
	}
}
