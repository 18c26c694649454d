using UnityEngine;

namespace GameFlow
{
	/// Set the rotation of the specified object so it looks at the given target.
	/// <summary>
	/// Mira hacia un objetivo.
	/// </summary>
	/// <para>Ajusta la rotacion del objeto especificado para que mire hacia un objetivo dado.</para>
	[Help("en", "Set the rotation of the specified object so it looks at the given target.")]
	[Help("es", "Ajusta la rotacion del objeto especificado para que mire hacia un objetivo dado.")]
	[AddComponentMenu("GameFlow/Actions/Look At")]
	public class LookAt : Action, IExecutableInEditor
	{
		[SerializeField] Transform _target;
		[SerializeField] Variable _targetVar;
		[SerializeField] Transform _lookTarget;
		[SerializeField] Variable _lookTargetVar;
		[SerializeField] TransformUtils.Direction _direction;
		[SerializeField] Variable _directionVar;

		/// The axis or plane that will be aligned to the specified target.
		/// <summary>
		/// Axis o plano a alinear.
		/// </summary>
		/// <para>El eje o plano que se alineará hacia el objetivo especificado.</para>
		public TransformUtils.Direction direction { get { return (TransformUtils.Direction)_directionVar.GetValue(_direction); } }
		
		/// Executes this action.
		///  <summary>
		/// Ejecuta esta acción.
		///  </summary>
		///  <para>Ejecuta la orientación por mirada.</para>
		public override void Execute()
		{
			Transform t = _targetVar.GetValueAsComponent(_target, typeof(Transform)) as Transform;
			Transform lookTo = _lookTargetVar.GetValueAsComponent(_lookTarget, typeof(Transform)) as Transform;
			// A missing look target leaves the object untouched; a missing object is handled
			// inside the static overload.
			if (lookTo == null)
				return;
			Execute(t, lookTo.position, direction);
		}

		/// Orients the specified Transform to the specified position across selected direction.
		/// <summary>
		/// Ajusta la orientación.
		/// </summary>
		/// <para>Orienta la transformación especificada a una posición concreta en una dirección indicada.</para>
		/// <param name="t">Transform a orientar.</param>
		/// <param name="position">Posición a mirar.</param>
		/// <param name="direction">Dirección de vista.</param>
		public static void Execute(Transform t, Vector3 position, TransformUtils.Direction direction)
		{
			if (t != null)
			{
				switch (direction)
				{
				// Each non-forward case turns the chosen local axis into forward, aims with
				// LookAt, then maps the axis back so that axis, not forward, ends up facing the
				// position.
				case TransformUtils.Direction.Backward:
					t.forward = t.forward * -1;
					t.LookAt(position);
					t.forward = t.forward * -1;
					break;
				case TransformUtils.Direction.Down:
					t.forward = t.up;
					t.LookAt(position);
					// Down points the up axis away from the target, so the negative up direction
					// faces it.
					t.up = t.forward * -1;
					break;
				case TransformUtils.Direction.Forward:
					t.LookAt(position);
					break;
				case TransformUtils.Direction.Left:
					t.forward = t.right;
					t.LookAt(position);
					// Left faces the target with the negative right axis; Right below uses the
					// positive right axis.
					t.right = t.forward * -1;
					break;
				case TransformUtils.Direction.Right:
					t.forward = t.right;
					t.LookAt(position);
					t.right = t.forward;
					break;
				case TransformUtils.Direction.Up:
					t.forward = t.up;
					t.LookAt(position);
					t.up = t.forward;
					break;
				}
			}
		}
	}
}
