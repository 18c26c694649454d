using UnityEngine;

namespace GameFlow
{
	/// Moves the specified object to a random position.
	/// <summary>
	/// Mueve a una posición aleatoria.
	/// </summary>
	/// <para>Mueve el objeto especificado hasta una posición aleatoria.</para>
	[AddComponentMenu("GameFlow/Actions/Move Randomly")]
	[Help("en", "Moves the specified object to a random position.")]
	[Help("es", "Mueve el objeto especificado hasta una posición aleatoria.")]
	public class MoveRandomly : Move
	{ 
		[SerializeField] Vector3 _min = new Vector3(-5, -5, -5);
		[SerializeField] Vector3 _max = new Vector3(5, 5, 5);
		[SerializeField] Variable _minVar;
		[SerializeField] Variable _maxVar;

		/// The value under which the random position can be generated.
		/// <summary>
		/// Valor mínimo.
		/// </summary>
		/// <para>El valor por debajo del cual se puede generar la posición aleatoria.</para>
		public Vector3 min { get { return _minVar.GetValue(_min); } }

		/// The value above which the random position can be generated.
		/// <summary>
		/// Valor máximo.
		/// </summary>
		/// <para>El valor por encima del cual se puede generar la posición aleatoria.</para>
		public Vector3 max { get { return _maxVar.GetValue(_max); } }

		protected override void OnReset()
		{
			base.OnReset();
			// Random moves aim at a point, so the target type is switched to Vector3.
			positionTargetType = TargetType.Vector3;
		}
		
		protected override void SetupTargetValues()
		{
			// Each component is drawn between min and max, by default -5 to 5 on every axis.
			Vector3 p = RandomUtils.GetRandomVector3(min, max);
			// Relative adds the offset to the current position (local in Self space); otherwise the
			// point is taken as is.
			if (relative)
				toPosition = ((space == Space.Self ? _t1.localPosition : _t1.position) + p);
			else
				toPosition = p;
		}
	}
}
