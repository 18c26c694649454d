using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when a UI control in the listening range is selected; its "Source" parameter
	/// holds the control's object.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Select")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when a UI control in the listening range is selected.")]
	[Help("es", "Programa que se ejecutará cuando se seleccione un control de interfaz en el rango de escucha.")]
	public class OnSelect : EventProgram
	{
		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(GameObject));
		}

		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(SelectEvent), typeof(UIEventController), UIEventController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(SelectEvent), typeof(UIEventController));
		}

		protected override void SetParameters(EventObject e)
		{
			GetParameter("Source").SetValue((e as UIEvent).source);
		}
	}
}
