/*
 * Runs an ordered list of actions as a program that stays idle until Execute is called. Execute
 * enables the component and calls Restart, which rewinds an ActionSequence and runs a first Step;
 * afterwards Update calls Step every frame while the component is enabled. Each Step runs actions
 * back to back until one is still in progress, one yields, or the sequence ends. At the end,
 * Finish raises a ProgramFinishEvent to this program's listeners and then to global ones. The
 * finished, running and yieldBroken properties carry the state between frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Programs/Program")]
    [PluginIcon]
    [Help("es", "Define una secuencia de acciones que se mantendrá inactiva hasta que sea explícitamente ejecutada por medio de una acción @GameFlow{ExecuteProgram}.")]
    [Help("en", "Defines a sequence of actions that will stay idle until explicitly executed with the @GameFlow{ExecuteProgram} action.")]
    public class Program : Container, IActionContainer, IBlockContainer, IEventDispatcher, IIdentifiable, IInspectionable, IParameterContainer
    {
        #region PUBLIC AND SERIALIZED FIELDS

        [SerializeField]
        private string _id = string.Empty;

        [SerializeField]
        private List<Action> _actions = new List<Action>();

        [SerializeField]
        private List<Parameter> _parameters = new List<Parameter>();

        [SerializeField]
        private bool _settingsFoldout = true;
        [SerializeField]
        private bool _parametersFoldout = true;
        [SerializeField]
        private bool _actionsFoldout = true;

        #endregion

        #region PRIVATE FIELDS

        /// <summary>
        /// Built from _actions by Restart. It is null until the first Restart, and Step does
        /// nothing while it is null.
        /// </summary>
        private ActionSequence sequence = null;
        /// <summary>
        /// Holds only listeners added through AddListener for ProgramFinishEvent; listeners for
        /// other event types are ignored.
        /// </summary>
        private List<IEventListener> finishListeners = new List<IEventListener>();

        #endregion

        #region PUBLIC PROPERTIES

        public string id{ get{ return _id; } }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Assigns a generated id only when none is set, so an existing id survives a reset.
        /// </summary>
        protected override void OnReset()
        {
            if(_id == string.Empty)
            {
                _id = GetDefaultId();
            }
        }
        
        public virtual string GetDefaultId()
        {
            // Random.Range with int bounds excludes the upper one, giving ids from Program1000 to
            // Program9998, e.g. Program4821. Uniqueness is not checked.
            return "Program" + UnityEngine.Random.Range(1000, 9999);
        }

        public bool finished
        {
            get;
            private set;
        }

        public bool running
        {
            get;
            private set;
        }

        public bool yieldBroken
        {
            get;
            private set;
        }

        #endregion

        #region UNITY_METHODS

        private void Awake()
        {
            ActionExecutor.proxy = null;

            // Only a plain Program or a Macro starts disabled, so Update doesn't step it until
            // Execute is called; other subclasses stay enabled.
            if(this.GetType() == typeof(Program) || this.GetType() == typeof(Macro))
                this.enabled = false;

            OnAwake();
        }

        #endregion

        #region CODE EXECUTION

        public void Restart()
        {
            // Outside play mode a fresh sequence is built on every call. During play the first
            // sequence is reused and only rewound.
            if(sequence == null || !Application.isPlaying)
                sequence = new ActionSequence(_actions);
            sequence.FirstEnabledAction();
            // finished is recomputed here, which clears it from an earlier run. When no action is
            // enabled it is true, and no Step runs.
            finished = sequence.Finished();
            if (!finished)
            {
                Step();
            }
        }
        
        private void Update()
        {
            Step();
        }

        /// <summary>
        /// Start the execution of the program.
        /// </summary>
        public void Execute()
        {
            // Enabling the component is what lets Update keep stepping an action that needs more
            // than one frame.
            this.enabled = true;
            Restart();
        }

        public virtual void Step()
        {
            if(Environment.IsEditorPaused())
                return;

            if(sequence == null)
            {
                return;
            }

            if(sequence.Finished())
            {
                finished = true;
            }

            if(finished)
            {
                return;
            }

            running = true;
            yieldBroken = false;

            // ExecuteCurrentAction returns false only when an action completed and the next one
            // may run in the same frame. This loop therefore chains instant actions and stops at
            // the first one still in progress, at a yield, or at the end of the sequence.
            bool execError = ExecuteCurrentAction();
            while(!execError)
            {
                execError = ExecuteCurrentAction();
            }
        }

        /// <summary>
        /// Execute the current action in the sequence. If the action fails to execute, the function will return true.
        /// </summary>
        /// <returns> true when the current action can't execute.</returns>
        private bool ExecuteCurrentAction()
        {
            // Here true means stop stepping for this frame rather than a failure. false is
            // returned only when the next action should run right away.
            bool actionError = true;

            Action currentAction = sequence.GetCurrentAction();

            // Search for the next action

            while(currentAction == null || !currentAction.enabledInEditor)
            {
                // Null or editor-disabled actions are skipped. Running off the end of the sequence
                // while skipping finishes the program.
                sequence.NextEnabledAction();
                if(sequence.Finished())
                {
                    Finish();
                    return actionError;
                }

                currentAction = sequence.GetCurrentAction();
            }

            // Execute action

            sequence.ExecuteCurrentAction();


            // Check if action finished its execution

            if(ActionExecutor.IsActionFinished(currentAction))
            {
                sequence.NextEnabledAction();

                // The action may have ended the program itself, e.g. through Break, in which case
                // nothing more runs.
                if(finished)
                {
                    return actionError;
                }

                // Check if no more actions to execute

                if(sequence.Finished())
                {
                    Finish();
                    return actionError;
                }

                // Check if program must yield

                if(ActionExecutor.DoesActionYield(currentAction))
                {
                    // Yield only sets yieldBroken. Returning true ends this frame's loop, and
                    // because the sequence has already advanced, the next Update resumes at the
                    // action after the yielding one.
                    Yield();
                    return actionError;
                }

                return !actionError;
            }

            // The action is still in progress, so the next Step executes it again.
            return actionError;

        }

        private void CheckFinished()
        {
            if(!finished && sequence.Finished())
            {
                Finish();
            }
        }

        public void Finish()
        {
            // The finished check means repeated calls dispatch the event at most once per run.
            if(!finished)
            {
                finished = true;
                running = false;
                
                // Program-specific listeners get the event first, then the static listeners
                // registered on ProgramFinishEvent.
                if(WillFireEventOnProgramFinished())
                {
                    ProgramFinishEvent finishEvent = new ProgramFinishEvent(this);
                    finishEvent.DispatchTo(finishListeners);
                    finishEvent.DispatchToAll();
                }
            }
            
            // Only an exact Program turns itself off; subclasses stay enabled after finishing.
            if(this.GetType() == typeof(Program))
                this.enabled = false;
        }

        public virtual void Break()
        {
            Finish();
        }

        public virtual void Yield()
        {
            yieldBroken = true;
        }

        public override List<Block> GetBlocks()
        {
            // Returns a copy, so changing the returned list doesn't alter _actions.
            return new List<Block>(_actions.ToArray());
        }

        public virtual List<Action> GetActions(int sectionIndex = 0)
        {
            return _actions;
        }

        public virtual int GetActionCount(int sectionIndex = 0)
        {
            // Counts top-level actions plus whatever ActionUtils.GetActionCount reports for each
            // container action. For example, three top-level actions, one of them a container for
            // which the helper reports 2, give 5.
            int count = _actions.Count;
            foreach(Action action in _actions)
            {
                if(action is IActionContainer)
                    count += ActionUtils.GetActionCount(action as IActionContainer); 
            }
            return count; 
        }

        public virtual int GetActionSectionsCount()
        {
            return 1;
        }

        public virtual void ActionAdded(Action action, int sectionIndex = 0){}

        protected virtual bool WillFireEventOnProgramFinished(){ return true; }

        #endregion

        #region PARAMETER METHODS
        
        public virtual List<Parameter> GetParameters(){ return _parameters; }
        public virtual void ParameterAdded(Parameter parameter){}
        
        public Parameter GetParameter(string id)
        {
            foreach(Parameter p in GetParameters())
            {
                // Compares ids with Equals, so the match is case-sensitive, and the first match in
                // list order is returned.
                if(p != null && p.id.Equals(id))
                    return p;
            }
            return null;
        }

        #endregion

        #region BLOCK METHODS
        
        public override bool Contains(Block block)
        {
            Action action = block as Action;
            return action != null && _actions.Contains(action);
        }

        public override Block GetLastCompliantBlock(Type type)
        {
            Block block = null;
            // Scans from the last action backwards, skipping null and collapsed ones. It returns
            // the first compliant block found in an action's scope, or null if none is found.
            for(int i = _actions.Count - 1; i >= 0; --i) 
            {
                Action action = _actions[i];
                if(action != null && !action.collapsed)
                {
                    Block lastBlock = BlockUtils.GetLastCompliantBlockInScope(type, action);
                    if(lastBlock != null)
                    {
                        block = lastBlock;
                        break;
                    }
                }
            }
            return block;
        }

        #endregion

        #region EVENT METHODS
        
        public void AddListener(IEventListener listener, Type eventType)
        {
            // Only ProgramFinishEvent is supported, and a listener already in the list is not
            // added twice.
            if(eventType == typeof(ProgramFinishEvent))
            {
                if(!finishListeners.Contains(listener))
                    finishListeners.Add(listener);
            }
        }
        public void RemoveListener(IEventListener listener, Type eventType)
        {
            if(eventType == typeof(ProgramFinishEvent))
            {
                if(finishListeners.Contains(listener))
                    finishListeners.Remove(listener);
            }
        }
        
        #endregion

        #region SELECTOR METHODS
        
        /// <summary>
        /// A plain Program is shown by its id; any subclass is shown by its type name passed
        /// through StringUtils.SplitCamelCase.
        /// </summary>
        public virtual string GetIdForControls(){ return (this.GetType() != typeof(Program) ? StringUtils.SplitCamelCase(this.GetType().Name) : this.id); }
        public virtual string GetIdForSelectors(){ return GetIdForControls(); }
        public virtual string GetTypeForSelectors(){ return "Program"; }
        
        #endregion
    }
}
