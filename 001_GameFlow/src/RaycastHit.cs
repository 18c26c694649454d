using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// One hit of a raycast kept as an object, so that it can be stored in variables and lists.
	/// </summary>
	public class RaycastHit : ScriptableObject
	{
		private UnityEngine.RaycastHit hit;

		/// <summary>
		/// Wraps a copy of the engine's hit.
		/// </summary>
		public static RaycastHit CreateInstance(UnityEngine.RaycastHit hit)
		{
			RaycastHit instance = CreateInstance<RaycastHit>();
			instance.hit = hit;
			return instance;
		}

		public Vector3 barycenter { get { return hit.barycentricCoordinate; } }
		public Collider collider { get { return hit.collider; } }
		public float distance { get { return hit.distance; } }
		public GameObject gameObject { get { return hit.collider.gameObject; } }
		public Vector3 impactPoint { get { return hit.point; } }
		public Vector2 lightmapCoord { get { return hit.lightmapCoord; } }
		public Vector3 normal { get { return hit.normal; } }
		public Rigidbody rigidbody { get { return hit.rigidbody; } }
		public Vector2 textureCoord { get { return hit.textureCoord; } }
		public Vector2 textureCoord2 { get { return hit.textureCoord2; } }
		public Transform transform { get { return hit.transform; } }
		public int triangleIndex { get { return hit.triangleIndex; } }
	}
}
