using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A program that, like a plain one, stays idle until it is executed, and stays enabled after
	/// finishing.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/Macro")]
	[Help("en", "Defines a sequence of actions that will stay idle until explicitly executed.")]
	[Help("es", "Define una secuencia de acciones que se mantendrá inactiva hasta que sea explícitamente ejecutada.")]
	public class Macro : Program
	{
	}
}
