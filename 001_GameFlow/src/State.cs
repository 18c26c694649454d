using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A state of the @GameFlow{StateMachine} of its GameObject, which is its container.
	/// </summary>
	[AddComponentMenu("GameFlow/Tools/State")]
	[Help("en", "Defines a state of the @GameFlow{StateMachine} in the inspected @UnityManual{GameObject}.")]
	[Help("es", "Define un estado de la máquina de estados (@GameFlow{StateMachine}) del @UnityManual{GameObject} inspeccionado.")]
	public class State : Block
	{
		/// <summary>
		/// Like a variable, the state joins the container of its object, which is added if missing.
		/// </summary>
		private void Reset()
		{
			HideInInspector();
			SetContainer();
			SetResetFlag();
			OnReset();
		}

		private void SetContainer()
		{
			if (container != null)
			{
				return;
			}

			StateMachine machine = gameObject.GetComponent<StateMachine>();
			if (machine == null)
			{
				machine = gameObject.AddComponent<StateMachine>();
			}

			if (!machine.GetStates().Contains(this))
			{
				machine.GetStates().Add(this);
				machine.StateAdded(this);
			}

			container = machine;
		}
	}
}
