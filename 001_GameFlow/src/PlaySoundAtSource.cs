using UnityEngine;

namespace GameFlow
{
	/// Plays the sound at the specified @UnityManual{AudioSource}.
	/// <summary>
	/// Reproduce un sonido.
	/// </summary>
	/// <para>Reproduce el sonido ubicado en el @UnityManual{AudioSource} especificado.</para>
	[AddComponentMenu("GameFlow/Actions/Play Sound At Source")]
	[Help("en", "Plays the sound at the specified @UnityManual{AudioSource}.")]
	[Help("es", "Reproduce el sonido ubicado en el @UnityManual{AudioSource} especificado.")]
	public class PlaySoundAtSource : Action
	{
		[SerializeField] AudioSource _audioSource;
		[SerializeField] Variable _audioSourceVar;
		[SerializeField] float _volume = 1;
		[SerializeField] Variable _volumeVar;
		[SerializeField] bool _loop = false;
		
		/// Setups this action.
		/// <summary>
		/// Prepara esta acción.
		/// </summary>
		/// <para>Prepara el sonido para su uso con el componente @UnityManual{AudioSource}.</para>
		public override void Setup()
		{
			// Setup prepares the shared audio controller that Execute calls into.
			AudioController.Init();
		}
		
		/// Executes this action.
		/// <summary>
		/// Ejecuta esta acción.
		/// </summary>
		/// <para>Ejecuta la acción. Reproduce el sonido.</para>
		public override void Execute()
		{
			// Plays through the given source with the configured volume; loop is false unless set.
			AudioController.instance.PlayFXAtSource(_audioSourceVar.GetValue(_audioSource) as AudioSource, _volumeVar.GetValue(_volume), _loop);
		}
	}
}
