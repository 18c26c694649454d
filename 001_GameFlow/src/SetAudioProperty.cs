/*
 * Sets one of four global audio settings on the shared AudioController: mute, music mute, effects
 * mute or volume. _property picks the setting and its inspector field is passed to
 * _valueVar.GetValue. The result is written to AudioController.instance, which Execute reaches
 * statically, and Setup calls AudioController.Init ahead of that.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Sets a general property of the audio system.")]
	[UnityEngine.AddComponentMenu("GameFlow/Actions/Set Audio Property")]
	[Help("es", "Modifica una propiedad general del sistema de audio.")]
	public class SetAudioProperty : Action {
	
		public enum Property {
			Mute,
			MusicMute,
			FxMute,
			Volume,
		}
		
		[UnityEngine.SerializeField]
		private Property _property;
		[UnityEngine.SerializeField]
		private bool _mute;
		[UnityEngine.SerializeField]
		private bool _musicMute;
		[UnityEngine.SerializeField]
		private bool _fxMute;
		/// <summary>
		/// Read only by the Volume case; each of the three bool fields above serves exactly one
		/// mute case.
		/// </summary>
		[UnityEngine.SerializeField]
		private float _volume;
		[UnityEngine.SerializeField]
		private Variable _valueVar;
		
		protected override void OnReset() {
		}
		
		public override void Setup() {
			AudioController.Init();
		}
		
		public override void Execute() {
			switch (this._property) {
				
				case SetAudioProperty.Property.Mute:
					AudioController.instance.mute = this._valueVar.GetValue(this._mute);;
					break;
					
				case SetAudioProperty.Property.MusicMute:
					AudioController.instance.musicMute = this._valueVar.GetValue(this._musicMute);;
					break;
					
				case SetAudioProperty.Property.FxMute:
					AudioController.instance.fxMute = this._valueVar.GetValue(this._fxMute);;
					break;
					
				case SetAudioProperty.Property.Volume:
					AudioController.instance.volume = this._valueVar.GetValue(this._volume);;
					break;
			}
		}
	}
}
