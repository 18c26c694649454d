using UnityEngine;


namespace GameFlow
{
	/// <summary>
	/// es@Deja de reproducir el sonido asociado al @GameFlow{AudioSource} especificado.
	/// en@Stops the playback of the sound at the specified @GameFlow{AudioSource}.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Stop Sound At Source")]
	[Help("es", "Deja de reproducir el sonido asociado al @GameFlow{AudioSource} especificado.", null)]
	[Help("en", "Stops the playback of the sound at the specified @GameFlow{AudioSource}.", null)]
	public class StopSoundAtSource : Action
	{
		[SerializeField] private AudioSource _audioSource;
		[SerializeField] private Variable _audioSourceVar;			// Object


		public override void Setup()
		{
			// Initializes the audio controller even though Execute stops the source directly.
			AudioController.Init();
		}
		
		
		public override void Execute() 
		{
			// The variable's value takes precedence; a value that is not an AudioSource becomes
			// null, and then nothing is stopped.
			AudioSource asource = _audioSourceVar.GetValue(_audioSource) as AudioSource;
			if (asource != null) {
				asource.Stop();
			}
		}
	}
}
