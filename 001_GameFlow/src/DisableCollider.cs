/*
 * Turns off one Collider resolved from a field or a Variable. A missing collider, or a value that
 * is not a Collider, does nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables the specified Collider component.")]
	[Help("es", "Deshabilita el componente Collider especificado.")]
	[AddComponentMenu("GameFlow/Actions/Disable Collider")]
	
	public class DisableCollider : Action, IExecutableInEditor
	{
		#region Execution
		
		public override void Execute()
		{
			// The Variable is asked for a Collider component, and a failed as cast hands null to
			// the static Execute.
			DisableCollider.Execute(_targetVar.GetValueAsComponent(_target, typeof(Collider)) as Collider);
		}

		public static void Execute(Collider collider)
		{
			if(collider != null)
				collider.enabled = false;
		}
		
		#endregion
		#region Serialized fields
		
		[SerializeField] private Collider 	_target;
		[SerializeField] private Variable	_targetVar;

		#endregion
	}
}
