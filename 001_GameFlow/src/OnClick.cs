using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when a UI control in the listening range is clicked.
	/// Its "Source" parameter holds the control's object and "Position" the pointer position.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Click")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when a UI control in the listening range is clicked.")]
	[Help("es", "Programa que se ejecutará cuando se haga clic en un control de interfaz en el rango de escucha.")]
	public class OnClick : PointerEventProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(ClickEvent), typeof(UIEventController), UIEventController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(ClickEvent), typeof(UIEventController));
		}

		protected override void SetParameters(EventObject e)
		{
			ClickEvent ev = e as ClickEvent;
			sourceParam.SetValue(ev.source);
			positionParam.SetValue(ev.position);
		}
	}
}
