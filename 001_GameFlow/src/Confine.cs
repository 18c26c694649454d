/*
 * Keeps a Transform inside a Collider's world bounds. Step resolves both through Variables, and
 * the static Execute treats the target as a box centred on its position whose size is lossyScale.
 * Each corner of that box outside the fence moves the target back by the overshoot. The action
 * reports OnLateUpdate as its preferred container.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Confines an object into the space defined by the specified Collider componente.")]
	[Help("es", "Confina un objeto dentro del espacio definido por el componente Collider especificado.")]
	[AddComponentMenu("GameFlow/Actions/Confine")]
	
	public class Confine : Action, IExecutableInEditor
	{
		#region Serialized fields
		
		[SerializeField] private Transform 	_target;
		[SerializeField] private Variable	_targetVar;

		[SerializeField] private Collider 	_fence;
		[SerializeField] private Variable	_fenceVar;

		#endregion
		#region Lifecycle

		protected override void OnReset()
		{
		}
		
		#endregion
		#region Execution

		public override void Step()
		{
			Transform tr = _targetVar.GetValueAsComponent(_target, typeof(Transform)) as Transform;
			Collider fence = _fenceVar.GetValueAsComponent(_fence, typeof(Collider)) as Collider;
			Execute(tr, fence);
		}
		
		public static void Execute(Transform transform, Collider fence)
		{
			if(transform == null) return;
			if(fence == null) return;
			
			Bounds bounds = new Bounds(transform.position, transform.lossyScale);
			Bounds fenceBounds = fence.bounds;
			// Example: fence max x = 10, box max x = 12. Encapsulating widens b to max x = 12, so
			// d.x = 2 and position.x drops by 2.
			if(!fenceBounds.Contains(bounds.max))
			{
				Bounds b = new Bounds(fenceBounds.center, fenceBounds.size);
				b.Encapsulate(bounds.max);
				// d is the overshoot past the max side, per axis; axes already inside contribute zero.
				Vector3 d = b.max - fenceBounds.max;
				transform.position -= d;
			}
			// bounds is not recomputed after the first shift, so this test uses the box's original
			// min corner.
			if(!fenceBounds.Contains(bounds.min))
			{
				Bounds b = new Bounds(fenceBounds.center, fenceBounds.size);
				b.Encapsulate(bounds.min);
				// d is positive on each axis below the fence min. With fence min y = 0 and box min
				// y = -3, d.y = 3 and the target rises by 3.
				Vector3 d = fenceBounds.min - b.min;
				transform.position += d;
			}
		}
		
		#endregion
		#region Customization
		
		public override System.Type GetPreferredContainerType()
		{
			return typeof(OnLateUpdate);
		}
		
		#endregion
	}
}
