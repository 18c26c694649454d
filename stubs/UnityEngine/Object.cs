// Stand-in for the Unity engine, which is not on these machines: the object model (objects, game
// objects, components, behaviours). A destroyed object compares equal to null, as in the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2,
		DontSaveInEditor = 4,
		NotEditable = 8,
		DontSaveInBuild = 16,
		DontUnloadUnusedAsset = 32,
		DontSave = 52,
		HideAndDontSave = 61
	}

	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public class Object
	{
		private static int s_NextId;
		private readonly int m_InstanceID = ++s_NextId;
		private string m_Name = "";
		internal bool m_Destroyed;

		public HideFlags hideFlags { get; set; }

		public string name
		{
			get { return this is Component c && !ReferenceEquals(c.m_GameObject, null) ? c.m_GameObject.name : m_Name; }
			set
			{
				if (this is Component c && !ReferenceEquals(c.m_GameObject, null)) c.m_GameObject.name = value;
				else m_Name = value;
			}
		}

		public int GetInstanceID() { return m_InstanceID; }

		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return m_InstanceID; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		/// <summary>Destroys the object at the end of the frame.</summary>
		public static void Destroy(Object obj) { Host.QueueDestroy(obj); }
		/// <summary>
		/// The delay t is ignored in this stub, so the object is queued for end-of-frame
		/// destruction at once, unlike Unity, which destroys it only after t seconds.
		/// </summary>
		public static void Destroy(Object obj, float t) { Host.QueueDestroy(obj); }
		public static void DestroyObject(Object obj) { Destroy(obj); }
		public static void DestroyImmediate(Object obj) { Host.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target) { Host.KeepOnLoad(target); }

		public static Object Instantiate(Object original) { return Host.Clone(original); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Clone(original, t => { t.position = position; t.rotation = rotation; });
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Host.Clone(original); }

		public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			return Host.AllObjects(false).Where(o => type.IsInstanceOfType(o)).ToArray();
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;
		internal bool m_Awoken;
		internal bool m_Started;
		internal bool m_OnEnableCalled;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }

		public string tag
		{
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		public bool CompareTag(string tag) { return m_GameObject.CompareTag(tag); }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.SendMessage(methodName, value, options); }
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.BroadcastMessage(methodName, parameter, options); }
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { m_GameObject.SendMessageUpwards(methodName, value, options); }
	}

	public class Behaviour : Component
	{
		private bool m_Enabled = true;

		/// <summary>While playing, a change calls OnEnable or OnDisable on an active object.</summary>
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				Host.UpdateEnabled(this);
			}
		}

		public bool isActiveAndEnabled { get { return m_Enabled && m_GameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public sealed partial class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_KeepOnLoad;

		public GameObject() : this("New Game Object") {}

		public GameObject(string name)
		{
			this.name = name;
			Host.Register(this);
			m_Transform = (Transform)Host.CreateComponent(this, typeof(Transform));
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
			{
				AddComponent(t);
			}
		}

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool isStatic { get; set; }
		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get { return m_ActiveSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			Host.ChangeActivation(this, () => m_ActiveSelf = value);
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public Component AddComponent(Type componentType) { return Host.AddComponent(this, componentType); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return m_Components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
		public T GetComponent<T>() { return m_Components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return m_Components.OfType<T>().ToArray(); }
		public Component[] GetComponents(Type type) { return m_Components.Where(c => type.IsInstanceOfType(c)).ToArray(); }

		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return Host.Hierarchy(this).Where(go => includeInactive || go.activeInHierarchy).SelectMany(go => go.m_Components.OfType<T>()).ToArray();
		}

		/// <summary>Calls the method on every behaviour of this object that has it.</summary>
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Host.SendMessage(new[] { this }, methodName, value, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		/// <summary>Calls the method on this object and on every ancestor.</summary>
		public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			List<GameObject> targets = new List<GameObject>();
			for (Transform t = m_Transform; t != null; t = t.parent) targets.Add(t.gameObject);
			Host.SendMessage(targets, methodName, value, options);
		}

		/// <summary>Calls the method on this object and on every descendant.</summary>
		public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			Host.SendMessage(Host.Hierarchy(this), methodName, parameter, options);
		}

		public static GameObject Find(string name)
		{
			// The name is only matched whole against each active object's name in this stub,
			// unlike Unity, which reads a name containing '/' as a path through the hierarchy.
			return Host.AllGameObjects().FirstOrDefault(go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that is not defined gives an empty array in this stub, unlike Unity, which
			// throws.
			return Host.AllGameObjects().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) {}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class DisallowMultipleComponent : Attribute {}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute {}

	/// <summary>An object of the code's own kind that is not a component, made by CreateInstance.</summary>
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)Activator.CreateInstance(typeof(T), true);
		}
	}
}
