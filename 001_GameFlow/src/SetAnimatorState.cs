using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Changes the state of the specified @UnityManual{Animator}.
	/// </summary>
	[UnityEngine.AddComponentMenu("GameFlow/Actions/Set Animator State")]
	[Help("en", "Changes the state of the specified @UnityManual{Animator}.")]
	[Help("es", "Cambia el estado del @UnityManual{Animator} especificado.")]
	public class SetAnimatorState : Action, IExecutableInEditor {
	
		/// <summary>
		/// The variable, when set, takes precedence over the inspector field; either may yield
		/// null, which Execute treats as a no-op.
		/// </summary>
		public Animator animator {
			get {
				return this._targetVar.GetValueAsComponent(this._target, typeof(Animator)) as Animator;
			}
		}
		
		public string state {
			get {
				return this._stateVar.GetValue(this._state, (string)null);
			}
		}
		
		public float transitionDuration {
			get {
				return this._transitionDurationVar.GetValue(this._transitionDuration);
			}
		}
		
		public bool restart {
			get {
				return this._restartVar.GetValue(this._restart);
			}
		}
		
		// Inspector fields
		[UnityEngine.SerializeField]
		private UnityEngine.Animator _target;
		[UnityEngine.SerializeField]
		private Variable _targetVar;
		/// <summary>
	/// The name of the state to switch to.
	/// </summary>
		[UnityEngine.SerializeField]
		private string _state;
		[UnityEngine.SerializeField]
		private Variable _stateVar;
		/// <summary>
	/// The duration in seconds of the transition to the new state.
	/// </summary>
		[UnityEngine.SerializeField]
		private float _transitionDuration;
		[UnityEngine.SerializeField]
		private Variable _transitionDurationVar;
		/// <summary>
	/// Should the switch occur if the animator is already in the specified state?
	/// </summary>
		[UnityEngine.SerializeField]
		private bool _restart;
		[UnityEngine.SerializeField]
		private Variable _restartVar;
		
		public override void Execute() {
			SetAnimatorState.Execute(this.animator, this.state, this.transitionDuration, this.restart);
		}
		
		/// <summary>
		/// Static so other code can switch a state without an action instance; a null animator is
		/// silently ignored.
		/// </summary>
		public static void Execute(Animator animator, string state, float transitionDuration, bool restart) {
			if (animator == null) {
				return;
			}
			// Only layer 0 is checked, matching the layer passed to CrossFade below.
			if (!restart) {
				if (animator.GetCurrentAnimatorStateInfo(0).IsName(state)) {
					return;
				}
			}
			// Fades on layer 0 starting the target state from its beginning (normalized time 0).
			animator.CrossFade(state, transitionDuration, 0, 0.0f);
		}
	}
}
