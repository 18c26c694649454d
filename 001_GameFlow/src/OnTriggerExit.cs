using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when a collider leaves a trigger collider in the listening range.
	/// Its "Source" parameter holds the trigger's object and "Other" the other one.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Trigger Exit")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when a collider leaves a trigger @UnityManual{Collider} in the listening range.")]
	[Help("es", "Programa que se ejecutará cuando un collider salga de un @UnityManual{Collider} de tipo trigger en el rango de escucha.")]
	public class OnTriggerExit : OnTriggerProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(TriggerExitEvent), typeof(TriggerController), TriggerController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(TriggerExitEvent), typeof(TriggerController));
		}
	}
}
