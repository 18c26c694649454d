/*
 * Measures, in degrees, the angle between the line from the first transform to the second and a
 * direction taken from the first transform, and stores it in the output variable.
 */
using UnityEngine;

namespace GameFlow
{
	[HelpAttribute("en", @"Get the angle between two objects.")]
	[HelpAttribute("es", @"Obtiene el ángulo entre dos objetos.")]
	[AddComponentMenu("GameFlow/Actions/Get Angle")]
	public class GetAngle: Action, IExecutableInEditor
	{
		[SerializeField]
		private Transform _t1;

		[SerializeField]
		private Variable _t1Var;

		[SerializeField]
		private TransformUtils.Direction _direction;

		[SerializeField]
		private Variable _directionVar;

		[SerializeField]
		private Transform _t2;

		[SerializeField]
		private Variable _t2Var;

		[SerializeField]
		private Variable _output;
	
		protected override void OnReset ()
		{
			_t1 = gameObject.GetComponent<Transform>();
		}

		public override void Execute ()
		{
			if(_output == null) return;

			Transform t1 = _t1Var.GetValueAsComponent(_t1, typeof(Transform)) as Transform;
			Transform t2 = _t2Var.GetValueAsComponent(_t2, typeof(Transform)) as Transform;

			if(t1 == null || t2 == null) return;

			var direction = (TransformUtils.Direction)_directionVar.GetValue(_direction);
			// Vector3.Angle is unsigned, from 0 to 180: a second object straight along the chosen
			// direction gives 0, and one straight opposite gives 180.
			var angle = Vector3.Angle(t2.position - t1.position, TransformUtils.GetDirection(t1, direction));

			_output.SetValue(angle);
		}
	}
}
