using UnityEngine;


namespace GameFlow
{
	/// <summary>
	/// es@Detiene la música con fading de volumen opcional.
	/// en@Stop the music with optional volume fading.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Stop Music")]
	[Help("es", "Detiene la música con fading de volumen opcional.", null)]
	[Help("en", "Stop the music with optional volume fading.", null)]
	public class StopMusic : Action
	{
		/// <summary>
		/// Used as the fading value when _fadingVar supplies none.
		/// </summary>
		[SerializeField] private float _fading;
		[SerializeField] private Variable _fadingVar;		// float
		
		public override void Setup()
		{
			// Makes sure the audio controller exists before Execute reads
			// AudioController.instance.
			AudioController.Init();
		}
		
		public override void Execute()
		{
			// The variable's value takes precedence over _fading when one is set.
			AudioController.instance.StopMusic(_fadingVar.GetValue(_fading));
		}
	}
}
