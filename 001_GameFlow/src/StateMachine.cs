using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Holds the @GameFlow{State} blocks of its GameObject, one of which is the current state. It
	/// starts in the first state added, unless another one is chosen.
	/// </summary>
	[AddComponentMenu("GameFlow/Tools/State Machine")]
	[DisallowMultipleComponent]
	[Help("en", "Defines a state machine whose @GameFlow{State} blocks are defined in the inspected @UnityManual{GameObject}.")]
	[Help("es", "Define una máquina de estados cuyos estados (@GameFlow{State}) se definen en el @UnityManual{GameObject} inspeccionado.")]
	public class StateMachine : Container
	{
		[SerializeField]
		private List<State> _states = new List<State>();

		[SerializeField]
		private State _currentState;

		public State currentState
		{
			get { return _currentState; }
			set { _currentState = value; }
		}

		public List<State> GetStates()
		{
			return _states;
		}

		public virtual void StateAdded(State state)
		{
			if (_currentState == null)
			{
				_currentState = state;
			}
		}

		public override bool Contains(Block block)
		{
			State state = block as State;
			return state != null && _states.Contains(state);
		}
	}
}
