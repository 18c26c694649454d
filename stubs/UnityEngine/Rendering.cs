// Stand-in for the Unity engine, which is not on these machines: cameras, renderers, materials,
// render settings and primitives. Nothing is rendered: these keep the values the code sets; the
// camera's projection between world, screen and viewport points and a renderer's world box are
// computed for real.
using System;
using System.Linq;

namespace UnityEngine
{
	public enum CameraClearFlags
	{
		Skybox = 1,
		SolidColor = 2,
		Depth = 3,
		Nothing = 4
	}

	public enum RenderingPath
	{
		UsePlayerSettings = -1,
		VertexLit = 0,
		Forward = 1,
		DeferredShading = 3
	}

	[Flags]
	public enum DepthTextureMode
	{
		None = 0,
		Depth = 1,
		DepthNormals = 2
	}

	public enum TransparencySortMode
	{
		Default = 0,
		Perspective = 1,
		Orthographic = 2
	}

	public enum FogMode
	{
		Linear = 1,
		Exponential = 2,
		ExponentialSquared = 3
	}

	public enum PrimitiveType
	{
		Sphere = 0,
		Capsule = 1,
		Cylinder = 2,
		Cube = 3,
		Plane = 4,
		Quad = 5
	}

	public class RenderTexture : Texture
	{
	}

	/// <summary>
	/// Looks along its transform's forward (left-handed, y up). Screen points are in pixels from the
	/// bottom-left of the screen, with z the distance along the view axis; the camera's rect is the
	/// part of the screen it covers, in viewport units (0 to 1).
	/// </summary>
	public class Camera : Behaviour
	{
		private float? m_Aspect;
		private Vector3 m_LastPosition;
		private bool m_Tracked;

		static Camera()
		{
			Host.FrameEnded += TrackVelocity;
		}

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				return Host.AllGameObjects().Where(go => go.activeInHierarchy && go.CompareTag("MainCamera"))
					.SelectMany(go => go.GetComponents<Camera>()).FirstOrDefault(c => c.enabled);
			}
		}

		public float fieldOfView { get; set; } = 60;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5;
		public float depth { get; set; }
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0);
		public int cullingMask { get; } = -1;
		public int eventMask { get; } = -1;
		public bool hdr { get; set; }
		public bool layerCullSpherical { get; set; }
		public bool useOcclusionCulling { get; set; } = true;
		public bool stereoEnabled { get { return false; } }
		public float stereoConvergence { get; set; } = 10;
		public float stereoSeparation { get; set; } = 0.022f;
		public RenderTexture targetTexture { get; }
		public DepthTextureMode depthTextureMode { get; }
		public TransparencySortMode transparencySortMode { get; }
		public RenderingPath renderingPath { get; } = RenderingPath.UsePlayerSettings;

		/// <summary>The path used: the player settings' (forward) unless the camera chose one.</summary>
		public RenderingPath actualRenderingPath
		{
			get { return renderingPath == RenderingPath.UsePlayerSettings ? RenderingPath.Forward : renderingPath; }
		}

		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

		/// <summary>The rect in screen pixels.</summary>
		public Rect pixelRect
		{
			get
			{
				Rect r = rect;
				return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height);
			}
			set { rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
		}

		public int pixelWidth { get { return (int)pixelRect.width; } }
		public int pixelHeight { get { return (int)pixelRect.height; } }

		/// <summary>Width over height of the pixel rect, unless set.</summary>
		public float aspect
		{
			get { return m_Aspect ?? (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1); }
			set { m_Aspect = value; }
		}

		/// <summary>How fast the camera moved over the last frame, in world units per second.</summary>
		public Vector3 velocity { get; private set; }

		private static void TrackVelocity()
		{
			foreach (Camera c in Host.AllObjects(false).OfType<Camera>().ToList())
			{
				Vector3 p = c.transform.position;
				c.velocity = c.m_Tracked && Time.deltaTime > 0 ? (p - c.m_LastPosition) / Time.deltaTime : Vector3.zero;
				c.m_LastPosition = p;
				c.m_Tracked = true;
			}
		}

		/// <summary>Half the height of the view at a distance along the view axis.</summary>
		private float HalfHeight(float z)
		{
			return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float hh = HalfHeight(l.z), hw = hh * aspect;
			Rect p = pixelRect;
			return new Vector3(p.x + (0.5f + l.x / (2 * hw)) * p.width, p.y + (0.5f + l.y / (2 * hh)) * p.height, l.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect p = pixelRect;
			float hh = HalfHeight(position.z), hw = hh * aspect;
			Vector3 l = new Vector3(((position.x - p.x) / p.width - 0.5f) * 2 * hw, ((position.y - p.y) / p.height - 0.5f) * 2 * hh, position.z);
			return transform.position + transform.rotation * l;
		}

		/// <summary>A ray from the near plane through the screen point (z is ignored).</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.forward : near - transform.position);
		}

		/// <summary>The ray through a viewport point: (0, 0) is the bottom-left of the camera's rect, (1, 1) its top-right.</summary>
		public Ray ViewportPointToRay(Vector3 position)
		{
			Rect p = pixelRect;
			return ScreenPointToRay(new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z));
		}
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
	}

	public class Renderer : Component
	{
		private static Material s_DefaultMaterial;
		private Material m_Material;
		private bool m_OwnMaterial;

		static Renderer()
		{
			Host.SceneCleared += () => s_DefaultMaterial = null;
		}

		/// <summary>The material the primitives share, made again for each scene.</summary>
		internal static Material DefaultMaterial
		{
			get { return s_DefaultMaterial ?? (s_DefaultMaterial = new Material { name = "Default-Material" }); }
		}

		public bool enabled { get; set; } = true;

		/// <summary>The box of the mesh drawn, in the object's space: a primitive's shape, else a point.</summary>
		internal Bounds m_MeshBounds;

		/// <summary>The world-space box around the mesh drawn.</summary>
		public Bounds bounds { get { return Bounds.Around(transform.BoxCorners(m_MeshBounds.center, m_MeshBounds.size)); } }

		public Material sharedMaterial
		{
			get { return m_Material; }
			set { m_Material = value; m_OwnMaterial = false; }
		}

		/// <summary>Reading it gives this renderer its own copy of the shared material.</summary>
		public Material material
		{
			get
			{
				if (!m_OwnMaterial && m_Material != null)
				{
					Material shared = m_Material;
					m_Material = Instantiate(shared);
					m_Material.name = shared.name + " (Instance)";
					m_OwnMaterial = true;
				}
				return m_Material;
			}
			set { m_Material = value; m_OwnMaterial = true; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; }
		public static float flareFadeSpeed { get; set; }
		public static float flareStrength { get; set; }
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; }
		public static FogMode fogMode { get; set; }
		public static float haloStrength { get; set; }
		public static Material skybox { get; set; }

		static RenderSettings()
		{
			Reset();
			Host.SceneCleared += Reset;
		}

		private static void Reset()
		{
			ambientLight = new Color(0.2f, 0.2f, 0.2f, 1);
			flareFadeSpeed = 3;
			flareStrength = 1;
			fog = false;
			fogColor = new Color(0.5f, 0.5f, 0.5f, 1);
			fogDensity = 0.01f;
			fogStartDistance = 0;
			fogEndDistance = 300;
			fogMode = FogMode.ExponentialSquared;
			haloStrength = 0.5f;
			skybox = null;
		}
	}

	public sealed partial class GameObject
	{
		/// <summary>
		/// An object named after the type, with the matching collider (a capsule for the cylinder, a
		/// mesh for the plane and the quad) and a mesh renderer sharing the default material, whose
		/// mesh fills the collider.
		/// </summary>
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			switch (type)
			{
				case PrimitiveType.Sphere:
					go.AddComponent<SphereCollider>();
					break;
				case PrimitiveType.Capsule:
				case PrimitiveType.Cylinder:
					go.AddComponent<CapsuleCollider>();
					break;
				case PrimitiveType.Cube:
					go.AddComponent<BoxCollider>();
					break;
				default:
					Vector3 size = type == PrimitiveType.Plane ? new Vector3(10, 0, 10) : new Vector3(1, 1, 0);
					go.AddComponent<MeshCollider>().sharedMesh = new Mesh { name = type.ToString(), m_Bounds = new Bounds(Vector3.zero, size) };
					break;
			}
			MeshRenderer renderer = go.AddComponent<MeshRenderer>();
			renderer.sharedMaterial = Renderer.DefaultMaterial;
			// The new object stands at the origin unscaled, so the collider's world box is the mesh's.
			renderer.m_MeshBounds = go.GetComponent<Collider>().bounds;
			return go;
		}
	}
}
