/*
 * Disables one Behaviour component resolved from a field or a Variable. The static Execute ignores
 * null and is shared with DisableBehavioursInList.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disables the specified Behaviour component.")]
	[Help("es", "Desactiva el componente de comportamiento (Behaviour) especificado.")]
	[AddComponentMenu("GameFlow/Actions/Disable Behaviour")]
	
	public class DisableBehaviour : Action, IExecutableInEditor
	{
		#region Execution
		
		public override void Execute()
		{
			// GetValueAsComponent is asked for a Behaviour; a result of any other type becomes
			// null through the as cast.
			DisableBehaviour.Execute(_targetVar.GetValueAsComponent
				(_target, typeof(Behaviour)) as Behaviour);
		}

		public static void Execute(Behaviour behaviour)
		{
			if(behaviour != null)
				behaviour.enabled = false;
		}
		
		#endregion
		#region Serialized fields

		[SerializeField] private Behaviour 	_target;
		[SerializeField] private Variable	_targetVar;

		#endregion
	}
}
