/*
 * Pushes a Rigidbody resolved from a field or a Variable. Execute picks the direction source by
 * _type and turns it into a direction and a magnitude. The static Execute applies the product of
 * the two with the chosen ForceMode, in local or world axes.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Adds a force to the specified target @UnityManual{Rigidbody} component.")]
	[Help("es", "Añade una fuerza al componente @UnityManual{Rigidbody} especificado como objetivo.")]
	[AddComponentMenu("GameFlow/Actions/Add Force")]
	
	public class AddForce : Action
	{
		#region Serialized fields

		[SerializeField] private Rigidbody		_target;
		[SerializeField] private Variable		_targetVar;
		
		[SerializeField] private ForceMode		_mode = ForceMode.Force;
		[SerializeField] private Variable		_modeVar;

		[SerializeField] private bool			_relative;
		[SerializeField] private Variable		_relativeVar;

		[SerializeField] private ForceType 		_type;
		[SerializeField] private Vector3		_directionVector3;
		[SerializeField] private Variable		_directionVar;
		[SerializeField] private Force			_directionForce;

		[SerializeField] private Variable		_multiplierVar;
		[SerializeField] private float			_multiplier = 1;
		
		#endregion
		#region Types

		public enum ForceType
		{
			Force,
			Vector3
		}

		#endregion
		#region Properties

		public ForceMode mode
		{
			// The Variable's result is cast straight to ForceMode.
			get { return (ForceMode)_modeVar.GetValue(_mode); }
		}
		
		public bool relative
		{
			get { return _relativeVar.GetValue(_relative); }
		}
		
		public float multiplier
		{
			get { return _multiplierVar.GetValue(_multiplier); }
		}
		
		#endregion
		#region Execution
		
		public override void Execute()
		{
			Rigidbody rb = _targetVar.GetValueAsComponent(_target, typeof(Rigidbody)) as Rigidbody;
			if(rb == null)
				return;

			// _type is read from the field directly and has no Variable. The Vector3 case and the
			// Force case both resolve their direction through the same _directionVar.
			switch(_type)
			{
			case ForceType.Vector3:
				// In the Vector3 case the resolved vector is the direction and multiplier is the
				// whole magnitude, so (0,1,0) with multiplier 3 gives (0,3,0).
				Execute(rb, _directionVar.GetValue(_directionVector3),
						multiplier, mode, relative);
				break;
			case ForceType.Force:
				Force f = _directionVar.GetValue(_directionForce) as Force;
				// If the Force is missing or the Variable's result is not a Force, no force is
				// applied.
				if(f == null)
					return;
				// The magnitudes multiply: a Force of magnitude 5 with multiplier 2 applies
				// direction * 10.
				Execute(rb, f.direction, f.magnitude * multiplier, 
						mode, relative);
				break;
			}
		}

		public static void Execute(Rigidbody rb, Vector3 direction, float magnitude,
									ForceMode mode, bool relative)
		{
			// With relative set, AddRelativeForce reads the vector in the body's local axes;
			// otherwise AddForce reads it in world axes.
			if(relative)
			     rb.AddRelativeForce(direction * magnitude, mode);
			else rb.AddForce(direction * magnitude, mode);
		}
		
		#endregion
	}
}
