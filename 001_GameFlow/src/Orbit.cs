using UnityEngine;

namespace GameFlow
{
	/// Rotates the target Transform around the specified pivot.
	/// <summary>
	/// Orbita hasta un pivote.
	/// </summary>
	/// <para>Rotat el @UnityManual{Transform} especificado alrededor de un pivote.</para>
	[AddComponentMenu("GameFlow/Actions/Orbit")]
	[Help("en", "Rotates the target @UnityManual{Transform} around the specified pivot.")]
	[Help("es", "Rotat el @UnityManual{Transform} especificado alrededor de un pivote.")]
	public class Orbit : TimeAction, IExecutableInEditor
	{
		[SerializeField] Axis _axis = Axis.Y;
		[SerializeField] float _angle = 360.0f;
		[SerializeField] float _multiplier = 1.0f;
		[SerializeField] Transform _target;
		[SerializeField] Variable _targetVar;
		[SerializeField] Transform _pivot;
		[SerializeField] Variable _pivotVar;
		[SerializeField] Variable _axisVar;
		[SerializeField] Variable _angleVar;
		[SerializeField] Variable _multiplierVar;

		bool _finished;
		Transform _targetTransform;
		Transform _pivotTransform;
		float _toAngle;
		Vector3 _axisDirection;
		float _lastAngle;

		/// The object to orbit around the pivot.
		/// <summary>
		/// Objeto a mover.
		/// </summary>
		/// <para>El objeto, @UnityManual{Transform}, que será rotado alrededor del objeto pivote.</para>
		public Transform target { get { return _targetVar.GetValueAsComponent(_target, typeof(Transform)) as Transform; } }
		
		/// The pivot around which the target Transform will orbit.
		/// <summary>
		/// Objeto pivote.
		/// </summary>
		/// <para>El objeto, @UnityManual{Transform}, alrededor del cual el objetivo será rotado.</para>
		public Transform pivot { get { return _pivotVar.GetValueAsComponent(_pivot, typeof(Transform)) as Transform; } }
		
		/// The direction in the object's geometry that will be rotated around the pivot.
		/// <summary>
		/// La @GameFlow{Axis} alrededor de la que se rotará.
		/// </summary>
		/// <para>La direction con respecto al objeto objetivo, @UnityManual{Transform}, que será rotada alrededor del eje indicado.</para>
		public Axis axis { get { return (Axis)_axisVar.GetValue(_axis); } }

		/// The direction in world coordinates that corresponds to the specified object's current direction.
		/// <summary>
		/// La dirección.
		/// </summary>
		/// <para>La dirección en coordenadas de mundo que corresponde a la indicada en coordenadas locales de objeto.</para>
		public Vector3 axisDirection { get { return TransformUtils.GetAxisDirection(axis); } }

		/// The amount of degrees to rotate around the pivot.
		/// <summary>
		/// La cantidad de grados a rotar.
		/// </summary>
		/// <para>La cantidad de grados que será rotado el objetivo, @UnityManual{Transform}, alrededor del pivote.</para>
		public float angle { get { return _angleVar.GetValue(_angle); } }

		/// Multiples the amount of degrees rotated.
		/// <summary>
		/// Multiplicar ángulo.
		/// </summary>
		/// <para>El ángulo de rotación será multiplicado por este valor.</para>
		public float multiplier { get { return _multiplierVar.GetValue(_multiplier); } }

		protected override void OnReset ()
		{
			base.OnReset();
			// Resetting makes the object holding this action the default target.
			_target = gameObject.GetComponent<Transform>();
		}

		/// Prepare the orbit action.
		/// <summary>
		/// Prepara la rotación.
		/// </summary>
		/// <para>Prepara la rotación alrededor del objeto pivote.</para>
		public override void FirstStep()
		{
			//Setup
			_finished = false;
			_targetTransform = target;
			_pivotTransform = pivot;
			if (_targetTransform == null || _pivotTransform == null) {
				_finished = true;
				return;
			}
			// With zero duration, or outside play mode, the whole angle is applied at once and the
			// action ends in the same step.
			if (duration == 0.0f || !Application.isPlaying) {
				_targetTransform.RotateAround (_pivotTransform.position, axisDirection, angle * multiplier);
				_finished = true;
				return;
			}
			// Target angle, axis and pivot are fixed here, so changes to their variables during
			// the orbit have no effect; the pivot position is still read each frame.
			_toAngle = angle * multiplier;
			_axisDirection = axisDirection;
			// Starting from zero makes the first step rotate only the part of the angle reached so
			// far.
			_lastAngle = 0;
			base.FirstStep();
		}

		/// Updates the rotation for the current frame.
		/// <summary>
		/// Realiza la rotación.
		/// </summary>
		/// <para>Actualiza la rotación para el fotograma actual.</para>
		public override void Step()
		{
			float timeDelta = timer.elapsedTimeDelta;
			// A target or pivot destroyed during the orbit ends the action.
			if (_targetTransform == null || _pivotTransform == null) {
				_finished = true;
				return;
			}
			// Each step rotates only the difference from the previous step: with 360 degrees,
			// going from 0.25 to 0.5 of the time rotates by 90.
			float angle = _toAngle * timeDelta;
			float deltaAngle = angle - _lastAngle;
			_targetTransform.RotateAround (_pivotTransform.position, _axisDirection, deltaAngle);
			_lastAngle = angle;
		}

		/// Specifies if the orbit has finished.
		/// <summary>
		/// Verifica la finalización.
		/// </summary>
		/// <para>Comprueba si la rotación ha llegado a su fin.</para>
		/// <returns>'True' si la rotación ha terminado o 'false' en caso contrario.</returns>
		public override bool Finished () {
			// Ends early on a missing object or instant rotation, otherwise when the timer runs
			// out.
			return _finished || base.Finished();
		}
	}
}
