/*
 * Removes a GameObject resolved from a field or a Variable. The static Execute checks for a
 * PoolStamp; with one, the object is handed back through ps.pool.ReleaseObject, and without one it
 * goes to UnityEngine.Object.DestroyObject. DestroyGameObjectsInList reuses this routine.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Destroys a @UnityManual{GameObject} or releases it in case it belonged to a @GameFlow{Pool}.")]
	[Help("es", "Destruye un @UnityManual{GameObject} o lo libera en caso de que provenga de un @GameFlow{Pool}.")]
	[AddComponentMenu("GameFlow/Actions/Destroy")]
	
	public class Destroy : Action, IExecutableInEditor
	{
		#region Serialized fields

		[SerializeField] private GameObject		_target;
		[SerializeField] private Variable		_targetVar;

		#endregion
		#region Properties
		
		public GameObject target
		{
			get { return _targetVar.GetValue(_target) as GameObject; }
		}

		#endregion
		#region Execution

		public override void Execute()
		{
			GameFlow.Destroy.Execute(target);
		}

		public static void Execute(GameObject target)
		{
			// A null target does nothing.
			if(target == null)
				return;
			
			var ps = target.GetComponent<PoolStamp>();
			if(ps == null)
				UnityEngine.Object.DestroyObject(target);
			else ps.pool.ReleaseObject(target);
		}

		#endregion
	}
}
