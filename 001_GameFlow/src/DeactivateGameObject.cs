/*
 * Turns off one GameObject resolved from a field or a Variable. A missing target, or a value that
 * is not a GameObject, does nothing.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Deactivates the specified @UnityManual{GameObject}.")]
	[Help("es", "Desactiva el @UnityManual{GameObject} especificado.")]
	[AddComponentMenu("GameFlow/Actions/Deactivate GameObject")]
	
	public class DeactivateGameObject : Action, IExecutableInEditor
	{
		#region Properties
		
		public GameObject target
		{
			get { return _targetVar.GetValue(_target) as GameObject; }
		}

		#endregion
		#region Serialized fields
		
		[SerializeField] private GameObject 	_target;
		[SerializeField] private Variable		_targetVar;
		
		#endregion
		#region Execution
		
		public override void Execute()
		{
			GameObject go = target;
			// A failed cast in the target property arrives here as null.
			if(go != null)
				go.SetActive(false);
		}
		
		#endregion
	}
}
