using UnityEngine;
#if MOONSHARP
using MoonSharp.Interpreter;
#endif

namespace GameFlow {
	//! \ingroup Actions
	//! __Limit Velocity:__ Limits the velocity of the specified object.
	//!
#if MOONSHARP
	[MoonSharpUserData]	
#endif
	[Help("es", "Limita la velocidad del objeto especificado.")]
	[Help("en", "Limits the velocity of the specified object.")]
	[AddComponentMenu("GameFlow/Actions/Limit Velocity")]
	public class LimitVelocity : Action {

		[SerializeField]
		private Rigidbody _target;

		[SerializeField]
		private Variable _targetVar = null;

		[SerializeField]
		private float _min = 0;

		[SerializeField]
		private Variable _minVar;

		[SerializeField]
		private Variable _maxVar;

		[SerializeField]
		private float _max = 1;

		protected override void OnReset()
		{
			_target = GetComponent<Rigidbody>();
		}

		public override void Setup()
		{
		}

		public override void Execute()
		{
			var r = _target;
			if (r == null)
			{
				r = _targetVar.GetValueAsComponent(_target, typeof(Rigidbody)) as Rigidbody;
			}
			if (r != null)
			{
				Execute(r, _minVar.GetValue(_min), _maxVar.GetValue(_max));
			}
		}

		public static void Execute(Rigidbody rb, float min, float max)
		{
			float speed;
			// Do not touch if velocity is zero to avoid normalize[zero] = infinity
			if (!Mathf.Approximately(rb.velocity.magnitude, 0))
			{
				speed = Mathf.Clamp(rb.velocity.magnitude, min, max); 
				// Apply speed
				rb.velocity = rb.velocity.normalized * speed;
			}
		}
	}
}
