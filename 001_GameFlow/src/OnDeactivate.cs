/*
 * Ties a program to deactivation events from ActivationController. The reset declares a GameObject
 * parameter named Source, and registration and removal go through the base helpers. SetParameters
 * writes the deactivated object from each event into that parameter.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when a GameObject in the listening range becomes inactive; its "Source"
	/// parameter holds that object.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Deactivate")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when a @UnityManual{GameObject} in the listening range is deactivated.")]
	[Help("es", "Programa que se ejecutará cuando un @UnityManual{GameObject} en el rango de escucha se desactive.")]
	public class OnDeactivate : EventProgram
	{
		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(GameObject));
		}

		protected override bool RegisterAsListener()
		{
			// Shares ActivationController and its AddController with the activation program; only
			// the event type, DeactivationEvent, differs.
			return RegisterAsListener(typeof(DeactivationEvent), typeof(ActivationController), ActivationController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(DeactivationEvent), typeof(ActivationController));
		}

		protected override void SetParameters(EventObject e)
		{
			GetParameter("Source").SetValue((e as DeactivationEvent).source);
		}
	}
}
