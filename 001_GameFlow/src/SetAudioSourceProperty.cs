/*
 * Changes one property of an AudioSource, picked by _property. Execute resolves the source through
 * _targetVar.GetValueAsComponent, with the inspector _target as argument, and stops if that yields
 * null. It then passes the inspector field for the selected property to the shared
 * _valueVar.GetValue and writes the result to the source. Each property has its own typed
 * inspector field, while _valueVar is a single variable for all of them. OnReset points _target at
 * the AudioSource on this GameObject.
 */
using UnityEngine;

#pragma warning disable 0618

namespace GameFlow
{
	/// <summary>
	/// Sets a property of the specified @UnityManual{AudioSource} component.
	/// </summary>
	[UnityEngine.AddComponentMenu("GameFlow/Actions/Set AudioSource Property")]
	[Help("en", "Sets a property of the specified @UnityManual{AudioSource} component.")]
	[Help("es", "Modifica una propiedad del componente @UnityManual{AudioSource} especificado.")]
	public class SetAudioSourceProperty : Action, IExecutableInEditor {
	
		/// <summary>
		/// Unity stores _property as the enum's integer, so inserting or reordering members would
		/// change which property existing components select.
		/// </summary>
		public enum Property {
			BypassEffects,
			BypassListenerEffects,
			BypassReverbZones,
			Clip,
			DopplerLevel,
			IgnoreListenerPause,
			IgnoreListenerVolume,
			Loop,
			MaxDistance,
			MinDistance,
			Mute,
			PanStereo,
			PanLevel,
			Pitch,
			PlayOnAwake,
			Priority,
			ReverbZoneMix,
			RolloffMode,
			SpatialBlend,
			Spatialize,
			Spread,
			Time,
			TimeSamples,
			VelocityUpdateMode,
			Volume,
		}
		
		/// <summary>
		/// Passed with _targetVar to GetValueAsComponent in Execute to resolve the AudioSource that
		/// gets changed.
		/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.AudioSource _target;
		[UnityEngine.SerializeField]
		private Variable _targetVar;
		/// <summary>
	/// Bypass effects value.
	/// </summary>
		[UnityEngine.SerializeField]
		private bool _bypassEffectsValue;
		/// <summary>
	/// Bypass listener effects value.
	/// </summary>
		[UnityEngine.SerializeField]
		private bool _bypassListenerEffectsValue;
		/// <summary>
	/// Bypass reverb zones value.
	/// </summary>
		[UnityEngine.SerializeField]
		private bool _bypassReverbZonesValue;
		/// <summary>
	/// AudioClip value.
	/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.AudioClip _clipValue;
		/// <summary>
	/// DopplerLevel value.
	/// </summary>
		[UnityEngine.SerializeField]
		private float _dopplerLevelValue;
		/// <summary>
	/// Ignore Listener Pause value.
	/// </summary>
		[UnityEngine.SerializeField]
		private bool _ignoreListenerPauseValue;
		/// <summary>
	/// Ignore Listener Volume value.
	/// </summary>
		[UnityEngine.SerializeField]
		private bool _ignoreListenerVolumeValue;
		/// <summary>
	/// Loop value.
	/// </summary>
		[UnityEngine.SerializeField]
		private bool _loopValue;
		/// <summary>
	/// Max Distance value.
	/// </summary>
		[UnityEngine.SerializeField]
		private float _maxDistanceValue;
		/// <summary>
	/// Min Distance value.
	/// </summary>
		[UnityEngine.SerializeField]
		private float _minDistanceValue;
		/// <summary>
	/// Mute value.
	/// </summary>
		[UnityEngine.SerializeField]
		private bool _muteValue;
		/// <summary>
	/// Pitch value.
	/// </summary>
		[UnityEngine.SerializeField]
		private float _pitchValue;
		/// <summary>
	/// Play on Awake value.
	/// </summary>
		[UnityEngine.SerializeField]
		private bool _playOnAwakeValue;
		/// <summary>
	/// Priority value.
	/// </summary>
		[UnityEngine.SerializeField]
		private int _priorityValue;
		/// <summary>
	/// Rolloff Mode value.
	/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.AudioRolloffMode _rolloffModeValue;
		/// <summary>
	/// Spread value.
	/// </summary>
		[UnityEngine.SerializeField]
		private float _spreadValue;
		/// <summary>
	/// Time value.
	/// </summary>
		[UnityEngine.SerializeField]
		private float _timeValue;
		/// <summary>
	/// Time Samples value.
	/// </summary>
		[UnityEngine.SerializeField]
		private int _timeSamplesValue;
		/// <summary>
	/// Velocity Update Mode value.
	/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.AudioVelocityUpdateMode _velocityUpdateModeValue;
		/// <summary>
	/// Volume value.
	/// </summary>
		[UnityEngine.SerializeField]
		private float _volumeValue;
		/// <summary>
	/// The variable where the property value is obtained.
	/// </summary>
		[UnityEngine.SerializeField]
		private Variable _valueVar;
		/// <summary>
	/// The property of the AudioSource to change.
	/// </summary>
		[UnityEngine.SerializeField]
		private SetAudioSourceProperty.Property _property = SetAudioSourceProperty.Property.Mute;
		
		protected override void OnReset() {
			// GetComponent returns null when this GameObject has no AudioSource, leaving the
			// target empty until one is assigned.
			this._target = this.gameObject.GetComponent<AudioSource>();
		}
		
		public override void Setup() {
		}
		
		public override void Execute() {
			// The 'as' cast turns anything that is not an AudioSource into null, which the next
			// check treats as nothing to change.
			AudioSource a = this._targetVar.GetValueAsComponent(this._target, typeof(AudioSource)) as AudioSource;
			if (a == null) {
				return;
			}
			// Exactly one property is written per call; the inspector fields for the other
			// properties are not read in this execution.
			switch (this._property) {
				
				case SetAudioSourceProperty.Property.BypassEffects:
					a.bypassEffects = this._valueVar.GetValue(this._bypassEffectsValue);;
					break;
					
				case SetAudioSourceProperty.Property.BypassListenerEffects:
					a.bypassListenerEffects = this._valueVar.GetValue(this._bypassListenerEffectsValue);;
					break;
					
				case SetAudioSourceProperty.Property.BypassReverbZones:
					a.bypassReverbZones = this._valueVar.GetValue(this._bypassReverbZonesValue);;
					break;
					
				case SetAudioSourceProperty.Property.Clip:
					// The result passes through an 'as' cast, so a value that is not an AudioClip
					// clears the clip by assigning null.
					a.clip = this._valueVar.GetValue(this._clipValue) as AudioClip;
					break;
					
				case SetAudioSourceProperty.Property.DopplerLevel:
					a.dopplerLevel = this._valueVar.GetValue(this._dopplerLevelValue);;
					break;
					
				case SetAudioSourceProperty.Property.IgnoreListenerPause:
					a.ignoreListenerPause = this._valueVar.GetValue(this._ignoreListenerPauseValue);;
					break;
					
				case SetAudioSourceProperty.Property.IgnoreListenerVolume:
					a.ignoreListenerVolume = this._valueVar.GetValue(this._ignoreListenerVolumeValue);;
					break;
					
				case SetAudioSourceProperty.Property.Loop:
					a.loop = this._valueVar.GetValue(this._loopValue);;
					break;
					
				case SetAudioSourceProperty.Property.MaxDistance:
					// MinDistance and MaxDistance bound 3D rolloff: the sound stays at full volume
					// inside minDistance and stops attenuating beyond maxDistance.
					a.maxDistance = this._valueVar.GetValue(this._maxDistanceValue);;
					break;
					
				case SetAudioSourceProperty.Property.MinDistance:
					a.minDistance = this._valueVar.GetValue(this._minDistanceValue);;
					break;
					
				case SetAudioSourceProperty.Property.Mute:
					a.mute = this._valueVar.GetValue(this._muteValue);;
					break;
					
				case SetAudioSourceProperty.Property.PanStereo:
					break;
					
				case SetAudioSourceProperty.Property.Pitch:
					// Pitch scales playback speed as well as tone, so 2 plays twice as fast and an
					// octave higher.
					a.pitch = this._valueVar.GetValue(this._pitchValue);;
					break;
					
				case SetAudioSourceProperty.Property.PlayOnAwake:
					a.playOnAwake = this._valueVar.GetValue(this._playOnAwakeValue);;
					break;
					
				case SetAudioSourceProperty.Property.Priority:
					// Priority runs from 0, the most important, to 256, the least.
					a.priority = this._valueVar.GetValue(this._priorityValue);;
					break;
					
				case SetAudioSourceProperty.Property.ReverbZoneMix:
					break;
					
				case SetAudioSourceProperty.Property.RolloffMode:
					// Casting the field to System.Enum boxes it and selects the enum overload of
					// GetValue, and the boxed result is cast back to AudioRolloffMode before
					// assignment.
					a.rolloffMode = (AudioRolloffMode)this._valueVar.GetValue((System.Enum)this._rolloffModeValue);
					break;
					
				case SetAudioSourceProperty.Property.SpatialBlend:
					break;
					
				case SetAudioSourceProperty.Property.Spatialize:
					break;
					
				case SetAudioSourceProperty.Property.Spread:
					a.spread = this._valueVar.GetValue(this._spreadValue);;
					break;
					
				case SetAudioSourceProperty.Property.Time:
					// time is the playback position in seconds, while timeSamples below is the
					// same position in PCM samples; for a 44100 Hz clip, time 2 matches
					// timeSamples 88200.
					a.time = this._valueVar.GetValue(this._timeValue);;
					break;
					
				case SetAudioSourceProperty.Property.TimeSamples:
					a.timeSamples = this._valueVar.GetValue(this._timeSamplesValue);;
					break;
					
				case SetAudioSourceProperty.Property.VelocityUpdateMode:
					// Same boxing round trip as RolloffMode, here for AudioVelocityUpdateMode.
					a.velocityUpdateMode = (AudioVelocityUpdateMode)this._valueVar.GetValue((System.Enum)this._velocityUpdateModeValue);
					break;
					
				case SetAudioSourceProperty.Property.Volume:
					// Volume is a 0 to 1 scale, where 0.5 plays at half amplitude.
					a.volume = this._valueVar.GetValue(this._volumeValue);;
					break;
			}
		}
	}
}
