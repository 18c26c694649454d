using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the pointer leaves a UI control in the listening range.
	/// Its "Source" parameter holds the control's object and "Position" the pointer position.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Pointer Exit")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the pointer leaves a UI control in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando el puntero salga de un control de interfaz en el rango de escucha.")]
	public class OnPointerExit : PointerEventProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(PointerExitEvent), typeof(UIEventController), UIEventController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(PointerExitEvent), typeof(UIEventController));
		}

		protected override void SetParameters(EventObject e)
		{
			PointerExitEvent ev = e as PointerExitEvent;
			sourceParam.SetValue(ev.source);
			positionParam.SetValue(ev.position);
		}
	}
}
