/*
 * Subscribes a program with no parameters to the application quit event. Registration initializes
 * the application event controller and adds the program to that event's listener list, and
 * unregistering removes it.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when the application quits, whatever its listening range.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Application Quit")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when the application quits.")]
	[Help("es", "Programa que se ejecutará cuando la aplicación termine.")]
	public class OnApplicationQuit : EventProgram
	{
		protected override bool RegisterAsListener()
		{
			ApplicationEventController.Init();
			ApplicationQuitEvent.AddListener(this);
			return true;
		}

		protected override void UnRegisterAsListener()
		{
			ApplicationQuitEvent.RemoveListener(this);
		}
	}
}
