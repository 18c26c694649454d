using UnityEngine;


namespace GameFlow
{
	/// <summary>
	/// es@Invierte el estado de activacion del @UnityManual{GameObject} especificado.
	/// en@Toggles the activation state of the specified @UnityManual{GameObject}.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Toggle GameObject Activation")]
	[Help("en", "Toggles the activation state of the specified @UnityManual{GameObject}.", null)]
	[Help("es", "Invierte el estado de activacion del @UnityManual{GameObject} especificado.", null)]
	public class ToggleGameObjectActivation : Action, IExecutableInEditor
	{
		[SerializeField] private GameObject _target;
		[SerializeField] private Variable _targetVar;		// GameObject


		/// <summary>
		/// The variable's value takes precedence; a non-GameObject value gives null.
		/// </summary>
		public GameObject target {
			get { return _targetVar.GetValue(_target) as GameObject; }
		}
		
		
		// Objects that start inactive are registered with OnActivate before one is toggled on.
		public override void Setup()
		{
			OnActivate.RegisterAllInactiveAsListeners();
		}
		
		
		// Execute the action.
		public override void Execute()
		{
			// Flips activeSelf rather than activeInHierarchy, so an object under an inactive
			// parent is toggled on its own flag.
			GameObject gameObject = target;
			if (gameObject != null) {
				gameObject.SetActive(!gameObject.activeSelf);
			}
		}
	}
}
