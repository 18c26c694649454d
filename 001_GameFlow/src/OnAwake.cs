using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A program executed once when its object awakes. Timed actions are skipped in it.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Awake")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the GameObject awakes.")]
	[Help("es", "Programa que se ejecutará cuando el GameObject despierte.")]
	public class OnAwake : Program
	{
		/// <summary>
		/// Takes the place of Program's Awake, which the engine no longer calls for this class.
		/// </summary>
		void Awake()
		{
			Restart();
		}
	}
}
