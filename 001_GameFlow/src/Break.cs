/*
 * Stops the current action block by calling Break on the container, but only when that container
 * implements IActionContainer; otherwise nothing happens.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Stops the execution of the current block of actions.")]
	[Help("es", "Detiene la ejecución del bloque de acciones actual.")]
	[AddComponentMenu("GameFlow/Flow Control/Break")]
	
	public class Break : Action, IExecutableInEditor
	{
		#region Lifecycle
		
		public override void Execute()
		{
			IActionContainer c = container as IActionContainer;
			if(c != null)
				c.Break();
		}
		
		protected override void OnReset()
		{
			Collapse();
		}
	
		#endregion
	}
}
