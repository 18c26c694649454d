using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the application gets or loses the focus, whatever its listening range;
	/// its "Focused" parameter tells which.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Application Focus")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the application gets or loses the focus.")]
	[Help("es", "Programa que se ejecutará cuando la aplicación obtenga o pierda el foco.")]
	public class OnApplicationFocus : EventProgram
	{
		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Focused", DataType.Boolean);
		}

		protected override bool RegisterAsListener()
		{
			ApplicationEventController.Init();
			ApplicationFocusEvent.AddListener(this);
			return true;
		}

		protected override void UnRegisterAsListener()
		{
			ApplicationFocusEvent.RemoveListener(this);
		}

		protected override void SetParameters(EventObject e)
		{
			GetParameter("Focused").SetValue((e as ApplicationFocusEvent).focusStatus);
		}
	}
}
