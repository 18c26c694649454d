using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed while the mouse drags a GameObject in the listening range. Besides "Source"
	/// and "Mouse Position", its "Delta" parameter holds how far the mouse moved since the last drag.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Mouse Drag")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed while the mouse drags a @UnityManual{GameObject} in the listening range.")]
	[Help("es", "Programa que se ejecutará mientras el ratón arrastre un @UnityManual{GameObject} en el rango de escucha.")]
	public class OnMouseDrag : OnMouseProgram
	{
		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Delta", DataType.Vector2);
		}

		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(MouseDragEvent), typeof(MouseController), MouseController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(MouseDragEvent), typeof(MouseController));
		}

		protected override void SetParameters(EventObject e)
		{
			base.SetParameters(e);
			GetParameter("Delta").SetValue((e as MouseDragEvent).delta);
		}
	}
}
