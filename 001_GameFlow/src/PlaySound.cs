using UnityEngine;

namespace GameFlow
{
	/// Plays the specified sound as it was in front of the camera.
	/// <summary>
	/// Reproduce un sonido.
	/// </summary>
	/// <para>Reproduce el sonido especificado como si estuviese delante de la cámara.</para>
	[AddComponentMenu("GameFlow/Actions/Play Sound")]
	[Help("en", "Plays the specified sound as it was in front of the camera.")]
	[Help("es", "Reproduce el sonido especificado como si estuviese delante de la cámara.")]
	public class PlaySound : Action
	{
		[SerializeField] AudioClip _audioClip;
		[SerializeField] Variable _audioClipVar;
		[SerializeField] float _volume = 1;
		[SerializeField] Variable _volumeVar;
		
		/// Setups this action.
		/// <summary>
		/// Prepara la acción.
		/// </summary>
		/// <para>Prepara el sonido para su uso.</para>
		public override void Setup()
		{
			// Initialising during setup makes the shared audio controller instance available when
			// Execute runs.
			AudioController.Init();
		}
		
		/// Executes this action.
		/// <summary>
		/// Ejecuta la acción.
		/// </summary>
		/// <para>Reproduce el sonido especificado.</para>
		public override void Execute()
		{
			// The final false plays the effect once without looping.
			AudioController.instance.PlayFX(_audioClipVar.GetValue(_audioClip) as AudioClip, _volumeVar.GetValue(_volume), false);
		}
	}

}
