using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the mouse button is released over the same GameObject in the listening
	/// range it was pressed on, as a click on a button.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Mouse Up As Button")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the mouse button is released over the same @UnityManual{GameObject} in the listening range it was pressed on.")]
	[Help("es", "Programa que se ejecutará cuando se suelte el botón del ratón sobre el mismo @UnityManual{GameObject} en el rango de escucha sobre el que se pulsó.")]
	public class OnMouseUpAsButton : OnMouseProgram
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
			return (e as MouseUpEvent).asButton;
		}
	}
}
