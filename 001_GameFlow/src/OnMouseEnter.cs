using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the mouse enters a GameObject in the listening range.
	/// Its "Source" parameter holds that object and "Mouse Position" the mouse position.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Mouse Enter")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the mouse enters a @UnityManual{GameObject} in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando el ratón entre en un @UnityManual{GameObject} en el rango de escucha.")]
	public class OnMouseEnter : OnMouseProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(MouseEnterEvent), typeof(MouseController), MouseController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(MouseEnterEvent), typeof(MouseController));
		}
	}
}
