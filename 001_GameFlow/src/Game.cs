using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// The general state of the game. Pausing stops the game's time (Time.timeScale 0) and resuming
	/// gives back the time scale it had; timers that ignore the pause count the real time.
	/// </summary>
	public static class Game
	{
		static bool _paused;
		static float _timeScale = 1f;

		/// <summary>
		/// The game is started while the application is playing.
		/// </summary>
		public static bool started
		{
			get { return Application.isPlaying; }
		}

		public static bool paused
		{
			get { return _paused; }
		}

		/// <summary>
		/// Set by the game's own code when it ends.
		/// </summary>
		public static bool over { get; set; }

		/// <summary>
		/// A repeated pause keeps the time scale saved by the first one.
		/// </summary>
		public static void Pause()
		{
			if (_paused)
			{
				return;
			}
			_timeScale = Time.timeScale;
			Time.timeScale = 0;
			_paused = true;
		}

		public static void Resume()
		{
			if (!_paused)
			{
				return;
			}
			Time.timeScale = _timeScale;
			_paused = false;
		}

		public static void TogglePause()
		{
			if (_paused)
			{
				Resume();
			}
			else
			{
				Pause();
			}
		}
	}
}
