using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the mouse button is pressed over a GameObject in the listening range.
	/// Its "Source" parameter holds that object and "Mouse Position" the mouse position.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Mouse Down")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the mouse button is pressed over a @UnityManual{GameObject} in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando se pulse el botón del ratón sobre un @UnityManual{GameObject} en el rango de escucha.")]
	public class OnMouseDown : OnMouseProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(MouseDownEvent), typeof(MouseController), MouseController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(MouseDownEvent), typeof(MouseController));
		}
	}
}
