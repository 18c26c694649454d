/*
 * Reads one property of an AudioSource and writes it into an output variable. The source comes
 * from _sourceVar, with the serialized _source passed as the default. The selected Property value
 * picks which member is copied. Booleans, floats, ints, an AudioClip and Unity enums all go
 * through the same SetValue call on the output.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	/// <summary>
	/// Gets a property of the specified @UnityManual{AudioSource} component.
	/// </summary>
	[HelpAttribute("en", @"Gets a property of the specified @UnityManual{AudioSource} component.")]
	/// <summary>
	/// Lee una propiedad del componente @UnityManual{AudioSource} especificado.
	/// </summary>
	[HelpAttribute("es", @"Lee una propiedad del componente @UnityManual{AudioSource} especificado.")]
	[AddComponentMenu("GameFlow/Actions/Get AudioSource Property")]
	public class GetAudioSourceProperty: Action, IExecutableInEditor
	{
		/// <summary>
		/// Members name the AudioSource property read by the matching case in Execute.
		/// </summary>
		public enum Property
		{
			BypassEffects,
			BypassListenerEffects,
			BypassReverbZones,
			Clip,
			DopplerLevel,
			IgnoreListenerPause,
			IgnoreListenerVolume,
			IsPlaying,
			Loop,
			MaxDistance,
			MinDistance,
			Mute,
			PanStereo,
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
			Volume
		}

		[SerializeField]
		private AudioSource _source;

		[SerializeField]
		private Variable _sourceVar;


		[SerializeField]
		private Variable _output;
		
		/// <summary>
		/// Defaults to Mute when the action is first added.
		/// </summary>
		[SerializeField]
		private Property _property = Property.Mute;
		
		protected override void OnReset ()
		{
			// A reset action targets the AudioSource on its own GameObject, or none if it has
			// none.
			_source = gameObject.GetComponent<AudioSource>();
		}	

		public override void Setup ()
		{
		}

		public override void Execute()
		{
			AudioSource source = _sourceVar.GetValueAsComponent(_source, typeof(AudioSource)) as AudioSource;

			// When no AudioSource resolves, the method returns without touching the output.
			if(source == null) return;

			// _property is used as stored; unlike the source, it has no Variable override.
			switch(_property)
			{
			case Property.BypassEffects:
				_output.SetValue(source.bypassEffects);
				break;
				
			case Property.BypassListenerEffects:
				_output.SetValue(source.bypassListenerEffects);
				break;
				
			case Property.BypassReverbZones:
				_output.SetValue(source.bypassReverbZones);
				break;
				
			case Property.Clip:
				// Writes the AudioClip reference itself, not its name or data.
				_output.SetValue(source.clip);
				break;
				
			case Property.DopplerLevel:
				_output.SetValue(source.dopplerLevel);
				break;
				
			case Property.IgnoreListenerPause:
				_output.SetValue(source.ignoreListenerPause);
				break;
				
			case Property.IgnoreListenerVolume:
				_output.SetValue(source.ignoreListenerVolume);
				break;
				
			case Property.IsPlaying:
				_output.SetValue(source.isPlaying);
				break;
				
			case Property.Loop:
				_output.SetValue(source.loop);
				break;
				
			case Property.MaxDistance:
				_output.SetValue(source.maxDistance);
				break;
				
			case Property.MinDistance:
				_output.SetValue(source.minDistance);
				break;
				
			case Property.Mute:
				_output.SetValue(source.mute);
				break;
				
			case Property.PanStereo:
				break;
				
			case Property.Pitch:
				_output.SetValue(source.pitch);
				break;
				
			case Property.PlayOnAwake:
				_output.SetValue(source.playOnAwake);
				break;
				
			case Property.Priority:
				_output.SetValue(source.priority);
				break;
				
			case Property.ReverbZoneMix:
				break;
				
			case Property.RolloffMode:
				_output.SetValue(source.rolloffMode);
				break;
				
			case Property.SpatialBlend:
				break;
				
			case Property.Spatialize:
				break;
				
			case Property.Spread:
				_output.SetValue(source.spread);
				break;
				
			case Property.Time:
				// time is the playback position in seconds; timeSamples below gives the same
				// position counted in samples.
				_output.SetValue(source.time);
				break;
				
			case Property.TimeSamples:
				_output.SetValue(source.timeSamples);
				break;
				
			case Property.VelocityUpdateMode:
				_output.SetValue(source.velocityUpdateMode);
				break;
				
			case Property.Volume:
				_output.SetValue(source.volume);
				break;
			}
		}
	}
}
