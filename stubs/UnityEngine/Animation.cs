// Stand-in for the Unity engine, which is not on these machines: the legacy Animation and the
// Animator. Nothing moves: they remember which clip or state they were told to play.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public class AnimationClip : Object
	{
	}

	[Serializable]
	public class AnimationState
	{
		public string name { get; internal set; }
		public float speed { get; set; } = 1;
	}

	/// <summary>Enumerating an Animation gives the states of its clips.</summary>
	public class Animation : Behaviour, IEnumerable
	{
		private List<AnimationState> m_States = new List<AnimationState>();
		[NonSerialized] private AnimationState m_Playing;

		public WrapMode wrapMode { get; set; }
		public bool isPlaying { get { return m_Playing != null; } }

		/// <summary>The state of the clip with that name, or null when the animation has no such clip.</summary>
		public AnimationState this[string name] { get { return m_States.Find(s => s.name == name); } }

		/// <summary>Adds a clip under a name, as the inspector does when clips are listed on the component.</summary>
		public void AddClip(AnimationClip clip, string newName)
		{
			m_States.RemoveAll(s => s.name == newName);
			m_States.Add(new AnimationState { name = newName });
		}

		/// <summary>Plays the named clip, which stops the others; false when the animation has no such clip.</summary>
		public bool Play(string animation)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			m_Playing = state;
			return true;
		}

		public bool IsPlaying(string name) { return m_Playing != null && m_Playing.name == name; }

		public IEnumerator GetEnumerator() { return new List<AnimationState>(m_States).GetEnumerator(); }
	}

	public struct AnimatorStateInfo
	{
		private string m_FullPath;
		private string m_ShortName;

		internal AnimatorStateInfo(string fullPath)
		{
			m_FullPath = fullPath;
			m_ShortName = fullPath.Substring(fullPath.LastIndexOf('.') + 1);
		}

		/// <summary>True for the state's name and for its full path, which starts with the layer's name.</summary>
		public bool IsName(string name) { return m_FullPath != null && (name == m_ShortName || name == m_FullPath); }
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<int, string> m_States = new Dictionary<int, string>();

		private static string LayerName(int layer) { return layer == 0 ? "Base Layer" : "Layer " + layer; }

		/// <summary>The state becomes the layer's current state at once; the transition is not played out.</summary>
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime)
		{
			if (layer < 0) layer = 0;
			string prefix = LayerName(layer) + ".";
			m_States[layer] = stateName.StartsWith(prefix) ? stateName : prefix + stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return m_States.TryGetValue(layerIndex, out string path) ? new AnimatorStateInfo(path) : new AnimatorStateInfo();
		}
	}
}
