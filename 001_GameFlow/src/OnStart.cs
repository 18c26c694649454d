using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A program executed once, before the first frame update of its object; actions that take
	/// time go on in the following frames.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Start")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed once, before the first frame update.")]
	[Help("es", "Programa que se ejecutará una vez, antes de la primera actualización de fotograma.")]
	public class OnStart : Program
	{
		void Start()
		{
			Restart();
		}
	}
}
