using UnityEngine;
using Object = UnityEngine.Object;
#if MOONSHARP
using MoonSharp.Interpreter;
#endif

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Actions/Interpolate")]
	
	//! \ingroup Actions
	///
	//! __Interpolate:__ Interpolates the specified @UnityManual{Transform} component to match another.
	//!
#if MOONSHARP
	[MoonSharpUserData]	
#endif
	[Help("en", "Interpolates the specified " +
	            "@UnityManual{Transform} " +
	            "component to match another.")]
	
	//! __Interpolar:__ Interpola el componente @UnityManual{Transform} especificado hasta encajar con otro dado.
	//!
	[Help("es", "Interpola el componente " +
	            "@UnityManual{Transform} " +
	            "especificado hasta encajar con otro dado.")]
	public class Interpolate : TimeAction, IExecutableInEditor
	{
		public enum TargetType { Vector3, Transform }

		[SerializeField]
		private Transform _target;

		[SerializeField]
		private Variable _targetVar = null;

		[SerializeField]
		private Transform _toTarget;

		[SerializeField]
		private Variable _toTargetVar = null;

		[SerializeField]
		private Vector3 _toPosition;

		[SerializeField]
		private Variable _toPositionVar = null;

		[SerializeField]
		private Vector3 _toRotation;

		[SerializeField]
		private Variable _toRotationVar = null;

		[SerializeField]
		private Vector3 _toScale = new Vector3(1.0f, 1.0f, 1.0f);

		[SerializeField]
		private Variable _toScaleVar = null;

		[SerializeField]
		private TargetType _positionTargetType = TargetType.Transform;

		[SerializeField]
		private TargetType _rotationTargetType = TargetType.Transform;

		[SerializeField]
		private TargetType _scaleTargetType = TargetType.Transform;

		[SerializeField]
		private bool _relative = false;

		[SerializeField]
		private Space _space = Space.World;

		[SerializeField]
		private Variable _spaceVar = null;

		[SerializeField]
		private float _multiplier = 1.0f;

		[SerializeField]
		private Variable _multiplierVar = null;

		[SerializeField]
		private int _interpolation = 7;

		[SerializeField]
		private Variable _interpolationVar = null;

		[SerializeField]
		private EasingType _easingType = EasingType.QuadraticInOut;

		protected bool _finished = false;

		protected Transform _t1;

		protected Transform _t2;

		protected Vector3 startPosition;

		protected Vector3 startRotation;

		protected Vector3 startScale;

		protected bool interpolatePosition;

		protected bool interpolateRotation;

		protected bool interpolateScale;

		protected Vector3 toPosition;

		protected Vector3 toRotation;

		protected Vector3 toScale;

		//! The target @UnityManual{Transform}
		//!
		public Transform target
		{
			get { return _targetVar.GetValueAsComponent(_target, typeof(Transform)) as Transform; }
		}

		//! The @GameFlow{Action.toTarget|to target} @UnityManual{Transform}
		//!
		public Transform toTarget
		{
			get { return _toTargetVar.GetValueAsComponent(_toTarget, typeof(Transform)) as Transform; }
		}

		protected TargetType positionTargetType
		{
			get { return _positionTargetType; }
			set { _positionTargetType = value; }
		}

		protected TargetType rotationTargetType
		{
			get { return _rotationTargetType; }
			set { _rotationTargetType = value; }
		}

		protected TargetType scaleTargetType
		{
			get { return _scaleTargetType; }
			set { _scaleTargetType = value; }
		}

		protected bool relative
		{
			get { return _relative; }
			set { _relative = value; }
		}

		//! The @UnityManual{Space|coordinate system} used
		//!
		public Space space
		{
			get { return (Space)_spaceVar.GetValue(_space); }
		}

		//! The @Interpolate.multiplier|multiplier} value
		//!
		public float multiplier
		{
			get { return _multiplierVar.GetValue(_multiplier); }
		}

		//! The @Interpolate.Interpolation|interpolation} mode
		//!
		public Interpolation interpolation
		{
			get { return (Interpolation)_interpolationVar.GetValue(_interpolation); }
			set 
			{
				_interpolation = (int)value;
				_interpolationVar = null;
			}
		}

		//! The @Interpolate.EasingType|easing type} used
		//!
		protected EasingType easingType
		{
			get { return _easingType; }
			set { _easingType = value; }
		}

		protected override void OnReset()
		{
			base.OnReset();
			_target = GetComponent<Transform>();
		}

		protected virtual void SetupTargetValues()
		{
			if (relative)
			{
				toPosition = (space == Space.Self ? _t1.localPosition : _t1.position) + _toPositionVar.GetValue(_toPosition);
				toRotation = _t1.eulerAngles + _toRotationVar.GetValue(_toRotation);
				toScale = _t1.localScale + _toScaleVar.GetValue(_toScale);
			}
			else
			{
				toPosition = _toPositionVar.GetValue(_toPosition);
				toRotation = _toRotationVar.GetValue(_toRotation);
				toScale = _toScaleVar.GetValue(_toScale);
			}
		}

		public override void FirstStep()
		{
			_finished = false;
			_t1 = target;
			if (_t1 == null)
			{
				_finished = true;
				return;
			}
			_t2 = toTarget;

			SetupTargetValues();

			interpolatePosition = ((interpolation & Interpolation.Position) != 0);
			interpolateRotation = ((interpolation & Interpolation.Rotation) != 0);
			interpolateScale = ((interpolation & Interpolation.Scale) != 0);

			if (duration == 0.0f || !Application.isPlaying)
			{
				if (interpolatePosition)
				{
					switch (positionTargetType)
					{
						case TargetType.Vector3:
							switch (space)
							{
								case Space.World:	_t1.position = toPosition; break;
								case Space.Self: _t1.localPosition = toPosition; break;
							}
							break;
						case TargetType.Transform:
						{
							if (_t2 != null)
							{
								_t1.position = _t2.position;
							}
							break;
						}
					}
				}
				if (interpolateRotation)
				{
					switch(rotationTargetType)
					{
						case TargetType.Vector3:
							switch (space)
							{
								case Space.World:	_t1.eulerAngles = toRotation; break;
								case Space.Self: _t1.localEulerAngles = toRotation; break;
							}
							break;
						case TargetType.Transform:
						{
							if (_t2 != null)
							{
								_t1.rotation = _t2.rotation;
							}
							break;
						}
					}
				}

				if (interpolateScale)
				{
					switch(scaleTargetType)
					{
						case TargetType.Vector3: _t1.localScale = toScale; break;
						case TargetType.Transform:
						{
							if (_t2 != null)
							{
								_t1.localScale = _t2.localScale;
							}
							break;
						}
					}
				}

				_finished = true;
				return;
			}

			switch (space)
			{
				case Space.World:
					startPosition = _t1.position;
					startRotation = _t1.eulerAngles;
					startScale = _t1.localScale;
					break;
				case Space.Self:
					startPosition = _t1.localPosition;
					startRotation = _t1.localEulerAngles;
					startScale = _t1.localScale;
					break;
			}

			base.FirstStep();
		}
		
		public override void Step()
		{
			float elapsed = timer.elapsedTimeDelta;
			if (_t1 == null || (_t2 == null && ((interpolatePosition && positionTargetType == TargetType.Transform) ||
				(interpolateRotation && rotationTargetType == TargetType.Transform) || (interpolateScale && scaleTargetType == TargetType.Transform))))
			{
				_finished = true;
				return;
			}
			// In Self space the start values are local, so a target transform is read in the parent's space.
			Transform parent = (space == Space.Self) ? _t1.parent : null;
			if (interpolatePosition)
			{
				Vector3 endPosition = (positionTargetType == TargetType.Vector3) ? toPosition : (parent != null ? parent.InverseTransformPoint(_t2.position) : _t2.position);
				Vector3 position = MathUtils.Ease(startPosition, endPosition, elapsed, easingType);
				if (space == Space.Self) _t1.localPosition = position; else _t1.position = position;
			}
			if (interpolateRotation)
			{
				var endRotation = (rotationTargetType == TargetType.Vector3) ? toRotation : MathUtils.ShortestRotation(startRotation, parent != null ? (Quaternion.Inverse(parent.rotation) * _t2.rotation).eulerAngles : _t2.eulerAngles);
				Vector3 rotation = MathUtils.Ease(startRotation, endRotation, elapsed, easingType);
				if (space == Space.Self) _t1.localEulerAngles = rotation; else _t1.eulerAngles = rotation;
			}
			if (interpolateScale)
			{
				_t1.localScale = MathUtils.Ease(startScale, (scaleTargetType == TargetType.Vector3) ? toScale : _t2.localScale, elapsed, easingType);
			}
		}
	
		public override bool Finished()
		{
			return _finished || base.Finished();
		}
	}
}
