/*
 * Makes a State the current state of the StateMachine that contains it. Execute resolves the state
 * from its variable or field. The static Execute returns without change when the state is null or
 * its container is not a StateMachine, and otherwise assigns the state as currentState.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("GameFlow/Actions/Set Current State")]

    [Help("en", "Sets the specified @GameFlow{State} as the current one.")]
    [Help("es", "Establece el estado (@GameFlow{State}) especificado como el actual.")]

    public class SetCurrentState : Action, IExecutableInEditor {

        [SerializeField]
        State _state;

        [SerializeField]
        Variable _stateVar;

        public State state {
            get { return VariableExt.GetValue(_stateVar, _state) as State; }
        }

        public override void Execute() {
            Execute(state);
        }

        public static void Execute(State state) {
            if (state == null) {
                return;
            }
            // The as cast gives null for a container of any other kind, which ends the call.
            var machine = state.container as StateMachine;
            if (machine == null) {
                return;
            }
            machine.currentState = state;
        }
    }
}
