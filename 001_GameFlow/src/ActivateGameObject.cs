/*
 * Turns on a single GameObject. The instance Execute resolves the target through the target
 * property and passes it to the static Execute, which any caller can use directly. Setup first
 * calls OnActivate.RegisterAllInactiveAsListeners.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Activates the specified @UnityManual{GameObject}.")]
	[Help("es", "Activa el @UnityManual{GameObject} especificado.")]
	[AddComponentMenu("GameFlow/Actions/Activate GameObject")]
	
	public class ActivateGameObject : Action, IExecutableInEditor
	{
		#region Properties

		public GameObject target
		{
			// The Variable's result is cast with as, so a value that is not a GameObject comes
			// back as null rather than throwing.
			get { return _targetVar.GetValue(_target) as GameObject; }
		}

		#endregion
		#region Serialized fields

		[SerializeField] private GameObject 	_target;
		[SerializeField] private Variable		_targetVar;

		#endregion
		#region Lifecycle

		public override void Setup()
		{
			OnActivate.RegisterAllInactiveAsListeners();
		}

		#endregion
		#region Execution

		public override void Execute()
		{
			Execute(target);
		}

		public static void Execute(GameObject go)
		{
			// A null target, including one that failed the cast above, is a silent no-op.
			if(go == null)
				return;

			go.SetActive(true);
		}

		#endregion
	}
}
