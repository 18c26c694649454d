using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the value of an input field, toggle, slider or scrollbar in the listening
	/// range changes; its "Source" parameter holds the control's object and "Value" the new value,
	/// converted to the parameter's data type.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Value Change")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the value of a UI control in the listening range changes.")]
	[Help("es", "Programa que se ejecutará cuando cambie el valor de un control de interfaz en el rango de escucha.")]
	public class OnValueChange : EventProgram
	{
		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(GameObject));
			ParameterUtils.AddParameter(this, "Value", DataType.String);
		}

		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(ValueChangeEvent), typeof(UIEventController), UIEventController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(ValueChangeEvent), typeof(UIEventController));
		}

		protected override void SetParameters(EventObject e)
		{
			ValueChangeEvent ev = e as ValueChangeEvent;
			GetParameter("Source").SetValue(ev.source);
			Parameter valueParam = GetParameter("Value");
			if (ev.value is bool) valueParam.SetValue((bool)ev.value);
			else if (ev.value is float) valueParam.SetValue((float)ev.value);
			else valueParam.SetValue((string)ev.value);
		}
	}
}
