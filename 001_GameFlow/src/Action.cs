using UnityEngine;
using System;
using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// Base class for all @GameFlow{Action} classes.
	/// </summary>
	public abstract class Action: Block
	{
		protected Action() {}

		/// <summary>
		/// The order matters: the block is hidden and disabled before it is inserted, and OnReset
		/// runs last so subclasses see the container already set.
		/// </summary>
		private void Reset()
		{
			HideInInspector();
			Disable();
			SetContainer();
			SetResetFlag();
			OnReset();
		}

		/// <summary>
		/// Resolves the container in order: the explicit insertion target, the last action
		/// container found on the object, then a newly added component.
		/// </summary>
		private void SetContainer()
		{
			if (container != null || !BlockInsertion.enabled)
			// If the action has already a container or insertion is disabled...
			{
				// ...do nothing
				return;
			}

			IActionContainer c = BlockInsertion.target as IActionContainer;

			if (c == null)
			// If insertion target is not a container...
			{
				// ...try to find one
				c = GetLastActionContainer();
			}

			if (c == null)
			// If still no container...
			{
				// ...try creating a prefered one
				Type t = typeof(IActionContainer).IsAssignableFrom(GetPreferredContainerType()) ? GetPreferredContainerType() : typeof(Program);
				c = gameObject.AddComponent(t) as IActionContainer;
			}

			if (c != null)
			{
				int count = c.GetActions(BlockInsertion.sectionIndex).Count;

				// An index outside 0..count-1 appends. For example, with three actions, index 3 or
				// -1 adds at the end.
				if (BlockInsertion.index < 0 || BlockInsertion.index >= count)
				// If insertion index has a wrong value...
				{
					c.GetActions(BlockInsertion.sectionIndex).Add(this);
				}
				else
				{
					c.GetActions(BlockInsertion.sectionIndex).Insert(BlockInsertion.index, this);
				}

				// The action's own hook runs before the container's.
				ActionAdded();
				c.ActionAdded(this);

				if (BlockInsertion.setDirty)
				{
					c.SetDirty(true);
				}
			}

			container = c as UnityEngine.Object;

			// Insertion complete
			BlockInsertion.Reset();
		}

		/// <summary>
		/// Searches the containers from last to first for a nested action container, then falls
		/// back to the last container that is one itself.
		/// </summary>
		private IActionContainer GetLastActionContainer()
		{
			IActionContainer result = null;
			Container[] containers = gameObject.GetComponents<Container>();

			for (int i = containers.Length - 1; i >= 0; i--)
			{
				Container cont = containers[i];
				Block block = cont.GetLastCompliantBlock(typeof(IActionContainer));

				if (block != null)
				{
					result = block as IActionContainer;
					break;
				}
			}

			if (result == null)
			{
				for (int i = containers.Length - 1; i >= 0; i--)
				{
					Container cont = containers[i];

					if (cont is IActionContainer)
					{
						result = cont as IActionContainer;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Called after the action has been added into a container.
		/// </summary>
		public virtual void ActionAdded() {}

		void Awake() {}

		/// <summary>
		/// Called when the action is about to be executed for the first time or after being reset.
		/// <para/>
		/// Once this method is called, <see cref="FirstStep"/> will follow. 
		/// </summary>
		public virtual void Setup() {}
		
		/// <summary>
		/// Called after <see cref="Setup"/> when the action is about to be executed for the first time or after being reset.
		/// <para/>
		/// By default, it invokes <see cref="Step"/>.
		/// </summary>
		public virtual void FirstStep()
		{
			Step();
		}
		
		/// <summary>
		/// Called every time the action is invoked and is not in the first step and is not finished yet.
		/// <para/>
		/// By default, it invokes <see cref="Execute"/>.
		/// </summary>
		public virtual void Step()
		{
			Execute();
		}

		/// <summary>
		/// Called by <see cref="Step"/> every time the action is invoked and is not in the first step and is not finished yet.
		/// </summary>
		public virtual void Execute() {}

		/// <summary>
		/// Called when the action is about to be finished.
		/// </summary>
		public virtual void Finish() {}

		/// <summary>
		/// Called every time the action is invoked and should return whether the action is finished or not.
		/// </summary>
		public virtual bool Finished()
		{
			return true;
		}

		/// <summary>
		/// Walks up through containing blocks and returns the first container that is not a Block.
		/// </summary>
		public UnityEngine.Object GetRootContainer()
		{
			UnityEngine.Object result = container;

			while (result != null && result as Block != null)
			{
				result = (result as Block).container;
			}

			return result;
		}
	}

	public static class ActionUtils
	{
		/// <summary>
		/// Returns the program this action belongs to if any,
		/// or <c>null</c> if this action does not belong to any program.
		/// </summary>
		public static Program GetProgram(this Action action)
		{
			if (action == null)
			{
				return null;
			}

			// Climbs while the container is an Action; the result is null if the top is not a
			// Program.
			UnityEngine.Object result = action.container;

			while (result != null && result as Action != null)
			{
				result = (result as Action).container;
			}

			return result as Program;
		}

		/// <summary>
		/// Returns the number of actions contained in this container and its sub-containers if any.
		/// </summary>
		public static int GetActionCount(IActionContainer actionContainer)
		{
			int count = 0;
			int sectionCount = actionContainer.GetActionSectionsCount();

			for (int i = 0; i < sectionCount; i++)
			{
				List<Action> actions = actionContainer.GetActions(i);
				count += actions.Count;

				foreach (Action action in actions)
				{
					if (action as IActionContainer != null)
					{
						count += (action as IActionContainer).GetActionCount();
					}
				}
			}

			return count;
		}
	}
}
