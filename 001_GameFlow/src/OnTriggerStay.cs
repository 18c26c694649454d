using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed in every frame a collider stays in a trigger collider in the listening range.
	/// Its "Source" parameter holds the trigger's object and "Other" the other one.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Trigger Stay")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed in every frame a collider stays in a trigger @UnityManual{Collider} in the listening range.")]
	[Help("es", "Programa que se ejecutará en cada fotograma en que un collider permanezca en un @UnityManual{Collider} de tipo trigger en el rango de escucha.")]
	public class OnTriggerStay : OnTriggerProgram
	{
		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(TriggerStayEvent), typeof(TriggerController), TriggerController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(TriggerStayEvent), typeof(TriggerController));
		}
	}
}
