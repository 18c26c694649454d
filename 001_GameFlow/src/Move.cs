using UnityEngine;

namespace GameFlow
{
	/// Moves the specified object to match the given target position.
	/// <summary>
	/// Mueve hacia un objetivo.
	/// </summary>
	/// <para>Mueve el objeto especificado hasta que alcance la posición indicada.</para>
	[AddComponentMenu("GameFlow/Actions/Move")]
	[Help("en", "Moves the specified object to match the given target position.")]
	[Help("es", "Mueve el objeto especificado hasta que alcance la posición indicada.")]
	public class Move : Interpolate
	{
		protected override void OnReset()
		{
			base.OnReset();
			// Move defaults to position interpolation toward a Transform.
			interpolation = Interpolation.Position;
			positionTargetType = TargetType.Transform;
		}
		
		/// Updates the object's position for the current frame.
		/// <summary>
		/// Actualiza la interpolación.
		/// </summary>
		/// <para>Actualiza la posición del objeto para el fotograma actual.</para>
		public override void Step()
		{
			float timeDelta = timer.elapsedTimeDelta;
			// A missing moving object ends the action at once instead of throwing each frame.
			if (_t1 == null) {
				_finished = true;
				return;
			}
			switch (positionTargetType) {
			case TargetType.Vector3:
				switch(space) {
				case Space.World:
					// A Vector3 target respects the chosen space; a Transform target below always
					// moves in world space.
					_t1.position = MathUtils.Ease(startPosition, toPosition, timeDelta, easingType);
					break;
				case Space.Self:
					_t1.localPosition = MathUtils.Ease(startPosition, toPosition, timeDelta, easingType);
					break;
				}
				break;
			case TargetType.Transform:
				if (_t2 == null) {
					_finished = true;
					return;
				}
				// Reading the target position every frame lets the object follow a target that
				// moves during the motion.
				_t1.position = MathUtils.Ease(startPosition, _t2.position, timeDelta, easingType);
				break;
			}
		}
	}
}
