// Stand-in for the Unity engine, which is not on these machines: physics. Raycasts are computed for
// real against the scene's enabled box and sphere colliders; nothing is simulated: rigidbodies keep
// what the code sets, and AddForce changes the velocity as its ForceMode says.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Bounds
	{
		private Vector3 m_Center;
		private Vector3 m_Extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_Center = center;
			m_Extents = size * 0.5f;
		}

		public Vector3 center { get { return m_Center; } }
		public Vector3 size { get { return m_Extents * 2; } }
		public Vector3 min { get { return m_Center - m_Extents; } }
		public Vector3 max { get { return m_Center + m_Extents; } }

		public bool Contains(Vector3 point)
		{
			Vector3 lo = min, hi = max;
			return point.x >= lo.x && point.x <= hi.x && point.y >= lo.y && point.y <= hi.y && point.z >= lo.z && point.z <= hi.z;
		}

		/// <summary>Grows the bounds to include the point.</summary>
		public void Encapsulate(Vector3 point)
		{
			Vector3 lo = min, hi = max;
			lo = new Vector3(Math.Min(lo.x, point.x), Math.Min(lo.y, point.y), Math.Min(lo.z, point.z));
			hi = new Vector3(Math.Max(hi.x, point.x), Math.Max(hi.y, point.y), Math.Max(hi.z, point.z));
			m_Center = (lo + hi) * 0.5f;
			m_Extents = (hi - lo) * 0.5f;
		}

		/// <summary>The smallest bounds holding all the points.</summary>
		internal static Bounds Around(IEnumerable<Vector3> points)
		{
			Bounds b = default(Bounds);
			bool first = true;
			foreach (Vector3 p in points)
			{
				if (first) b = new Bounds(p, Vector3.zero);
				else b.Encapsulate(p);
				first = false;
			}
			return b;
		}

		public override string ToString() { return string.Format("Center: {0}, Extents: {1}", m_Center, m_Extents); }
	}

	public struct Ray
	{
		private Vector3 m_Origin;
		private Vector3 m_Direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public Vector3 origin
		{
			get { return m_Origin; }
			set { m_Origin = value; }
		}

		/// <summary>Always normalized.</summary>
		public Vector3 direction
		{
			get { return m_Direction; }
			set { m_Direction = value.normalized; }
		}

		public override string ToString() { return string.Format("Origin: {0}, Dir: {1}", m_Origin, m_Direction); }
	}

	public struct RaycastHit
	{
		internal Collider m_Collider;

		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get { return m_Collider; } }
		public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }

		/// <summary>The transform of the rigidbody hit, or else of the collider.</summary>
		public Transform transform
		{
			get
			{
				Rigidbody rb = rigidbody;
				if (rb != null) return rb.transform;
				return m_Collider != null ? m_Collider.transform : null;
			}
		}

		/// <summary>Only mesh colliders have triangles, and the stand-in hits boxes and spheres: zero.</summary>
		public Vector3 barycentricCoordinate { get; internal set; }
		public Vector2 textureCoord { get; internal set; }
		public Vector2 textureCoord2 { get; internal set; }
		public Vector2 lightmapCoord { get; internal set; }
		/// <summary>-1: no triangle was hit.</summary>
		public int triangleIndex { get; internal set; }
	}

	public struct LayerMask
	{
		private int m_Mask;

		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }
	}

	public static class Physics
	{
		/// <summary>Every layer but Ignore Raycast (layer 2).</summary>
		public const int DefaultRaycastLayers = ~(1 << 2);

		public static Vector3 gravity { get; set; }
		public static float bounceThreshold { get; set; }
		public static int solverIterationCount { get; set; }

		static Physics()
		{
			Reset();
			Host.SceneCleared += Reset;
		}

		private static void Reset()
		{
			gravity = new Vector3(0, -9.81f, 0);
			bounceThreshold = 2;
			solverIterationCount = 6;
		}

		/// <summary>The nearest hit along the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			foreach (RaycastHit hit in Hits(ray, maxDistance, layerMask))
			{
				if (!found || hit.distance < hitInfo.distance) hitInfo = hit;
				found = true;
			}
			return found;
		}

		/// <summary>Every collider the ray hits; as the engine documents, in no particular order (here, the scene's).</summary>
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Hits(ray, maxDistance, layerMask).ToArray();
		}

		private static IEnumerable<RaycastHit> Hits(Ray ray, float maxDistance, int layerMask)
		{
			foreach (Collider c in Host.AllObjects(false).OfType<Collider>().ToList())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Raycast(ray, out RaycastHit hit, maxDistance)) yield return hit;
			}
		}
	}

	public class PhysicMaterial : Object
	{
	}

	public class Mesh : Object
	{
		/// <summary>The mesh's own bounds, for the primitives' meshes.</summary>
		internal Bounds m_Bounds;
	}

	public class Collider : Component
	{
		private PhysicMaterial m_Material;
		private bool m_OwnMaterial;

		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		public PhysicMaterial sharedMaterial
		{
			get { return m_Material; }
			set { m_Material = value; m_OwnMaterial = false; }
		}

		/// <summary>Reading it gives this collider its own copy of the shared material.</summary>
		public PhysicMaterial material
		{
			get
			{
				if (!m_OwnMaterial && m_Material != null)
				{
					PhysicMaterial shared = m_Material;
					m_Material = Instantiate(shared);
					m_Material.name = shared.name + " (Instance)";
					m_OwnMaterial = true;
				}
				return m_Material;
			}
			set { m_Material = value; m_OwnMaterial = true; }
		}

		/// <summary>The rigidbody on this object or, failing that, on the nearest ancestor.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		/// <summary>The world-space box around the collider.</summary>
		public Bounds bounds { get { return Bounds.Around(Corners()); } }

		/// <summary>The corners of the collider's local box, in world space.</summary>
		internal virtual IEnumerable<Vector3> Corners() { yield return transform.position; }

		/// <summary>The collider's volume in world units, for Rigidbody.SetDensity.</summary>
		internal virtual float Volume() { return 0; }

		internal float MaxScale()
		{
			Vector3 s = transform.lossyScale;
			return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
		}

		/// <summary>
		/// Casts the ray against this collider only. A ray starting inside the collider doesn't hit
		/// it; a disabled collider, or one on an inactive object, is never hit.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			if (!enabled || !gameObject.activeInHierarchy || ray.direction == Vector3.zero) return false;
			if (!Intersect(ray, out float distance, out Vector3 normal) || distance > maxDistance) return false;
			hitInfo = new RaycastHit
			{
				m_Collider = this,
				point = ray.origin + ray.direction * distance,
				normal = normal,
				distance = distance,
				triangleIndex = -1
			};
			return true;
		}

		/// <summary>Where the ray (direction normalized) enters the collider; only boxes and spheres are hit.</summary>
		internal virtual bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0;
			normal = Vector3.zero;
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override IEnumerable<Vector3> Corners() { return transform.BoxCorners(center, size); }

		internal override float Volume()
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			return Math.Abs(s.x * s.y * s.z);
		}

		/// <summary>The slab test in the box's own space, where the ray keeps its parameter.</summary>
		internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0;
			normal = Vector3.zero;
			Vector3 o = transform.InverseTransformPoint(ray.origin);
			Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			o -= center;
			float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
			int axis = -1;
			float side = 0;
			for (int i = 0; i < 3; i++)
			{
				float h = Math.Abs(size[i]) * 0.5f;
				if (Math.Abs(d[i]) < 1e-12f)
				{
					if (o[i] < -h || o[i] > h) return false;
					continue;
				}
				float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
				if (t1 > t2)
				{
					float t = t1;
					t1 = t2;
					t2 = t;
				}
				if (t1 > enter)
				{
					enter = t1;
					axis = i;
					side = d[i] > 0 ? -1 : 1;
				}
				exit = Math.Min(exit, t2);
				if (enter > exit) return false;
			}
			if (axis < 0 || enter < 0) return false;
			Vector3 n = Vector3.zero;
			n[axis] = transform.lossyScale[axis] < 0 ? -side : side;
			distance = enter;
			normal = transform.TransformDirection(n).normalized;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		private float WorldRadius() { return Math.Abs(radius) * MaxScale(); }

		internal override IEnumerable<Vector3> Corners()
		{
			Vector3 c = transform.TransformPoint(center);
			float r = WorldRadius();
			yield return c - new Vector3(r, r, r);
			yield return c + new Vector3(r, r, r);
		}

		internal override float Volume()
		{
			float r = WorldRadius();
			return 4f / 3f * Mathf.PI * r * r * r;
		}

		internal override bool Intersect(Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0;
			normal = Vector3.zero;
			Vector3 c = transform.TransformPoint(center);
			float r = WorldRadius();
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction);
			float cc = oc.sqrMagnitude - r * r;
			if (cc < 0) return false;
			float disc = b * b - cc;
			if (disc < 0) return false;
			float t = -b - (float)Math.Sqrt(disc);
			if (t < 0) return false;
			distance = t;
			normal = (ray.origin + ray.direction * t - c).normalized;
			return true;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2;
		/// <summary>The axis of the capsule's height: 0 for x, 1 for y, 2 for z.</summary>
		public int direction { get; set; } = 1;

		private Vector3 LocalSize()
		{
			float d = radius * 2;
			Vector3 s = new Vector3(d, d, d);
			s[Mathf.Clamp(direction, 0, 2)] = Math.Max(height, d);
			return s;
		}

		internal override IEnumerable<Vector3> Corners() { return transform.BoxCorners(center, LocalSize()); }

		internal override float Volume()
		{
			float r = Math.Abs(radius) * MaxScale();
			float h = Math.Max(Math.Abs(height) * MaxScale(), 2 * r);
			return Mathf.PI * r * r * (h - 2 * r) + 4f / 3f * Mathf.PI * r * r * r;
		}
	}

	public class MeshCollider : Collider
	{
		public bool convex { get; set; }
		public Mesh sharedMesh { get; set; }

		internal override IEnumerable<Vector3> Corners()
		{
			return sharedMesh != null ? transform.BoxCorners(sharedMesh.m_Bounds.center, sharedMesh.m_Bounds.size) : base.Corners();
		}
	}

	public struct ContactPoint
	{
		internal ContactPoint(Vector3 point) { this.point = point; }

		public Vector3 point { get; }
	}

	/// <summary>What OnCollisionEnter, OnCollisionStay and OnCollisionExit receive.</summary>
	public class Collision
	{
		/// <summary>The stand-in's own: the caller raising a collision builds it with the other object and the contacts.</summary>
		public Collision(GameObject gameObject, Vector3 relativeVelocity, params Vector3[] contactPoints)
		{
			this.gameObject = gameObject;
			this.relativeVelocity = relativeVelocity;
			contacts = contactPoints.Select(p => new ContactPoint(p)).ToArray();
		}

		public GameObject gameObject { get; }
		public Vector3 relativeVelocity { get; }
		public ContactPoint[] contacts { get; }
	}

	public enum ForceMode
	{
		Force = 0,
		Impulse = 1,
		VelocityChange = 2,
		Acceleration = 5
	}

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64
	}

	public enum RigidbodyInterpolation
	{
		None = 0,
		Interpolate = 1,
		Extrapolate = 2
	}

	public enum CollisionDetectionMode
	{
		Discrete = 0,
		Continuous = 1,
		ContinuousDynamic = 2
	}

	public class Rigidbody : Component
	{
		private const RigidbodyConstraints FreezeRotation = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
		private bool m_Sleeping;

		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public bool detectCollisions { get; set; } = true;
		public bool useConeFriction { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }
		public CollisionDetectionMode collisionDetectionMode { get; set; }
		public Vector3 centerOfMass { get; set; }
		public Vector3 inertiaTensor { get; set; } = Vector3.one;
		public Quaternion inertiaTensorRotation { get; set; } = Quaternion.identity;
		public float maxAngularVelocity { get; set; } = 7;
		public int solverIterationCount { get; set; } = Physics.solverIterationCount;

		/// <summary>All three rotation axes frozen in constraints.</summary>
		public bool freezeRotation
		{
			get { return (constraints & FreezeRotation) == FreezeRotation; }
			set { constraints = value ? constraints | FreezeRotation : constraints & ~FreezeRotation; }
		}

		/// <summary>The body's place is its transform's.</summary>
		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		public Vector3 worldCenterOfMass { get { return position + rotation * centerOfMass; } }

		/// <summary>
		/// Changes the velocity at once, over one frame's Time.deltaTime: Force F·dt/m, Acceleration
		/// F·dt, Impulse F/m, VelocityChange F. A kinematic body is not moved by forces.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic) return;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * Time.deltaTime / mass; break;
				case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
				case ForceMode.Impulse: velocity += force / mass; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
			m_Sleeping = false;
		}

		/// <summary>AddForce with the force given in the body's own axes.</summary>
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			AddForce(rotation * force, mode);
		}

		public bool IsSleeping() { return m_Sleeping; }
		public void Sleep() { m_Sleeping = true; }
		public void WakeUp() { m_Sleeping = false; }

		/// <summary>Sets the mass from the density and the volumes of the colliders attached to this body.</summary>
		public void SetDensity(float density)
		{
			float volume = gameObject.GetComponentsInChildren<Collider>(true).Where(c => c.attachedRigidbody == this).Sum(c => c.Volume());
			if (volume > 0) mass = density * volume;
		}
	}

	public class Rigidbody2D : Component
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class Cloth : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class ConstantForce : Behaviour
	{
	}

	public class Joint : Component
	{
	}

	public class HingeJoint : Joint
	{
	}
}
