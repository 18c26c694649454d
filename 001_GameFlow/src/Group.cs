/*
 * Runs its child actions side by side as one block. Setup prepares every child, and FirstStep
 * starts each enabled child. Step advances the enabled children that have not finished, and
 * Finished reports true once none of them is still running. FirstStep and Step do nothing while
 * the editor is paused. The dirty flag is only stored and returned for the block container
 * contract, and Break hands the request to the enclosing container.
 */
namespace GameFlow
{
    using System.Collections.Generic;
    using UnityEngine;

    [AddComponentMenu("GameFlow/Flow Control/Group")]
    [Help("es", "Ejecuta todas las acciones activadas y contenidas en el grupo de manera simultánea.")]
    [Help("en", "Executes all enabled actions in the group simultaneously.")]
    public class Group : Action, IActionContainer, IBlockContainer, IExecutableInEditor
    {
        [SerializeField]
        private List<Action> _actions = new List<Action>();

        private bool dirty;

        public List<Action> GetActions(int sectionIndex = 0)
        {
            return _actions;
        }

        public int GetActionCount(int sectionIndex = 0)
        {
            return ActionUtils.GetActionCount(this);
        }

        public int GetActionSectionsCount()
        {
            // The group has a single section, so sectionIndex is ignored by every accessor here.
            return 1;
        }

        public void ActionAdded(Action action, int sectionIndex = 0)
        {
        }

        public override void Setup()
        {
            // Setup covers disabled children too; only the stepping methods skip them.
            foreach (Action action in _actions)
            {
                ActionExecutor.SetupAction(action);
            }
        }

        public override void FirstStep()
        {
            if (Environment.IsEditorPaused()) return;

            foreach (Action action in _actions)
            {
                if (action.enabledInEditor)
                {
                    ActionExecutor.ExecuteActionFirstStep(action);
                }
            }
        }

        public override void Step()
        {
            if (Environment.IsEditorPaused()) return;

            foreach (Action action in _actions)
            {
                // Children that have already finished are skipped, so a quick action is not
                // stepped again while slower siblings keep running.
                if (action.enabledInEditor && !ActionExecutor.IsActionFinished(action))
                {
                    ActionExecutor.ExecuteActionStep(action);
                }
            }
        }

        /// <summary>
        /// Disabled children never block completion, so an empty group, or one with every child
        /// disabled, finishes at once.
        /// </summary>
        public override bool Finished()
        {
            foreach (Action action in _actions)
            {
                if (action.enabledInEditor && !ActionExecutor.IsActionFinished(action))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The group keeps no break state of its own. It forwards the request to its container, and
        /// does nothing when the container is not an action container.
        /// </summary>
        public void Break()
        {
            IActionContainer iContainer = container as IActionContainer;
            if (iContainer != null)
            {
                iContainer.Break();
            }
        }

        #region IBlockContainer implementation

        public void SetDirty(bool dirty)
        {
            this.dirty = dirty;
        }

        public bool IsDirty()
        {
            return dirty;
        }

        public bool Contains(Block block)
        {
            Action action = block as Action;
            return action != null && _actions.Contains(action);
        }

        public List<Block> GetBlocks()
        {
            // Returns a fresh list, so adding or removing entries in the result does not change
            // _actions.
            return new List<Block>(_actions.ToArray());
        }

        #endregion IBlockContainer implementation
    }
}
