using UnityEngine;

namespace GameFlow
{
	/// Start the playback of the specified animation (@UnityManual{Animation} or @UnityManual{Animator}).
	/// <summary>
	/// Reproduce la animación.
	/// </summary>
	/// <para>Comienza a reproducir la animación (@UnityManual{Animation} o @UnityManual{Animator}) especificada.</para>
	[AddComponentMenu("GameFlow/Actions/Play Animation")]
	[Help("en", "Start the playback of the specified animation (@UnityManual{Animation} or @UnityManual{Animator}).")]
	[Help("es", "Comienza a reproducir la animación (@UnityManual{Animation} o @UnityManual{Animator}) especificada.")]
	public class PlayAnimation : Action
	{
		[SerializeField] TargetType _targetType = TargetType.Animation;
		[SerializeField] Animation _anim;
		[SerializeField] Variable _animVar;
		[SerializeField] string _clipName = string.Empty;
		[SerializeField] WrapMode _wrapMode;
		[SerializeField] float _speed = 1;
		[SerializeField] Variable _speedVar;
		[SerializeField] AnimationClip _clip;
		[SerializeField] Variable _clipVar;
		[SerializeField] int _clipIndex = 0;
		[SerializeField] Animator _animator;
		[SerializeField] Variable _animatorVar;
		[SerializeField] string _stateName = string.Empty;
		[SerializeField] Variable _stateNameVar;
		[SerializeField] float _transitionDuration = 0;
		[SerializeField] Variable _transitionDurationVar;
		[SerializeField] bool _restart = false;
		[SerializeField] Variable _restartVar;

		/// The possible types of animation targets.
		/// <summary>
		/// Tiposde animación.
		/// </summary>
		/// <para>Los tipos de objetivos de animación que se pueden reproducir.</para>
		public enum TargetType { 
			/// Animation component.
			/// <summary>
			/// Componente de animación.
			/// </summary>
			/// <para>Componente de animación @UnityManual{Animation}.</para>
			Animation,

			/// Animator component.
			/// <summary>
			/// Componente de animación.
			/// </summary>
			/// <para>Componente de animación @UnityManual{Animator}.</para>
			Animator
		}

		/// The animation.
		/// <summary>
		/// La animación.
		/// </summary>
		/// <para>La animación que se va a reproducir.</para>
		public Animation target { get { return _animVar.GetValueAsComponent(_anim, typeof(Animation)) as Animation; } }
		
		/// The animation clip.
		/// <summary>
		/// El clip de animación.
		/// </summary>
		/// <para>El clip de animación a reproducir.</para>
		public AnimationClip clip { get { return _clipVar.GetValue(_clip) as AnimationClip; } }

		/// The Animator component.
		/// <summary>
		/// El componente Animator.
		/// </summary>
		/// <para>El componente Animator con el que se trabaja.</para>
		public Animator animator { get { return _animatorVar.GetValueAsComponent(_animator, typeof(Animator)) as Animator; } }
		
		/// The state to play in the Animator.
		/// <summary>
		/// El estado para reproducir.
		/// </summary>
		/// <para>El estado del Animator que se reproducirá.</para>
		public string state { get { return _stateNameVar.GetValue(_stateName); } }

		/// The duration that the transition will last.
		/// <summary>
		/// La duración de la transición.
		/// </summary>
		/// <para>La duración que durará la transición entre un estado y otro en un Animator.</para>
		public float transitionDuration { get { return _transitionDurationVar.GetValue(_transitionDuration); } }

		/// Whether to play the state or not if already playing.
		/// <summary>
		/// Estado inicial.
		/// </summary>
		/// <para>Si se quiere o no jugar el estado del Animator en caso de que ya esté reproduciéndose.</para>
		public bool restart { get { return _restartVar.GetValue(_restart); } }
		
		/// Executes this action.
		/// <summary>
		/// Ejecuta esta acción.
		/// </summary>
		/// <para>Ejecuta la acción. Reproduce la animación indicada.</para>
		public override void Execute()
		{
			switch (_targetType) {
			case TargetType.Animation:
				// The speed is read only for Animation targets; Animator targets use state,
				// transition duration and restart instead.
				Execute(target, clip, _wrapMode, _speedVar.GetValue(_speed));
				break;
			case TargetType.Animator:
				Execute(animator, state, transitionDuration, restart);
				break;
			}
		}

		/// Plays the specified animation clip in the given Animation.
		/// <summary>
		/// Reproduce la animación.
		/// </summary>
		/// <para>Reproduce el clip de animación indicado en el objeto de animación especificado.</para>
		/// <param name="animation">La animación.</param>
		/// <param name="clip">El clip de animación a reproducir.</param>
		/// <param name="wrapMode">Modo de reproducción.</param>
		/// <param name="speed">Velocidad de reproducción.</param>
		public static void Execute(Animation animation, AnimationClip clip, WrapMode wrapMode, float speed)
		{
			if (animation == null)
				return;
			if (clip == null)
				return;
			// Speed and wrap mode are set before Play so the clip starts with them.
			AnimationUtils.SetAnimationSpeed(animation, speed);
			animation.wrapMode = wrapMode;
			// The clip is played by name, so it must already be one of the clips of this
			// Animation.
			animation.Play(clip.name);
		}

		/// Plays the specified state in the given animator and transition duration.
		/// <summary>
		/// Reproduce la animación.
		/// </summary>
		/// <para>Reproduce el estado en el animator y con la duración de transición especificada.</para>
		/// <param name="animator">El objeto @UnityManual{Animator}.</param>
		/// <param name="state">Nombre del estado.</param>
		/// <param name="transitionDuration">Duración de la transición.</param>
		/// <param name="restart">Si se quiere o no jugar el estado del animator en caso de que ya se esté reproduciendo.</param>
		public static void Execute(Animator animator, string state, float transitionDuration, bool restart)
		{
			if (animator == null)
				return;
			if (!restart)
			{
				// Only layer 0 is checked; without restart a state already playing there is left
				// running.
				if (animator.GetCurrentAnimatorStateInfo(0).IsName(state))
					return;
			}
			// Cross-fades on layer 0 from normalized time 0, so the state always starts from the
			// beginning.
			animator.CrossFade(state, transitionDuration, 0, 0);
		}
	}
}
