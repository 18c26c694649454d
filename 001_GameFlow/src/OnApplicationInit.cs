using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed once, when the application first runs, whatever its listening range.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Application Init")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed once, when the application first runs.")]
	[Help("es", "Programa que se ejecutará una vez, cuando la aplicación se ejecute por primera vez.")]
	public class OnApplicationInit : EventProgram
	{
		protected override bool RegisterAsListener()
		{
			ApplicationEventController.Init();
			ApplicationInitEvent.AddListener(this);
			return true;
		}

		protected override void UnRegisterAsListener()
		{
			ApplicationInitEvent.RemoveListener(this);
		}
	}
}
