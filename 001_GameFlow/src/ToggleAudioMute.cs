/*
 * Flips one mute flag on the shared AudioController each time it runs. Setup calls
 * AudioController.Init before Execute reads AudioController.instance. The Channel field picks the
 * master, music or effects flag, and the other flags stay as they were.
 */
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("GameFlow/Actions/Toggle Audio Mute")]
	[Help("en", "Toggles audio mute on/off.", null)]
	[Help("es", "Enmudece el audio si no estaba enmudecido, o deja de enmudecerlo si ya lo estaba.", null)]
	public class ToggleAudioMute : Action
	{
		public enum Channel {
			Master,
			Music,
			FX
		};
		
		[SerializeField] private Channel _channel;
		

		public override void Setup()
		{
			AudioController.Init();
		}
		
		
		public override void Execute() 
		{
			switch (_channel) {
			case Channel.Master:
				AudioController.instance.mute = !AudioController.instance.mute;
				break;
				
			case Channel.Music:
				AudioController.instance.musicMute = !AudioController.instance.musicMute;
				break;
				
			case Channel.FX:
				AudioController.instance.fxMute = !AudioController.instance.fxMute;
				break;
			}
		}
	}
}
