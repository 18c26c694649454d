using UnityEngine;

namespace GameFlow {
	/// @ingroup Plugins
	/// <summary>
	/// Controls the Stats.
	/// </summary>
	[AddComponentMenu("GameFlow/Internal/Controllers/Stats Controller")]
	[DisallowMultipleComponent]
	public class StatsController : BaseBehaviour
	{
		#region Props.
		
		static StatsController _instance;
		
		float _currentFPS;
		float _maxFPS;
		float _averageFPS;
		/// <summary>
		/// Frame rate is sampled every 0.25 s of real time, so pausing or time scaling does not
		/// skew it.
		/// </summary>
		float _updateInterval = 0.25f;
		float _lastInterval;
		int _frames;
		int _samples;
		float _avgsum;

		#endregion

		#region Property accessors.
		
		/// <summary>
		/// Gets a singleton instance of the object.
		/// </summary>
		static StatsController instance {
			get {
				Init();
				return _instance;
			}
		}
		
		/// <summary>
		/// Gets the current frame rate.
		/// </summary>
		public static float currentFPS {
			get {
				return instance._currentFPS;
			}
		}
		
		/// <summary>
		/// Gets the maximun frame rate so far.
		/// </summary>
		public static float maxFPS {
			get {
				return instance._maxFPS;
			}
		}
		
		/// <summary>
		/// Gets the average frame rate.
		/// </summary>
		public static float averageFPS {
			get {
				return instance._averageFPS;
			}
		}
		
		#endregion
		
		#region Methods.

		/*
		 * Static methods.
		 */

		static void Init() {
			// Initialize singleton.
			if (_instance == null) {
				var gameObject = new GameObject("Stats Controller");
				gameObject.hideFlags = HideFlags.HideInHierarchy;
				_instance = gameObject.AddComponent<StatsController>();
			}
		}
		
		protected override void OnReset()
		{
			HideInInspector();
		}
		
		/*
		 * Monobehaviour.
		 */
		
		void Start()
		{
			// A second StatsController removes itself so that only the singleton counts frames.
			if (instance != this) {
				Destroy(this);
				return;
			}
			
			_lastInterval = Time.realtimeSinceStartup;
			_frames = 0;
		}
		
		void Update()
		{
			_frames ++;
			float time = Time.realtimeSinceStartup;
			
			if (time > _lastInterval + _updateInterval) {
				// Frames per elapsed real time. 16 frames over 0.266 s gives about 60.2.
				_currentFPS = _frames / (time - _lastInterval);
				_frames = 0;
				_lastInterval = time;
				
				if (_currentFPS > _maxFPS)
					_maxFPS = _currentFPS;
				
				_avgsum += _currentFPS;
				// Average of all the interval samples taken so far, with equal weight each. The
				// count is raised before the division, so the first sample is divided by 1.
				_averageFPS = _avgsum / ++_samples;
			}
		}

		#endregion
	}
}
