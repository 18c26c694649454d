/*
 * Ties a program to the application pause event. The reset declares a Boolean parameter, and
 * registration initializes the application event controller before adding the program to that
 * event's static listener list. SetParameters then copies each event's pause status into the
 * parameter.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the application pauses or resumes, whatever its listening range; its
	/// "Paused" parameter tells which.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Application Pause")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the application pauses or resumes.")]
	[Help("es", "Programa que se ejecutará cuando la aplicación se pause o se reanude.")]
	public class OnApplicationPause : EventProgram
	{
		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Paused", DataType.Boolean);
		}

		protected override bool RegisterAsListener()
		{
			ApplicationEventController.Init();
			ApplicationPauseEvent.AddListener(this);
			return true;
		}

		protected override void UnRegisterAsListener()
		{
			ApplicationPauseEvent.RemoveListener(this);
		}

		protected override void SetParameters(EventObject e)
		{
			// Looks the parameter up by the name declared in OnReset, so renaming one means
			// renaming both.
			GetParameter("Paused").SetValue((e as ApplicationPauseEvent).pauseStatus);
		}
	}
}
