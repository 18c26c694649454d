/*
 * Writes the current State of a StateMachine to the output, using the machine from
 * _stateMachineVar or the serialized one. The static Execute can be called directly and returns
 * null when the machine is missing.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Current State")]
    [Help("en", "Get the current state of the specified @GameFlow{StateMachine}.")]
    [Help("es", "Obtiene el estado actual de la máquina de estados (@GameFlow{StateMachine}) especificada.")]
    public class GetCurrentState : Action, IExecutableInEditor
    {
        [SerializeField] StateMachine _stateMachine;
        [SerializeField] Variable _stateMachineVar;
        [SerializeField] Variable _output;

        public StateMachine stateMachine
        {
            get { return _stateMachineVar.GetValue(_stateMachine) as StateMachine; }
        }

        protected override void OnReset()
        {
            // Defaults to the StateMachine on this same GameObject, or null if it has none.
            _stateMachine = gameObject.GetComponent<StateMachine>();
        }

        public override void Execute()
        {
            if (_output == null) return;
            _output.SetValue(Execute(stateMachine));
        }

        public static State Execute(StateMachine stateMachine)
        {
            // In the instance path, this null is still written to the output instead of being
            // skipped.
            if (stateMachine == null) return null;
            return stateMachine.currentState;
        }
    }
}
