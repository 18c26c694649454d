// Stand-in for the Unity engine, which is not on these machines: the application (platform, levels,
// URLs, quitting) and the device. Nothing is opened or quit: OpenURL and Quit are recorded, and a
// level is a name in Application.levels whose loading destroys the objects not kept on load.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		WindowsEditor,
		WindowsPlayer,
		WindowsWebPlayer,
		OSXEditor,
		OSXPlayer,
		OSXWebPlayer,
		LinuxPlayer,
		IPhonePlayer,
		Android,
		PS4,
		XboxOne
	}

	public static partial class Application
	{
		static Application()
		{
			Host.SceneCleared += Reset;
		}

		/// <summary>The host sets the platform; NewScene puts it back to WindowsEditor.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;

		public static bool isMobilePlatform
		{
			get { return platform == RuntimePlatform.IPhonePlayer || platform == RuntimePlatform.Android; }
		}

		public static bool isConsolePlatform
		{
			get { return platform == RuntimePlatform.PS4 || platform == RuntimePlatform.XboxOne; }
		}

		public static bool isWebPlayer
		{
			get { return platform == RuntimePlatform.WindowsWebPlayer || platform == RuntimePlatform.OSXWebPlayer; }
		}

		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; } = -1;

		/// <summary>The stand-in's own: the names of the levels in build order, which the host sets.</summary>
		public static List<string> levels { get; } = new List<string>();

		/// <summary>The stand-in's own record of the URLs passed to OpenURL.</summary>
		public static List<string> openedURLs { get; } = new List<string>();

		/// <summary>The stand-in's own record that Quit was called.</summary>
		public static bool quitRequested { get; private set; }

		public static int levelCount { get { return levels.Count; } }
		public static int loadedLevel { get; private set; }

		public static string loadedLevelName
		{
			get { return loadedLevel >= 0 && loadedLevel < levels.Count ? levels[loadedLevel] : ""; }
		}

		public static void OpenURL(string url) { openedURLs.Add(url); }

		public static void Quit() { quitRequested = true; }

		/// <summary>Destroys the objects not kept by DontDestroyOnLoad, then sends OnLevelWasLoaded.</summary>
		public static void LoadLevel(int index) { Load(index, false); }

		/// <summary>Loads at once, as LoadLevel does.</summary>
		public static void LoadLevelAsync(int index) { Load(index, false); }

		/// <summary>Keeps the scene's objects and sends OnLevelWasLoaded.</summary>
		public static void LoadLevelAdditive(int index) { Load(index, true); }

		/// <summary>Loads at once, as LoadLevelAdditive does.</summary>
		public static void LoadLevelAdditiveAsync(int index) { Load(index, true); }

		private static void Load(int index, bool additive)
		{
			if (index < 0 || index >= levels.Count)
			{
				Debug.LogError("Level " + index + " couldn't be loaded because it is not in the list of levels.");
				return;
			}
			if (!additive) Host.UnloadScene();
			loadedLevel = index;
			foreach (GameObject go in Host.AllGameObjects().Where(g => g.activeInHierarchy))
			{
				foreach (MonoBehaviour b in go.m_Components.OfType<MonoBehaviour>().ToList())
				{
					if (!b.m_Destroyed) Host.Call(b, "OnLevelWasLoaded", index);
				}
			}
		}

		private static void Reset()
		{
			platform = RuntimePlatform.WindowsEditor;
			runInBackground = false;
			targetFrameRate = -1;
			levels.Clear();
			openedURLs.Clear();
			quitRequested = false;
			loadedLevel = 0;
		}

		/// <summary>The engine version these parts are written for (they use GUIText, ParticleEmitter and LoadLevel).</summary>
		public static string unityVersion { get { return "5.3.4f1"; } }
	}

	public enum DeviceType
	{
		Unknown,
		Handheld,
		Console,
		Desktop
	}

	public static class SystemInfo
	{
		static SystemInfo()
		{
			Host.SceneCleared += () => deviceType = DeviceType.Desktop;
		}

		/// <summary>The host sets the device type; NewScene puts it back to Desktop.</summary>
		public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
	}

	public enum SystemLanguage
	{
		English,
		French,
		German,
		Spanish,
		Unknown
	}
}
