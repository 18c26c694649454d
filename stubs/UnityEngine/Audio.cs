// Stand-in for the Unity engine, which is not on these machines: audio. Nothing is heard: sources,
// clips and the listener keep the values the code sets, and a source plays from Play until Stop.
namespace UnityEngine
{
	public enum AudioRolloffMode
	{
		Logarithmic = 0,
		Linear = 1,
		Custom = 2
	}

	public enum AudioVelocityUpdateMode
	{
		Auto = 0,
		Fixed = 1,
		Dynamic = 2
	}

	public class AudioClip : Object
	{
		/// <summary>The stand-in's own way to make a clip, which the engine imports from an asset.</summary>
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioListener : Behaviour
	{
		static AudioListener()
		{
			Host.SceneCleared += () => volume = 1;
		}

		public static float volume { get; set; } = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public float time { get; set; }
		public int timeSamples { get; set; }
		public int priority { get; set; } = 128;
		public float spread { get; set; }
		public float dopplerLevel { get; set; } = 1;
		public float minDistance { get; set; } = 1;
		public float maxDistance { get; set; } = 500;
		public AudioRolloffMode rolloffMode { get; set; }
		public bool bypassEffects { get; set; }
		public bool bypassListenerEffects { get; set; }
		public bool bypassReverbZones { get; set; }
		public bool ignoreListenerVolume { get; set; }
		public bool ignoreListenerPause { get; set; }
		public bool playOnAwake { get; set; } = true;
		public AudioVelocityUpdateMode velocityUpdateMode { get; set; }
		[field: System.NonSerialized] public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
