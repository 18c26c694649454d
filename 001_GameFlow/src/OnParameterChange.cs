using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Program executed when a @GameFlow{Parameter} of the Parameters containers in the listening
	/// range changes; its "Parameter" parameter holds the one that changed.
	/// </summary>
	[AddComponentMenu("GameFlow/Programs/On Parameter Change")]
	[DisallowMultipleComponent]
	[Help("en", "Program that will be executed when a @GameFlow{Parameter} in the listening range changes its value.")]
	[Help("es", "Programa que se ejecutará cuando un @GameFlow{Parameter} en el rango de escucha cambie su valor.")]
	public class OnParameterChange : EventProgram
	{
		private Parameter _parameterParam;

		protected Parameter parameterParam
		{
			get
			{
				if (_parameterParam == null) _parameterParam = GetParameter("Parameter");
				return _parameterParam;
			}
		}

		/// <summary>
		/// Adds the "Parameter" parameter that the program fills, as the user sees it when adding
		/// the program.
		/// </summary>
		protected override void OnReset()
		{
			base.OnReset();
			ParameterUtils.AddParameter(this, "Parameter", DataType.Object, typeof(Parameter));
		}

		/// <summary>
		/// The parameters of the Parameters containers in the listening range.
		/// </summary>
		private Parameter[] GetParametersInRange()
		{
			List<Parameters> containers = new List<Parameters>();
			switch (listeningRange)
			{
				case EventListeningRange.GameObject:
					if (listeningTarget != null) containers.AddRange(listeningTarget.GetComponents<Parameters>());
					break;
				case EventListeningRange.GameObjectHierarchy:
					if (listeningTarget != null) containers.AddRange(listeningTarget.GetComponentsInChildren<Parameters>(true));
					break;
				case EventListeningRange.SceneHierarchy:
					containers.AddRange(Object.FindObjectsOfType<Parameters>());
					break;
				case EventListeningRange.List:
					for (int i = 0; listeningList != null && i < listeningList.Count; i++)
					{
						GameObject listObject = listeningList.GetObjectAt(i) as GameObject;
						if (listObject != null) containers.AddRange(listObject.GetComponents<Parameters>());
					}
					break;
			}

			List<Parameter> parameters = new List<Parameter>();
			foreach (Parameters container in containers)
			{
				parameters.AddRange(container.GetParameters());
			}
			return parameters.ToArray();
		}

		protected override bool RegisterAsListener()
		{
			return SubscribeTo(GetParametersInRange(), typeof(ParameterChangeEvent));
		}

		protected override void UnRegisterAsListener()
		{
			UnsubscribeFrom(GetParametersInRange(), typeof(ParameterChangeEvent));
		}

		protected override void SetParameters(EventObject e)
		{
			parameterParam.SetValue((e as ParameterChangeEvent).parameter);
		}
	}
}
