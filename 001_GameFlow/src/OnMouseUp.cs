using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the mouse button is released after being pressed over a GameObject in
	/// the listening range. The second event of a release over that same object, flagged asButton,
	/// is left to @GameFlow{OnMouseUpAsButton}.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Mouse Up")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the mouse button is released after being pressed over a @UnityManual{GameObject} in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando se suelte el botón del ratón tras pulsarlo sobre un @UnityManual{GameObject} en el rango de escucha.")]
	public class OnMouseUp : OnMouseProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(MouseUpEvent), typeof(MouseController), MouseController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(MouseUpEvent), typeof(MouseController));
		}

		protected override bool AcceptEvent(EventObject e)
		{
			return !(e as MouseUpEvent).asButton;
		}
	}
}
