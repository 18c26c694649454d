using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Counts up to its duration frame by frame and then expires, sending a
	/// <see cref="TimerExpireEvent"/>. A timer that restarts itself counts from zero again in the
	/// next frame; one that ignores the pause goes on counting while the game's time scale is 0.
	/// </summary>
	[AddComponentMenu("GameFlow/Tools/Timer")]
	[Help("en", "Defines a timer that expires after the specified duration.")]
	[Help("es", "Define un temporizador que termina tras la duración especificada.")]
	public class Timer : Block, IEventDispatcher, ITool
	{
		[SerializeField]
		private float _duration = 1f;

		[SerializeField]
		private bool _autoRestart;

		[SerializeField]
		private bool _ignorePause;

		[SerializeField]
		private TimerType _type;

		private float _elapsed;
		private bool _expired;
		private bool _stopped;
		private List<IEventListener> expireListeners = new List<IEventListener>();

		public float duration
		{
			get { return _duration; }
			set { _duration = value; }
		}

		public bool autoRestart
		{
			get { return _autoRestart; }
			set { _autoRestart = value; }
		}

		public bool ignorePause
		{
			get { return _ignorePause; }
			set { _ignorePause = value; }
		}

		public TimerType type
		{
			get { return _type; }
			set { _type = value; }
		}

		public bool expired
		{
			get { return _expired; }
		}

		/// <summary>
		/// Whether the timer was stopped; an expired timer isn't stopped.
		/// </summary>
		public bool stopped
		{
			get { return _stopped; }
		}

		/// <summary>
		/// Counts from zero again.
		/// </summary>
		public void Restart()
		{
			_elapsed = 0;
			_expired = false;
			_stopped = false;
		}

		/// <summary>
		/// Goes on counting from where it was stopped.
		/// </summary>
		public void Resume()
		{
			_stopped = false;
		}

		/// <summary>
		/// Stops counting; with reset, the count goes back to zero and the timer is no longer
		/// expired.
		/// </summary>
		public void Stop(bool reset)
		{
			_stopped = true;
			if (reset)
			{
				_elapsed = 0;
				_expired = false;
			}
		}

		private void Update()
		{
			if (_stopped)
			{
				return;
			}

			// An expired timer stays expired for a frame, then restarts if it restarts itself.
			if (_expired)
			{
				if (!_autoRestart)
				{
					return;
				}
				Restart();
			}

			float delta = _ignorePause ? Time.unscaledDeltaTime : Time.deltaTime;
			_elapsed += _type == TimerType.Frames ? (delta > 0 ? 1 : 0) : delta;

			if (_elapsed >= _duration)
			{
				_expired = true;
				TimerExpireEvent expireEvent = new TimerExpireEvent();
				expireEvent.source = this;
				expireEvent.DispatchTo(expireListeners);
				expireEvent.DispatchToAll();
			}
		}

		public void AddListener(IEventListener listener, Type eventType)
		{
			if (eventType == typeof(TimerExpireEvent))
			{
				expireListeners.AddOnlyOnce(listener);
			}
		}

		public void RemoveListener(IEventListener listener, Type eventType)
		{
			if (eventType == typeof(TimerExpireEvent))
			{
				expireListeners.Remove(listener);
			}
		}
	}
}
