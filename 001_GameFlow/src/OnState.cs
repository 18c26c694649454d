using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace GameFlow
{
    /// <summary>
    /// Executes its actions if a specific state is the current state in the target state machine.
    /// </summary>
    [Help("es","Ejecuta las acciones contenidas si el estado @GameFlow{State} es el actual en la máquina de estados (@GameFlow{StateMachine}) a la que pertenece.")]
    [Help("en","Executes the contained actions if the current @GameFlow{State} is the current in the @GameFlow{StateMachine} it belongs to.")]
    [AddComponentMenu("GameFlow/Flow Control/On State")]
    public class OnState: Action, IActionContainer, IBlockContainer, IExecutableInEditor
    {
        /// <summary>
        /// The State to check.
        /// </summary>
        [SerializeField] 
        private State _state;
        /// <summary>
        /// The State to check given by a variable.
        /// </summary>
        [SerializeField] 
        private Variable _stateVar;

        /// <summary>
        /// The list of actions to execute in case the state check result true.
        /// </summary>
        [SerializeField]
        private List<Action> _actions = new List<Action>();
        /// <summary>
        /// The sequence that represents the actions internally.
        /// </summary>
        private ActionSequence _sequence;
        /// <summary>
        /// Only changed by SetDirty; nothing in this class sets it automatically.
        /// </summary>
        private bool _dirty = false;
        private bool _finished = false;

        public State state{
            get{
                // The value from _stateVar takes priority, with _state as the fallback; this reads
                // _stateVar without a null check.
                return _stateVar.GetValue(_state) as State;
            }
        }
        
        /// <summary>
        /// Initializes actions execution leaving the play head at the first action.
        /// </summary>
        public override void Setup()
        {
            _sequence = new ActionSequence(_actions);
        }

        /// <summary>
        /// Validates action for its execution in one step.
        /// </summary>
        public override void FirstStep()
        {
            // When the state cannot be resolved, Evaluate(false) counts as not matching, so the
            // actions are skipped.
            if(Evaluate(false))
            {
                _sequence.FirstEnabledAction();
                _finished = _sequence.Finished();

                if (!_finished) Step();     
            }else{
                // If the state does not match, the container finishes immediately and none of its
                // actions run.
                _finished = true;
            }
        }
        
        /// <summary>
        /// The 'condition' that must be satisfied to execute the sequence, in this case if the state
        /// is the current state in the state machine.
        /// </summary>
        protected virtual bool Evaluate(bool defaultResult){
            State state = this.state;
            if(state == null){
                return defaultResult;
            }
            // A state not owned by a StateMachine can never be current, so the default result is
            // returned.
            StateMachine machine = state.container as StateMachine;
            if(machine == null){
                return defaultResult;
            }

            // The comparison is by reference against the machine's current state at this moment
            // only.
            return machine.currentState == state;
        }

        /// <summary>
        /// Advances to the next step in the action sequence.
        /// </summary>
        /// <see cref="GameFlow.Action.Step()"/>
        public override void Step()
        {
            if (Environment.IsEditorPaused()) return;
            
            // Same stepping rules as If: disabled actions are skipped, a yield ends the step, and
            // finished actions are chained.
            if(_sequence.Finished()) _finished = true;
            if(_finished) return;
            Action action = _sequence.GetCurrentAction();
            if(action != null && action.enabledInEditor){
					_sequence.ExecuteCurrentAction();
            }else{
                _sequence.NextEnabledAction();
                action = _sequence.GetCurrentAction();
                
                if(action != null)_sequence.ExecuteCurrentAction();
            }
            // The play head moves past the yielding action so the next Step resumes after it.
            if(action != null && ActionExecutor.DoesActionYield(action)){
                ActionExecutor.Yield(action);
                CheckFinished();
                _sequence.NextEnabledAction();
                return;
            }

            while( _finished == false 
                && action != null && ActionExecutor.IsActionFinished(action)){
                _sequence.NextEnabledAction();
                action = _sequence.GetCurrentAction();
                if(action != null && action.enabledInEditor){
                    _sequence.ExecuteCurrentAction();
                    if(ActionExecutor.DoesActionYield(action)){
                        ActionExecutor.Yield(action);
                        CheckFinished();
                        _sequence.NextEnabledAction();
                        return;
                    }
                }
            }
            CheckFinished();
        }

        private void CheckFinished(){
            if (_sequence.Finished() && !_finished) {
                _finished = true;
            }
        }

        /// <summary>
        /// Checks if the current section finished it's execution.
        /// </summary>
        /// <returns>True if finished, else false.</returns>
        public override bool Finished()
        {
            return _finished;
        }

        /// <summary>
        /// Gets the list of actions inside this sequence.
        /// </summary>
        /// <returns>The list of actions inside this sequence.</returns>
        /// <see cref="GameFlow.IActionContainer.GetActions()"/>
        public virtual List<Action> GetActions(int sectionIndex = 0)
        {
            // The section index is ignored, because there is only one section.
            return _actions;
        }
        
        /// <summary>
        /// Gets the number actions in this action sequence.
        /// </summary>
        /// <returns>The number actions in this sequence.</returns>
        /// <see cref="GameFlow.IActionContainer.GetActionCount()"/>
        public int GetActionCount(int sectionIndex = 0)
        {
            return ActionUtils.GetActionCount(this);
        }

        /// <summary>
        /// Get the number of actions sections of this action sequence.
        /// </summary>
        /// <returns>The number actions sections of this sequence.</returns>
        public virtual int GetActionSectionsCount(){return 1;}

        /// <summary>
        /// Executed when a action is added to the sequence, so the sequence can set
        /// special parameters and/or properties. I.e. A program sets the container of the action
        /// so the action can get a hold to the program.
        /// </summary>
        /// <param name="action">The new action added.</param>
        public virtual void ActionAdded(Action action, int sectionIndex = 0){}
 
        /// <summary>
        /// Breaks the sequence execution.
        /// </summary>
        public virtual void Break()
        {
            
        }

        /// <summary>
        /// Manually sets the dirty flag, indicating that program assets need to be saved.
        /// </summary>
        public void SetDirty(bool dirty){
            _dirty = dirty;
        }

        /// <summary>
        /// Returns true if this instance has been modified, else it returns false.
        /// </summary>
        public bool IsDirty(){
            return _dirty;
        }

        /// <summary>
        /// Gets the blocks in this actions.
        /// </summary>
        /// <returns>A lost of blocks.</returns>
        /// <see cref="GameFlow.IBlockContainer.GetBlocks()"/>
        public virtual List<Block> GetBlocks(){
            return new List<Block>(_actions.ToArray());
        }

        /// <summary>
        /// Checks if this action contains a specific block or subblock recursively.
        /// </summary>
        /// <param name="block">A block object.</param>
        /// <returns>True if the block is contained in this action or it's subblocks</returns>
        public virtual bool Contains(Block block){
            // The check is shallow: actions nested in child containers are not found.
            return block as Action != null 
                && _actions.Contains(block as Action);
        }
    }
}
