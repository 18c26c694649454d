using System;
using UnityEngine;


namespace GameFlow
{
	/// <summary>
	/// A GameFlow action that operates over a @UnityManual{Transform} component.
	/// </summary>
	public abstract class TransformAction : Action, IExecutableInEditor
	{
		[SerializeField] private Transform _target;
		[SerializeField] private Variable _targetVar;		// Transform
		[SerializeField] private Space _space;
		[SerializeField] private Variable _spaceVar;		// enum Space
		[SerializeField] private Vector3 _mask = Vector3.one;
		[SerializeField] private Variable _maskVar;
		[SerializeField] private bool _relative;
		[SerializeField] private Variable _relativeVar;
		[SerializeField] private float _multiplier = 1.0f;
		[SerializeField] private Variable _multiplierVar;


		/// <summary>
		/// The target @UnityManual{Transform} component.
		/// </summary>
		public Transform target {
			// Resolved as a Transform component, so the variable may hold a GameObject or another
			// component on the same object.
			get { return _targetVar.GetValueAsComponent(_target, typeof(Transform)) as Transform; }
		}
		
		
		/// <summary>
		/// The space to operate in, either @UnityManual{World} or @UnityManual{Self}.
		/// </summary>
		public Space space {
			// A cast, so an out-of-range enum value from the variable passes through unchecked.
			get { return (Space)_spaceVar.GetValue(_space); }
		}


		/// <summary>
		/// The axis or axes a tranformation will be performed on.
		/// </summary>
		public Vector3 mask { 
			// Defaults to (1,1,1), so all three axes are affected.
			get { return _maskVar.GetValue(_mask);} 
		}


		/// <summary>
		/// If a transformation is relative to current values.
		/// </summary>
		public bool relative {
			get { return _relativeVar.GetValue(_relative); } 
			// The setter writes only the serialized field, so a bound _relativeVar still wins when
			// read.
			protected set { _relative = value; }
		}


		/// <summary>
		/// The amount a transformation will be multiplied by.
		/// </summary>
		public float multiplier {
			get { return _multiplierVar.GetValue(_multiplier); }
		}

		
		// Sets the own transform as the starting target.
		protected override void OnReset() 
		{
			// A newly reset action starts out targeting its own GameObject's transform.
			_target = gameObject.transform;
		}
	}
}
