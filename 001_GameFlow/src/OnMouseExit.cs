using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the mouse leaves a GameObject in the listening range.
	/// Its "Source" parameter holds that object and "Mouse Position" the mouse position.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Mouse Exit")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the mouse leaves a @UnityManual{GameObject} in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando el ratón salga de un @UnityManual{GameObject} en el rango de escucha.")]
	public class OnMouseExit : OnMouseProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(MouseExitEvent), typeof(MouseController), MouseController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(MouseExitEvent), typeof(MouseController));
		}
	}
}
