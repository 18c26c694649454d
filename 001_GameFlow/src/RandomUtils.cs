using UnityEngine;

namespace GameFlow
{
	public static class RandomUtils
	{
		public static Vector2 GetRandomVector2 (Vector2 min, Vector2 max)
		{
			float x = UnityEngine.Random.Range (min.x, max.x);
			float y = UnityEngine.Random.Range (min.y, max.y);
			return new Vector2 (x, y);
		}

		public static Vector3 GetRandomVector3 (Vector3 min, Vector3 max)
		{
			float x = UnityEngine.Random.Range (min.x, max.x);
			float y = UnityEngine.Random.Range (min.y, max.y);
			float z = UnityEngine.Random.Range (min.z, max.z);
			return new Vector3 (x, y, z);
		}

		/// THIS RANDOM POINT IS ACCORDING TO THE TRANSFORMATION OF THAT COLLIDER IN WORLD SPACE (world scaling, position and rotation)
	
		/// <summary>
		/// Returns a random point into a box collider (BoxCollider).
		/// Usefull to choose random points when spawning.
		/// </summary>
		/// <returns>The random point in collider.</returns>
		/// <param name="bc">Bc.</param>
		public static Vector3 GetRandomPointInCollider (BoxCollider bc)
		{
			if (bc == null)
				return Vector3.zero;
		
			// The point is picked in the collider's local space and then moved to world space, so
			// position, rotation and scale all apply.
			Transform bcTransform = bc.gameObject.GetComponent<Transform> ();
		
			// Size 4 gives a range of -2 to 2 on that axis, around bc.center.
			Vector3 halfSize = bc.size / 2f;
			float rndX = UnityEngine.Random.Range (-halfSize.x, halfSize.x);
			float rndY = UnityEngine.Random.Range (-halfSize.y, halfSize.y);
			float rndZ = UnityEngine.Random.Range (-halfSize.z, halfSize.z);
		
			return bcTransform.TransformPoint (bc.center.x + rndX, bc.center.y + rndY, bc.center.z + rndZ);
		}

		/// <summary>
		/// Returns a random point into a sphere collider (SphereCollider).
		/// Usefull to choose random points when spawning.
		/// </summary>
		/// <returns>The random point in collider.</returns>
		/// <param name="sc">Sc.</param>
		public static Vector3 GetRandomPointInCollider (SphereCollider sc)
		{
			if (sc == null)
				return Vector3.zero;
		
			Transform scTransform = sc.gameObject.GetComponent<Transform> ();
		
			// Takes in account position, rotation and scaling
			Vector3 predictedPosition = scTransform.TransformPoint (sc.center);
		
			// Takes in account sphere radius * max world scaling (to predict max radius for this sphere collider)
			float max;
			// The largest absolute axis of lossyScale is used as one radius scale, since a sphere
			// collider stays round under uneven scaling.
			max = Mathf.Max (Mathf.Max (Mathf.Abs (scTransform.lossyScale.x), Mathf.Abs (scTransform.lossyScale.y)), Mathf.Abs (scTransform.lossyScale.z));
			Vector3 randomPoint = UnityEngine.Random.insideUnitSphere * sc.radius * max;
		
			// A null collider gives Vector3.zero, the same as a real point at the world origin.
			return predictedPosition + randomPoint;
		}
	}
}
