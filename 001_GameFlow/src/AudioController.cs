using System;
using System.Linq;
using UnityEngine;

namespace GameFlow {
	/// @ingroup Plugins
	/// <summary>
	/// Controls the audio events.
	/// </summary>
	/// \sa Plugin.control
	[AddComponentMenu("GameFlow/Internal/Controllers/Audio Controller")]
	[DisallowMultipleComponent]
	[Help("en", "Controls the audio events.")]
	[Help("es", "Controla los eventos de audio.")]
	public class AudioController : BaseBehaviour, ITool
	{
		#region Props.

		/// <summary>
		/// Created on first access of the instance property, on the shared control object; later
		/// calls reuse it.
		/// </summary>
		static AudioController _instance;
		float _volume = 1f;
		bool _mute = false;
		bool _fxMute = false;
		bool _musicMute = false;

		/*
		 * Sources.
		 */

		static AudioSource[] _fxSources;
		/// <summary>
		/// Music uses two sources so an outgoing track can fade out on one while the new track
		/// fades in on the other.
		/// </summary>
		static AudioSource[] _musicSources;
		/// <summary>
		/// Volume of each music source at the moment a fade starts, the base from which that source
		/// fades out.
		/// </summary>
		static float[] _musicVolumes;
		const int FX_CURSOR_INIT = -1;
		const int MUSIC_CURSOR_INIT = -1;
		//
		static int _fxCursor = FX_CURSOR_INIT;
		/// <summary>
		/// Cursors start at -1 so the first play advances to index 0. They are static, while the
		/// source counts are per instance.
		/// </summary>
		static int _musicCursor = MUSIC_CURSOR_INIT;
		int _fxSourcesMax = 8;
		int _musicSourcesMax = 2;

		/*
		 * Fading.
		 */

		TimerObject _timer;
		AudioSource _mainMusic;
		bool _fadingEnabled;
		
		AudioListener _audioListener;
		
		#endregion

		#region Property accessors.
		
		/// <summary>
		/// Gets a singleton instance of the object.
		/// </summary>
		public static AudioController instance {
			get {
				Init();
				return _instance;
			}
		}

		///<summary>Gets or sets if all sound should be muted.</summary>
		public bool mute {
			get {
				return _mute;
			}
			set {
				_mute = value;
				// Muting sets the listener volume to zero but keeps _volume, so unmuting restores
				// the level set before.
				AudioListener.volume = _mute ? 0f : _volume;
			}
		}

		///<summary>Gets or sets the global audio volume.</summary>
		public float volume {
			get {
				return _volume;
			}
			set {
				_volume = value;
				// While muted, a new volume is stored but the listener stays silent until mute is
				// cleared.
				if (!_mute)
					AudioListener.volume = _volume;
			}
		}

		///<summary>Gets or sets if sound effects should be muted.</summary>
		public bool fxMute {
			get {
				return _fxMute;
			}
			set {
				_fxMute = value;
				SetSourcesMute(_fxSources, _fxMute);
			}
		}

		///<summary>Gets or sets if music should be muted.</summary>
		public bool musicMute {
			get {
				return _musicMute;
			}
			set {
				_musicMute = value;
				SetSourcesMute(_musicSources, _musicMute);
			}
		}
		
		#endregion

		#region Methods.
		
		/*
		 * Monobehaviour.
		 */

		void Awake()
		{
			// Get audio listener.
			GetAudioListenerReference();
			
			// Add audio sources to control object.
			_fxSources = AddAudioSources(Plugin.controlGameObject, _fxSourcesMax, fxMute);
			// Sources are added to the shared control object, not to this component's object, so
			// both pools share that object.
			_musicSources = AddAudioSources(Plugin.controlGameObject, _musicSourcesMax, musicMute);
			
			// Get music volumes.
			_musicVolumes = new float[_musicSources.Length];
			// This reads the initial volume of 1 from each music source. Fading later overwrites
			// these values.
			CaptureMusicVolumes();

			// Other stuff.
			_timer = new TimerObject(0f, false);
		}
		
		void GetAudioListenerReference()
		{
			if (_audioListener != null)
				return;

			// Get the audio listener through the main camera.
			var camera = Camera.main;
			if (camera != null)
				_audioListener = camera.gameObject.GetComponent<AudioListener>();

			// Otherwise get any audiolistener in the scene.
			if (_audioListener == null) {
				// Falls back to the first listener found when the main camera has none or when
				// there is no main camera.
				var audioListeners = UnityEngine.Object.FindObjectsOfType<AudioListener>();
				if (audioListeners.Length > 0)
					_audioListener = audioListeners[0];
			}
		}
		
		void OnLevelWasLoaded(int level)
		{
			// Get audio listener.
			GetAudioListenerReference();
		}
		
		void LateUpdate()
		{
			// Keeps this object at the listener's position. The sources are 2D (zero spatial
			// blend), so it mostly matters for anything positional here.
			if (_audioListener != null)
				base.gameObject.transform.position = _audioListener.gameObject.transform.position;
		}
		
		protected override void OnReset()
		{
			HideInInspector();
		}

		public static void Init() {
			// Initialize singleton.
			if (_instance == null)
				_instance = Plugin.controlGameObject.AddComponentOnlyOnce<AudioController>();
		}

		/*
		 * Sources.
		 */

		static AudioSource[] AddAudioSources(GameObject gameObject, int count, bool mute)
		{
			var sources = new AudioSource[count];
			for (int i = 0; i < count; i ++) {
				var source = gameObject.AddComponent<AudioSource>();
				sources[i] = source;
				if (source != null) {
					source.volume = 1f;
					source.minDistance = 10f;
					// Unity 5 renamed panLevel to spatialBlend, so the property is set by name. A
					// value of 0 makes the source play in full 2D.
					ReflectionUtils.SetPropertyValue(typeof(AudioSource), source, Unity.versionMajor >= 5 ? "spatialBlend" : "panLevel", 0f);
					source.mute = mute;
				}
			}
			return sources;
		}

		static void CaptureMusicVolumes()
		{
			for (int i = 0; i < _musicSources.Length; i ++) {
				var source = _musicSources[i];
				_musicVolumes[i] = source.volume;
			}
		}

		public void PlayFX(AudioClip audioClip, float volume = 1f, bool loop = false)
		{
			// Get next source.
			_fxCursor = (_fxCursor + 1 != _fxSourcesMax) ? _fxCursor + 1 : 0;
			var source = _fxSources[_fxCursor];
			// A disabled or inactive source silently drops the request. The cursor still advances
			// past it.
			if (source == null || !source.enabled || !source.gameObject.activeSelf)
				return;
			
			// Prepare for playback and play.
			source.clip = audioClip;
			source.volume = ClampVolume(volume);
			source.mute = fxMute;
			source.loop = loop;
			source.Play();
		}
		
		// NOTE: Has to play from an attached source because it won't check for components.
		public void PlayFXAtSource(AudioSource audioSource, float volume = 1f, bool loop = false)
		{
			if (audioSource == null || !audioSource.enabled || !audioSource.gameObject.activeSelf)
				return;
			audioSource.volume = ClampVolume(volume);
			audioSource.mute = fxMute;
			audioSource.loop = loop;
			audioSource.Play();
		}

		public void PlayMusic(AudioClip audioClip, float volume = 1f, bool loop = false, float fading = 0f)
		{
			// Get next source.
			_musicCursor = (_musicCursor + 1 != _musicSourcesMax) ? _musicCursor + 1 : 0;
			var source = _musicSources[_musicCursor];
			if (source == null || !source.enabled || !source.gameObject.activeSelf)
				return;
			
			// Prepare for playback and play.
			source.clip = audioClip;
			source.mute = musicMute;
			source.loop = loop;
			// A fade starts the new source at volume 0. The requested volume is ignored, and
			// Update raises the volume along the timer's progress.
			if (fading > 0f) {
				_mainMusic = source;
				_mainMusic.volume = 0f;
				EnableFading(fading);
			} else {
				_mainMusic = null;
				// Without fading, every other music source is stopped at once and any fade ends.
				// _mainMusic is nulled first, so none is exempt.
				StopMusicSources();
				_fadingEnabled = false;
				source.volume = ClampVolume(volume);
			}
			source.Play();
		}

		void StopMusicSources()
		{
			for (int i = 0; i < _musicSources.Length; i ++) {
				var source = _musicSources[i];
				if (source != null && source != _mainMusic && source.isPlaying)
					source.Stop();
			}
		}

		void EnableFading(float fading)
		{
			// Fade-out starts from each source's current volume, so a fade that interrupts another
			// fade carries on from the level already reached.
			CaptureMusicVolumes();
			_timer = new TimerObject(fading, false);
			_timer.Restart();
			_fadingEnabled = true;
		}

		public void StopMusic(float fading = 0f)
		{
			// Previous main music is no longer main music.
			_mainMusic = null;
			
			// Fade main music?
			if (fading > 0f) {
				EnableFading(fading);
			} else {
				StopMusicSources();
				_fadingEnabled = false;
			}
		}
		
		void Update()
		{
			if (!_fadingEnabled)
				return;
			
			for (int i = 0; i < _musicSources.Length; i ++) {
				var source = _musicSources[i];
				if (source != null) {
					if (source == _mainMusic) {
						// Fade in main music.
						source.volume = _timer.elapsedTimeDelta;
					} else if (source.isPlaying) {
						// Fade out previous music.
						source.volume = _musicVolumes[i] - _timer.elapsedTimeDelta;
						// Sources stop once nearly silent, below 0.05, instead of waiting for the
						// timer to finish.
						if (source.volume < 0.05f) // Text hearing range.
							source.Stop();
					}
				}
			}
			
			// Finished?
			if (_timer.expired) {
				// _timer is nulled here and rebuilt by the next EnableFading, so it must never be
				// read while _fadingEnabled is false.
				_timer = null;
				_fadingEnabled = false;
			}
		}

		void SetSourcesMute(AudioSource[] sources, bool mute)
		{
			for (int i = 0; i < sources.Length; i ++) {
				var source = sources[i];
				if (source != null)
					source.mute = mute;
			}
		}

		static float ClampVolume(float volume)
		{
			return Mathf.Clamp(volume, 0f, 1f);
		}
		
		#endregion
		
	}
}
