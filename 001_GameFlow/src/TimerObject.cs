using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Counts the game time since it was restarted. A timer that ignores the pause counts the real
	/// time, which goes on while the game's time scale is 0.
	/// </summary>
	public class TimerObject
	{
		private readonly bool ignorePause;

		private float startTime;

		public TimerObject(float duration, bool ignorePause)
		{
			this.duration = duration;
			this.ignorePause = ignorePause;
			startTime = now;
		}

		public float duration { get; set; }

		private float now
		{
			get { return ignorePause ? Time.realtimeSinceStartup : Time.time; }
		}

		public float elapsedTime
		{
			get { return now - startTime; }
		}

		/// <summary>
		/// The part of the duration elapsed, from 0 to 1; 1 for a timer without duration.
		/// </summary>
		public float elapsedTimeDelta
		{
			get { return duration > 0 ? Mathf.Clamp01(elapsedTime / duration) : 1f; }
		}

		public bool expired
		{
			get { return elapsedTime >= duration; }
		}

		public void Restart()
		{
			startTime = now;
		}
	}
}
