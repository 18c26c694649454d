using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed in every frame the mouse is over a GameObject in the listening range.
	/// Its "Source" parameter holds that object and "Mouse Position" the mouse position.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Mouse Over")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed in every frame the mouse is over a @UnityManual{GameObject} in the listening range.")]
	[Help("es", "Programa que se ejecutará en cada fotograma en que el ratón esté sobre un @UnityManual{GameObject} en el rango de escucha.")]
	public class OnMouseOver : OnMouseProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(MouseOverEvent), typeof(MouseController), MouseController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(MouseOverEvent), typeof(MouseController));
		}
	}
}
