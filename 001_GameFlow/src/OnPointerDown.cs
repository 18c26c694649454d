using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the pointer is pressed on a UI control in the listening range.
	/// Its "Source" parameter holds the control's object and "Position" the pointer position.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Pointer Down")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the pointer is pressed on a UI control in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando se pulse el puntero sobre un control de interfaz en el rango de escucha.")]
	public class OnPointerDown : PointerEventProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(PointerDownEvent), typeof(UIEventController), UIEventController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(PointerDownEvent), typeof(UIEventController));
		}

		protected override void SetParameters(EventObject e)
		{
			PointerDownEvent ev = e as PointerDownEvent;
			sourceParam.SetValue(ev.source);
			positionParam.SetValue(ev.position);
		}
	}
}
