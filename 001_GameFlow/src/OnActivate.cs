using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when a GameObject in the listening range becomes active; its "Source"
	/// parameter holds that object. A program on an inactive object hasn't awoken, so actions that
	/// activate objects register such programs first.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Activate")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when a @UnityManual{GameObject} in the listening range is activated.")]
	[Help("es", "Programa que se ejecutará cuando un @UnityManual{GameObject} en el rango de escucha se active.")]
	public class OnActivate : EventProgram
	{
		private Parameter _sourceParam;

		protected Parameter sourceParam
		{
			get
			{
				if (_sourceParam == null) _sourceParam = GetParameter("Source");
				return _sourceParam;
			}
		}

		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Source", DataType.Object, typeof(GameObject));
		}

		/// <summary>
		/// Registers every program of this kind that sits on an inactive object.
		/// </summary>
		public static void RegisterAllInactiveAsListeners()
		{
			foreach (OnActivate program in Resources.FindObjectsOfTypeAll<OnActivate>())
			{
				if (!program.gameObject.activeInHierarchy) program.RegisterAsListener();
			}
		}

		/// <summary>
		/// Registers the programs of this kind on the inactive object and its children.
		/// </summary>
		public static void RegisterInactiveAsListener(GameObject go)
		{
			foreach (OnActivate program in go.GetComponentsInChildren<OnActivate>(true))
			{
				if (!program.gameObject.activeInHierarchy) program.RegisterAsListener();
			}
		}

		protected override bool RegisterAsListener()
		{
			return RegisterAsListener(typeof(ActivationEvent), typeof(ActivationController), ActivationController.AddController);
		}

		protected override void UnRegisterAsListener()
		{
			UnRegisterAsListener(typeof(ActivationEvent), typeof(ActivationController));
		}

		protected override void SetParameters(EventObject e)
		{
			sourceParam.SetValue((e as ActivationEvent).source);
		}
	}
}
