/*
 * Clamps the target Transform's Euler angles between minValue and maxValue, in world or local
 * space. Execute gathers the settings, including space and mask, and the static Execute does the
 * work. Only the result of Masked is written back, so mask decides which clamped components are
 * applied.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Clamps the rotation of the specified Transform.")]
	[Help("es", "Limita la rotación del Transform especificado.")]
	[AddComponentMenu("GameFlow/Actions/Clamp Rotation")]
	
	public class ClampRotation : TransformAction
	{
		#region Serialized fields
		
		[SerializeField] private Vector3	_minValue;
		[SerializeField] private Variable	_minValueVar;
		
		[SerializeField] private Vector3	_maxValue;
		[SerializeField] private Variable	_maxValueVar;
		
		#endregion
		#region Properties
		
		public Vector3 minValue
		{
			get { return _minValueVar.GetValue(_minValue); }
		}
		
		public Vector3 maxValue
		{
			get { return _maxValueVar.GetValue(_maxValue); }
		}
		
		#endregion
		#region Execution

		public override void Execute()
		{
			Transform t = target;
			if(t == null)
				return;

			Execute(t, space, minValue, maxValue, mask);
		}

		public static void Execute(Transform t, Space space, Vector3 min, Vector3 max, Vector3 mask)
		{
			// The static overload is public and can be called without the instance's null check,
			// so it checks again.
			if(t == null)
				return;
			
			Vector3 newAngles;
			if(space == Space.World)
			{
				// The world and local branches differ only in reading and writing eulerAngles or
				// localEulerAngles.
				newAngles = t.eulerAngles.Clamped(min, max, true);
				t.eulerAngles = t.eulerAngles.Masked(newAngles, mask);
			}
			else if(space == Space.Self)
			{
				newAngles = t.localEulerAngles.Clamped(min, max, true);
				t.localEulerAngles = t.localEulerAngles.Masked(newAngles, mask);
			}
		}

		#endregion
	}
}
