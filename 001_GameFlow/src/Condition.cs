using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base class for conditions.
	/// </summary>
	public abstract class Condition: Block
	{
		[SerializeField]
		private Connective _connective;

		public Connective connective
		{
			get { return _connective; }
		}

		protected Condition() {}

		private void Reset()
		{
			HideInInspector();
			Disable();
			SetContainer();
			SetResetFlag();
			OnReset();
		}

		/// <summary>
		/// Falls back from the insertion target to the last condition container, then to a new If
		/// action.
		/// </summary>
		private void SetContainer()
		{
			if (container != null || !BlockInsertion.enabled)
			// If the condition already has a container or insertion is disabled...
			{
				// ...do nothing
				return;
			}

			IConditionContainer c = BlockInsertion.target as IConditionContainer;

			if (c == null)
			// If insertion target is not a container...
			{
				// ...try to find one
				c = GetLastConditionContainer();
			}

			if (c == null)
			// If still no container...
			{
				// ...try creating one
				c = gameObject.AddAction(typeof(If)) as Conditional;
			}

			if (c != null)
			// If a container has been finally found...
			{
				// ...insert the condition into it
				if (BlockInsertion.index < 0)
				// If insertion index has a wrong value...
				{
					c.GetConditions().Add(this);
				}
				else
				{
					c.GetConditions().Insert(BlockInsertion.index, this);
				}

				c.ConditionAdded(this);
				c.SetDirty(true);
			}

			container = c as UnityEngine.Object;

			// Insertion complete
			BlockInsertion.Reset();
		}

		/// <summary>
		/// Only nested blocks are searched here, with no fallback to the containers themselves.
		/// </summary>
		private IConditionContainer GetLastConditionContainer()
		{
			IConditionContainer result = null;
			Container[] containers = gameObject.GetComponents<Container>();

			for (int i = containers.Length - 1; i >= 0; i--)
			{
				Container cont = containers[i];
				Block block = cont.GetLastCompliantBlock(typeof(IConditionContainer));

				if (block != null)
				{
					result = block as IConditionContainer;
					break;
				}
			}

			return result;
		}

		/// <summary>
		/// Returns whether the condition is true or not.
		/// </summary>
		public abstract bool Evaluate();

		/// <summary>
		/// Returns the program this condition belongs to if any,
		/// or <c>null</c> if this condition does not belong to any program.
		/// </summary>
		public Program GetProgram()
		{
			// Conditions reach their program through enclosing actions; the top container must be
			// a Program.
			UnityEngine.Object result = container;

			while (result != null && result as Action != null)
			{
				result = (result as Action).container;
			}

			return result as Program;
		}
	}
}
