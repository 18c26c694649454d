using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the user ends editing an input field in the listening range; its "Source"
	/// parameter holds the field's object and "Value" its text.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On End Edit")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the user ends editing an input field in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando el usuario termine de editar un campo de texto en el rango de escucha.")]
	public class OnEndEdit : EventProgram
	{
		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(GameObject));
			ParameterUtils.AddParameter(this, "Value", DataType.String);
		}

		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(EndEditEvent), typeof(UIEventController), UIEventController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(EndEditEvent), typeof(UIEventController));
		}

		protected override void SetParameters(EventObject e)
		{
			EndEditEvent ev = e as EndEditEvent;
			GetParameter("Source").SetValue(ev.source);
			GetParameter("Value").SetValue(ev.value);
		}
	}
}
