using UnityEngine;

namespace GameFlow
{
	/// Plays the specified music with optional volumen fading.
	/// <summary>
	/// Reproduce música.
	/// </summary>
	/// <para>Reproduce la música especificada con fading de volumen opcional.</para>
	[AddComponentMenu("GameFlow/Actions/Play Music")]
	[Help("en", "Plays the specified music with optional volumen fading.")]
	[Help("es", "Reproduce la música especificada con fading de volumen opcional.")]
	public class PlayMusic : Action
	{
		[SerializeField] AudioClip _audioClip;
		[SerializeField] Variable _audioClipVar;
		[SerializeField] float _volume = 1;
		[SerializeField] Variable _volumeVar;
		[SerializeField] bool _loop = true;
		[SerializeField] float _fading = 0;
		[SerializeField] Variable _fadingVar;
		
		/// Setups this action.
		/// <summary>
		/// Prepara esta acción.
		/// </summary>
		/// <para>Prepara la acción de reproducción de música para su uso.</para>
		public override void Setup()
		{
			// The shared audio controller is created at setup so Execute can use its instance
			// directly.
			AudioController.Init();
		}

		/// Executes this action.
		/// <summary>
		/// Ejecuta esta acción.
		/// </summary>
		/// <para>Ejecuta la acción. Reproduce la música indicada.</para>
		public override void Execute()
		{
			// Volume and fading are read from their variables each time the action runs.
			AudioController.instance.PlayMusic(_audioClipVar.GetValue(_audioClip) as AudioClip, _volumeVar.GetValue(_volume), _loop, _fadingVar.GetValue(_fading));
		}
	}
}
