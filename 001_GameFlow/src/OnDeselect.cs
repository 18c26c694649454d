using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when a UI control in the listening range stops being selected; its "Source"
	/// parameter holds the control's object.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Deselect")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when a UI control in the listening range stops being selected.")]
	[Help("es", "Programa que se ejecutará cuando un control de interfaz en el rango de escucha deje de estar seleccionado.")]
	public class OnDeselect : EventProgram
	{
		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(GameObject));
		}

		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(DeselectEvent), typeof(UIEventController), UIEventController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(DeselectEvent), typeof(UIEventController));
		}

		protected override void SetParameters(EventObject e)
		{
			GetParameter("Source").SetValue((e as UIEvent).source);
		}
	}
}
