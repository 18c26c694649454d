using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace GameFlow
{
    /// <summary>
    /// Executes its actions if its condition evaluates as true, if false it executes its else actions.
    /// </summary>
    [AddComponentMenu("GameFlow/Flow Control/If")]
    [Help("es","Ejecuta condicionalmente las acciones contenidas.")]
    [Help("en","Executes the contained actions conditionally.")]
    public class If : Conditional
    {
        /// <summary>
        /// Set once the active section has no more actions or Break was called; Step returns
        /// immediately while it is true.
        /// </summary>
        private bool _finished;

        /// <summary>
        /// The list of actions to execute in case the conditional evaluation result is false.
        /// </summary>
        [SerializeField] private List<Action> _elseActions = new List<Action>();   

        /// <summary>
        /// The sequence that represents the else actions internally.
        /// </summary>
        protected ActionSequence elseSequence;
          
        /// <summary>
        /// Stores the current active sequence which can be the else or the normal sequence depending on the condition.
        /// </summary>
        private ActionSequence _activeSequence;

        [SerializeField]
        private bool _elseVisible = false;

        /// <summary>
        /// Section 0 holds the actions run when the condition is true and section 1 holds the else
        /// actions; any other index returns null.
        /// </summary>
        public override List<Action> GetActions(int sectionIndex = 0){
            switch(sectionIndex){
                case 0:
                    return base.GetActions();
                case 1:
                    return _elseActions;
            }
            return null;
        }

        public override int GetActionSectionsCount(){
            return 2;
        }

        /// <summary>
        /// Sealed so subclasses cannot skip building the else sequence. It must exist before
        /// FirstStep picks a sequence.
        /// </summary>
        public sealed override void Setup(){
            base.Setup();
            elseSequence = new ActionSequence(_elseActions);
        }

        public override void FirstStep()
        {
			// The condition is evaluated only once, here. Later steps keep running the chosen
			// branch even if the condition changes.
			_activeSequence = Evaluate(false)  ? sequence : elseSequence;
			
			_activeSequence.FirstEnabledAction();
			
			// An empty or fully disabled branch finishes at once, so Step is never called for it.
			_finished = _activeSequence.Finished();

			if (!_finished) Step();
        }

        /// <summary>
        /// Executes the current action based on condition evaluation.
        /// </summary>
        public override void Step()
        {
            // While the editor is paused, nothing advances and the finished state does not change.
            if (Environment.IsEditorPaused()) return;
            
            if(_activeSequence.Finished()) _finished = true;
            if(_finished) return;

            Action action = _activeSequence.GetCurrentAction();
            // A disabled current action is skipped, and only the next enabled one is executed.
            if(action != null && action.enabledInEditor){
                _activeSequence.ExecuteCurrentAction();
            }else{
                _activeSequence.NextEnabledAction();
                action = _activeSequence.GetCurrentAction();
                
                if(action != null)_activeSequence.ExecuteCurrentAction();
            }
            // A yielding action ends this step. The play head moves past it so the next Step
            // resumes after it.
            if(action != null && ActionExecutor.DoesActionYield(action)){
                ActionExecutor.Yield(action);
                CheckFinished();
                _activeSequence.NextEnabledAction();
                return;
            }

            // Finished actions are chained within one step until one is still running, one yields,
            // or the sequence ends.
            while( _finished == false 
                && action != null && ActionExecutor.IsActionFinished(action)){
                _activeSequence.NextEnabledAction();
                action = _activeSequence.GetCurrentAction();
                if(action != null && action.enabledInEditor){
                    _activeSequence.ExecuteCurrentAction();
                    if(ActionExecutor.DoesActionYield(action)){
                        ActionExecutor.Yield(action);
                        CheckFinished();
                        _activeSequence.NextEnabledAction();
                        return;
                    }
                }
            }
            CheckFinished();
        }

        private void CheckFinished(){
			if (_activeSequence.Finished() && !_finished) {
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
        /// Breaks the sequence execution.
        /// </summary>
        public override void Break()
        {
            // Marks this container done and also breaks the enclosing container, so the whole
            // chain stops.
            _finished = true;
            IActionContainer sequenceExecutor = container as IActionContainer;
            if(sequenceExecutor != null){
                sequenceExecutor.Break();
            }
        }
        
        /// <summary>
        /// Checks if this action contains a specific block or subblock recursively.
        /// </summary>
        /// <param name="block">A block object.</param>
        /// <returns>True if the block is contained in this action or it's subblocks</returns>
        public override bool Contains(Block block){
            bool found = base.Contains(block);

            // The else actions are checked directly, without recursing into nested containers.
            if(!found && block as Action != null) found = _elseActions.Contains(block as Action);

            return found;
        }

        /// <summary>
        /// <inheritdoc>
        /// This method also returns the actions inside the else clause.
        /// </summary>
        /// <see cref="IBlockContainer.GetBlocks()"/>
        public override List<Block> GetBlocks(){
            // The order is true actions, then else actions, then conditions. Callers that walk the
            // blocks by position depend on this order.
            List<Block> actions = new List<Block>(GetActions().ToArray());
            actions.AddRange(GetActions(1).ToArray());
            actions.AddRange(GetConditions().ToArray());
            return actions; 
        }
    }
}
