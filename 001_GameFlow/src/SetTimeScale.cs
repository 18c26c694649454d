/*
 * Writes Unity's global Time.timeScale from a float or a Variable when executed. OnReset seeds the
 * float with the scale in effect at that moment.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Sets the time scale for de/acceleration effects during the game.
	/// </summary>
	[HelpAttribute("en", "Sets the time scale for de/acceleration effects during the game.")]
	[HelpAttribute("es", "Ajusta la escala de tiempo para lograr efectos de des/aceleracion durante el juego.")]
	[AddComponentMenu("GameFlow/Actions/Set Time Scale")]
	public class SetTimeScale : Action, IExecutableInEditor
	{
		
		#pragma warning disable
		[SerializeField] float _scale;
		[SerializeField] Variable _scaleVar;
		#pragma warning restore
				
		protected override void OnReset() 
		{
			_scale = Time.timeScale;
		}

		public override void Execute() 
		{
			// The change is global: 0 stops scaled time and 0.5 halves its speed.
			Time.timeScale = _scaleVar.GetValue(_scale);
		}
	}
}
