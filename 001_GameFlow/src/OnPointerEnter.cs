using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the pointer enters a UI control in the listening range.
	/// Its "Source" parameter holds the control's object and "Position" the pointer position.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Pointer Enter")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the pointer enters a UI control in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando el puntero entre en un control de interfaz en el rango de escucha.")]
	public class OnPointerEnter : PointerEventProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(PointerEnterEvent), typeof(UIEventController), UIEventController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(PointerEnterEvent), typeof(UIEventController));
		}

		protected override void SetParameters(EventObject e)
		{
			PointerEnterEvent ev = e as PointerEnterEvent;
			sourceParam.SetValue(ev.source);
			positionParam.SetValue(ev.position);
		}
	}
}
