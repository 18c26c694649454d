// Stand-in for the Unity engine, which is not on these machines: the scene, the player loop, the
// editor's part (Reset on AddComponent in edit mode, the inspector setting a field) and the clocks.
// Host is the stand-in's own class: the example and the tests call it to do what the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static partial class Host
	{
		/// <summary>How far one frame moves the clock before Time.timeScale is applied.</summary>
		public static float frameStep = 0.02f;

		/// <summary>The objects that the caller marks selected, as in the editor: they get OnDrawGizmosSelected.</summary>
		public static readonly List<GameObject> selection = new List<GameObject>();

		private static readonly List<GameObject> s_Objects = new List<GameObject>();
		private static readonly List<Object> s_DestroyQueue = new List<Object>();
		private static readonly Dictionary<(Type, string), MethodInfo[]> s_Messages = new Dictionary<(Type, string), MethodInfo[]>();
		/// <summary>Raised by NewScene, so that each area of the stand-in clears its own state.</summary>
		internal static event System.Action SceneCleared;

		/// <summary>Raised at the end of each frame, after the destructions.</summary>
		internal static event System.Action FrameEnded;

		private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>Empties the scene and puts the engine back in edit mode with its clocks at zero.</summary>
		public static void NewScene()
		{
			foreach (GameObject go in s_Objects.ToList())
			{
				go.m_Destroyed = true;
				foreach (Component c in go.m_Components) c.m_Destroyed = true;
			}
			s_Objects.Clear();
			s_DestroyQueue.Clear();
			Application.isPlaying = false;
			Time.Reset();
			Screen.width = 1024;
			Screen.height = 768;
			GUI.Reset();
			GUI.drawCalls.Clear();
			selection.Clear();
			Debug.clearCount = 0;
			SceneCleared?.Invoke();
		}

		/// <summary>
		/// Enters play mode: Awake and OnEnable on every component of the active objects, then
		/// OnApplicationPause(false), as the engine sends it when the player starts.
		/// </summary>
		public static void EnterPlayMode()
		{
			Application.isPlaying = true;
			foreach (GameObject go in s_Objects.ToList())
			{
				if (go.activeInHierarchy) Activate(go);
			}
			SendMessage(AllGameObjects(), "OnApplicationPause", false, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// One frame: Start, Update, LateUpdate, OnGUI (Layout, then Repaint), OnDrawGizmos and, on
		/// the selected objects, OnDrawGizmosSelected (as the editor's scene view does), then the
		/// destructions.
		/// </summary>
		public static void Frame()
		{
			Time.BeginFrame(frameStep);
			foreach (Behaviour b in Running())
			{
				if (!b.m_Started && IsRunning(b))
				{
					b.m_Started = true;
					Call(b, "Start");
				}
			}
			foreach (string message in new[] { "Update", "LateUpdate" })
			{
				foreach (Behaviour b in Running())
				{
					if (b.m_Started && IsRunning(b)) Call(b, message);
				}
			}
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
			{
				Event.current = new Event { type = type };
				foreach (Behaviour b in Running())
				{
					if (!IsRunning(b)) continue;
					GUI.Reset();
					Call(b, "OnGUI");
				}
			}
			Event.current = null;
			foreach (Behaviour b in Running())
			{
				if (IsRunning(b)) Call(b, "OnDrawGizmos");
			}
			foreach (Behaviour b in Running())
			{
				if (IsRunning(b) && selection.Contains(b.gameObject)) Call(b, "OnDrawGizmosSelected");
			}
			foreach (Object o in s_DestroyQueue.ToList()) DestroyNow(o);
			s_DestroyQueue.Clear();
			Time.EndFrame(frameStep);
			FrameEnded?.Invoke();
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count; i++) Frame();
		}

		/// <summary>What the inspector does: sets a field (or else a property) by name, private ones included.</summary>
		public static void SetField(object target, string name, object value)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
				if (f != null)
				{
					f.SetValue(target, Convert(value, f.FieldType));
					return;
				}
				PropertyInfo p = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite)
				{
					p.SetValue(target, Convert(value, p.PropertyType));
					return;
				}
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		private static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type.IsEnum) return Enum.ToObject(type, value);
			return System.Convert.ChangeType(value, type);
		}

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		internal static IEnumerable<GameObject> AllGameObjects() { return s_Objects.Where(go => !go.m_Destroyed).ToList(); }

		internal static IEnumerable<Object> AllObjects(bool includeInactive)
		{
			foreach (GameObject go in AllGameObjects())
			{
				if (!includeInactive && !go.activeInHierarchy) continue;
				yield return go;
				foreach (Component c in go.m_Components.ToList()) yield return c;
			}
		}

		/// <summary>The object and all its descendants, depth first.</summary>
		internal static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> result = new List<GameObject> { root };
			foreach (Transform child in root.transform.m_Children.ToList()) result.AddRange(Hierarchy(child.gameObject));
			return result;
		}

		private static IEnumerable<Behaviour> Running()
		{
			return AllGameObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.m_Components.OfType<MonoBehaviour>()).ToList();
		}

		private static bool IsRunning(Behaviour b) { return !b.m_Destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		internal static Component CreateComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_GameObject = go;
			go.m_Components.Add(c);
			if (go.m_Transform != null) RectTransform.Added(go, c);
			return c;
		}

		/// <summary>In edit mode the new component gets Reset, as when a user adds it; while playing, Awake and OnEnable.</summary>
		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = CreateComponent(go, type);
			if (!Application.isPlaying) Call(c, "Reset");
			else if (go.activeInHierarchy) Activate(c);
			return c;
		}

		private static void Activate(GameObject go)
		{
			foreach (Component c in go.m_Components.ToList()) Activate(c);
		}

		private static void Activate(Component c)
		{
			if (c.m_Destroyed) return;
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabled && !c.m_OnEnableCalled)
			{
				c.m_OnEnableCalled = true;
				Call(c, "OnEnable");
			}
		}

		private static void Deactivate(Component c)
		{
			if (!c.m_OnEnableCalled) return;
			c.m_OnEnableCalled = false;
			Call(c, "OnDisable");
		}

		/// <summary>Applies a change and then calls OnEnable or OnDisable where an object's active state flipped.</summary>
		internal static void ChangeActivation(GameObject go, System.Action change)
		{
			List<GameObject> subtree = Hierarchy(go);
			List<bool> before = subtree.Select(g => g.activeInHierarchy).ToList();
			change();
			if (!Application.isPlaying) return;
			for (int i = 0; i < subtree.Count; i++)
			{
				if (before[i] == subtree[i].activeInHierarchy) continue;
				foreach (Component c in subtree[i].m_Components.ToList())
				{
					if (before[i]) Deactivate(c);
					else Activate(c);
				}
			}
		}

		internal static void UpdateEnabled(Behaviour b)
		{
			if (!Application.isPlaying || b.gameObject == null || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Activate(b);
			else Deactivate(b);
		}

		internal static void QueueDestroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !s_DestroyQueue.Contains(obj)) s_DestroyQueue.Add(obj);
		}

		/// <summary>OnDisable and OnDestroy on what goes, then the object compares equal to null.</summary>
		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed) return;
			if (obj is GameObject go)
			{
				List<GameObject> subtree = Hierarchy(go);
				List<Component> all = subtree.SelectMany(g => g.m_Components).ToList();
				foreach (Component c in all) Deactivate(c);
				foreach (Component c in all.Where(c => c.m_Awoken)) Call(c, "OnDestroy");
				Transform parent = go.transform.parent;
				if (parent != null) parent.m_Children.Remove(go.transform);
				foreach (GameObject g in subtree)
				{
					g.m_Destroyed = true;
					foreach (Component c in g.m_Components) c.m_Destroyed = true;
					s_Objects.Remove(g);
				}
			}
			else if (obj is Component c && !(obj is Transform))
			{
				Deactivate(c);
				if (c.m_Awoken) Call(c, "OnDestroy");
				c.m_Destroyed = true;
				c.gameObject.m_Components.Remove(c);
			}
			else
			{
				obj.m_Destroyed = true;
			}
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_KeepOnLoad = true;
		}

		/// <summary>Destroys every root object that was not kept by DontDestroyOnLoad.</summary>
		internal static void UnloadScene()
		{
			foreach (GameObject go in AllGameObjects().Where(g => g.transform.parent == null && !g.m_KeepOnLoad)) DestroyNow(go);
		}

		/// <summary>
		/// Copies an object. A GameObject is copied with its children and its components' serialized
		/// fields; references into the copied hierarchy point at the copies.
		/// </summary>
		internal static Object Clone(Object original, Action<Transform> place = null)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null)
			{
				Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
				CopyFields(original, copy, new Dictionary<Object, Object>());
				copy.name = original.name + "(Clone)";
				return copy;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyHierarchy(source, null, map);
			root.name = source.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
			}
			place?.Invoke(root.transform);
			if (Application.isPlaying)
			{
				foreach (GameObject go in Hierarchy(root).Where(g => g.activeInHierarchy)) Activate(go);
			}
			return map[original];
		}

		private static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			if (source.transform is RectTransform) CreateComponent(copy, typeof(RectTransform));
			map[source] = copy;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.m_ActiveSelf = source.m_ActiveSelf;
			copy.hideFlags = source.hideFlags;
			Transform t = copy.transform;
			if (parent != null) t.SetParent(parent, false);
			t.localPosition = source.transform.localPosition;
			t.localRotation = source.transform.localRotation;
			t.localScale = source.transform.localScale;
			if (t is RectTransform rt) rt.CopyRect((RectTransform)source.transform);
			map[source.transform] = t;
			foreach (Component c in source.m_Components.Where(c => !(c is Transform))) map[c] = CreateComponent(copy, c.GetType());
			foreach (Transform child in source.transform.m_Children.ToList()) CopyHierarchy(child.gameObject, t, map);
			return copy;
		}

		private static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				bool engineType = t.Assembly == typeof(Host).Assembly;
				foreach (FieldInfo f in t.GetFields(Members | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsNotSerialized) continue;
					if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		private static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
			if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
			if (value is Array array)
			{
				Array result = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) result.SetValue(CopyValue(array.GetValue(i), map), i);
				return result;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				IList result = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) result.Add(CopyValue(item, map));
				return result;
			}
			if (value.GetType().IsSerializable && !(value is Delegate))
			{
				object result = value.GetType().IsValueType ? value : Activator.CreateInstance(value.GetType(), true);
				if (!value.GetType().IsValueType) CopyFields(value, result, map);
				return result;
			}
			return value;
		}

		/// <summary>
		/// Calls the message on each behaviour of the objects active in the hierarchy; with
		/// RequireReceiver, says so when nobody has it.
		/// </summary>
		internal static void SendMessage(IEnumerable<GameObject> targets, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			object[] args = value == null ? new object[0] : new[] { value };
			foreach (GameObject go in targets.Where(g => g.activeInHierarchy).ToList())
			{
				foreach (MonoBehaviour b in go.m_Components.OfType<MonoBehaviour>().ToList())
				{
					received |= Call(b, methodName, args);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// <summary>
		/// Calls a message the way the engine does: found by name on the component's own class first,
		/// then on its bases, private ones included, and called once, on the most derived.
		/// </summary>
		internal static bool Call(Component c, string name, params object[] args)
		{
			Type type = c.GetType();
			if (!s_Messages.TryGetValue((type, name), out MethodInfo[] methods))
			{
				List<MethodInfo> found = new List<MethodInfo>();
				for (Type t = type; t != null && t.Assembly != typeof(Host).Assembly; t = t.BaseType)
				{
					found.AddRange(t.GetMethods(Members | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
				}
				s_Messages[(type, name)] = methods = found.ToArray();
			}
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				bool fits = ps.Length == 0 || (ps.Length == args.Length && ps.Zip(args, (p, a) => a == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType(a)).All(x => x));
				if (!fits) continue;
				try
				{
					m.Invoke(c, ps.Length == 0 ? null : args);
				}
				catch (TargetInvocationException e)
				{
					Debug.LogException(e.InnerException);
				}
				return true;
			}
			return false;
		}
	}

	public static partial class Application
	{
		public static bool isPlaying { get; internal set; }
	}

	public static class Time
	{
		private static float s_TimeScale = 1;

		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = Math.Max(0, value); }
		}

		internal static void Reset()
		{
			time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0;
			frameCount = 0;
			s_TimeScale = 1;
		}

		internal static void BeginFrame(float step) { deltaTime = step * s_TimeScale; unscaledDeltaTime = step; }

		internal static void EndFrame(float step)
		{
			time += deltaTime;
			realtimeSinceStartup += step;
			frameCount++;
		}

		/// <summary>The time the frame took, before Time.timeScale is applied.</summary>
		public static float unscaledDeltaTime { get; private set; }
	}

	public static partial class Screen
	{
		/// <summary>The host sets the size of the screen.</summary>
		public static int width { get; set; } = 1024;
		public static int height { get; set; } = 768;
	}

	public static partial class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }

		/// <summary>The stand-in's own record of how many times the console was cleared.</summary>
		public static int clearCount { get; internal set; }

		public static void ClearDeveloperConsole()
		{
			clearCount++;
			Console.WriteLine("(console cleared)");
		}
	}
}
