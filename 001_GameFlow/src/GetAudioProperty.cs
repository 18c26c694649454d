/*
 * Copies one setting of the shared AudioController, such as a mute flag or the volume, into an
 * output variable.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[HelpAttribute("en", @"Get a general property of the audio system.")]
	[HelpAttribute("es", @"Lee una propiedad general del sistema de audio.")]
	[AddComponentMenu("GameFlow/Actions/Get Audio Property")]
	public class GetAudioProperty: Action
	{
		public enum Property
		{
			Mute,
			MusicMute,
			FxMute,
			Volume
		}

		[SerializeField]
		private Property _property;

		[SerializeField]
		private Variable _output;

		protected override void OnReset ()
		{

		}

		public override void Setup()
		{
			// Init runs in Setup so that AudioController.instance is there before Execute reads
			// it.
			AudioController.Init();
		}

		public override void Execute()
		{
			// Without an output variable nothing is read.
			if(_output == null) return;

			// _property is used as stored; it has no Variable override, unlike the sources of
			// other actions.
			switch(_property)
			{
			case Property.Mute:
				_output.SetValue(AudioController.instance.mute);
				break;
			
			case Property.MusicMute:
				_output.SetValue(AudioController.instance.musicMute);
				break;

			case Property.FxMute:
				_output.SetValue(AudioController.instance.fxMute);
				break;
			
			case Property.Volume:
				_output.SetValue(AudioController.instance.volume);
				break;
			}
		}
	}
}
