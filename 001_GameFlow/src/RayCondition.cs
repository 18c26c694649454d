/*
 * Casts a GameFlow Ray into the physics scene and reports whether it hits. AnyCollider and
 * NoCollider use Physics.RaycastAll, limited to the ray's length and the _layers mask. Collider
 * tests only the one resolved collider, with Collider.Raycast. Both paths copy the GameFlow Ray's
 * origin and direction into a shared UnityEngine.Ray before casting.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Conditions/Ray")]
	[Help("es", "Evalúa si el rayo (@GameFlow{Ray}) indicado intersecta el objeto especificado.")]
	[Help("en", "Evaluates whether the indicated @GameFlow{Ray} intersects the specified object.")]
	public class RayCondition : Condition
	{
		#region Enums

		public enum Comparison
		{
			AnyCollider = 0,
			NoCollider = 1,
			Collider = 2
		}

		#endregion Enums

		#region Editor Variables

		[SerializeField]
		private Ray _ray = null;


		[SerializeField]
#pragma warning disable 0414
		private Variable _rayVar = null;
#pragma warning restore 0414

		[SerializeField]
		private Comparison _comparison = Comparison.Collider;

		[SerializeField]
		private Collider _collider = null;

		[SerializeField]
#pragma warning disable 0414
		private Variable _colliderVar = null;
#pragma warning restore 0414

		[SerializeField]
		private LayerMask _layers;

		#endregion Editor Variables

		#region Variables

		/// <summary>
		/// Scratch ray: its origin and direction are overwritten before each cast, so it carries
		/// nothing from one evaluation to the next.
		/// </summary>
		private UnityEngine.Ray _unityRay = new UnityEngine.Ray();

		#endregion Variables

		#region Messages

		protected override void OnReset()
		{
			_ray = gameObject.GetComponent<Ray>();
			// Sets the default mask; _layers affects only the AnyCollider and NoCollider tests.
			_layers = 65531;
		}

		#endregion Messages

		#region Public Methods

		public override bool Evaluate()
		{
			switch (_comparison)
			{
				case Comparison.AnyCollider:
				// Both use one cast, and EvaluateAny inverts the hit test for NoCollider.
				case Comparison.NoCollider: return EvaluateAny();
				case Comparison.Collider: return EvaluateColliderType();
				default: return false;
			}
		}

		#endregion Public Methods

		#region Private Methods

		private bool EvaluateAny()
		{
			Ray ray = _rayVar.GetValueAsComponent(_ray, typeof(Ray)) as Ray;
			// No ray, or a zero direction, casts nothing, so it counts as no hit: false for
			// AnyCollider, true for NoCollider.
			if (ray == null) { return _comparison == Comparison.AnyCollider ? false : true; }
			_unityRay.origin = ray.origin; _unityRay.direction = ray.direction;
			if (_unityRay.direction == Vector3.zero) { return _comparison == Comparison.AnyCollider ? false : true; }
			// Only the number of hits matters: any hit within ray.length on a layer in the mask
			// makes AnyCollider true.
			UnityEngine.RaycastHit[] hits = Physics.RaycastAll(_unityRay, ray.length, _layers);
			bool result = hits.Length > 0;
			return _comparison == Comparison.AnyCollider ? result : !result;
		}

		private bool EvaluateColliderType()
		{
			Collider colliderType = _colliderVar.GetValueAsComponent(_collider, typeof(Collider)) as Collider;
			// No collider, no ray or a zero direction below means false.
			if (colliderType == null) { return false; }
			Ray ray = _rayVar.GetValueAsComponent(_ray, typeof(Ray)) as Ray;
			if (ray == null) { return false; }
			_unityRay.origin = ray.origin; _unityRay.direction = ray.direction;
			if (_unityRay.direction == Vector3.zero) { return false; }
			UnityEngine.RaycastHit hit;
			// Collider.Raycast tests this collider alone and ignores _layers. For example, a ray
			// of length 10 misses a collider whose surface is 12 units away.
			bool result = colliderType.Raycast(_unityRay, out hit, ray.length);
			return result;
		}

		#endregion Private Methods
	}
}
