using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the pointer is released on a UI control in the listening range.
	/// Its "Source" parameter holds the control's object and "Position" the pointer position.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Pointer Up")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the pointer is released on a UI control in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando se suelte el puntero sobre un control de interfaz en el rango de escucha.")]
	public class OnPointerUp : PointerEventProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(PointerUpEvent), typeof(UIEventController), UIEventController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(PointerUpEvent), typeof(UIEventController));
		}

		protected override void SetParameters(EventObject e)
		{
			PointerUpEvent ev = e as PointerUpEvent;
			sourceParam.SetValue(ev.source);
			positionParam.SetValue(ev.position);
		}
	}
}
