/*
 * Conditional is the base for actions guarded by an ordered list of conditions and holding one
 * section of inner actions. Setup wraps the action list in a fresh ActionSequence for subclasses
 * to run. Evaluate folds the conditions from left to right using each condition's connective.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base class for all actions that evaluate conditions to execute its inner blocks.
	/// </summary>
	public abstract class Conditional: Action, IActionContainer, IBlockContainer, IConditionContainer, IExecutableInEditor
	{
		[SerializeField]
		private List<Condition> _conditions = new List<Condition>();

		[SerializeField]
		private List<Action> _actions = new List<Action>();

		protected ActionSequence sequence;

		private bool _dirty;

		protected Conditional() {}

		/// <summary>
		/// sectionIndex is ignored; there is one list, matching the single section reported by
		/// GetActionSectionsCount.
		/// </summary>
		public virtual List<Action> GetActions(int sectionIndex = 0)
		{
			return _actions;
		}

		public int GetActionCount(int sectionIndex = 0)
		{
			// Counts recursively through ActionUtils, which walks every section and adds the
			// counts of nested action containers; sectionIndex is ignored.
			return ActionUtils.GetActionCount(this);
		}

		public virtual int GetActionSectionsCount()
		{
			return 1;
		}

		public virtual void ActionAdded(Action action, int sectionIndex = 0) {}

		public List<Condition> GetConditions()
		{
			return _conditions;
		}

		public virtual void ConditionAdded(Condition condition) {}

		public override void Setup()
		{
			sequence = new ActionSequence(_actions);
		}

		/// <summary>
		/// A condition's connective joins it to the next condition, and there is no precedence,
		/// only left to right. Example: A(And)=false, B(Or)=true, C gives (false &amp;&amp; B) ||
		/// C, so B is never evaluated and the result equals C. The last condition's connective is
		/// unused; a connective that is neither And nor Or leaves the result unchanged and skips
		/// evaluating the next condition.
		/// </summary>
		public virtual bool Evaluate(bool defaultResult)
		{
			List<Condition> conds = GetConditions();

			if (conds == null)
			// If null condition list...
			{
				// ...return the default expected value
				Log.Warning("List of conditions should not be null.", gameObject);
				return defaultResult;
			}

			if (conds.Count == 0)
			// If no conditions...
			{
				// ...return the default expected value
				return defaultResult;
			}

			int i = 0;
			bool result = conds[i].Evaluate();
			Connective connective = conds[i].connective;
			i++;

			for (; i < conds.Count; i++)
			{
				switch (connective)
				{
					case Connective.And:
						result = result && conds[i].Evaluate();
						break;

					case Connective.Or:
						result = result || conds[i].Evaluate();
						break;
				}

				// The connective is read after combining, so it applies to the following
				// condition.
				connective = conds[i].connective;
			}

			return result;
		}

		public virtual void Break() {}

		public void SetDirty(bool dirty)
		{
			_dirty = dirty;
		}

		public bool IsDirty()
		{
			return _dirty;
		}

		public virtual List<Block> GetBlocks()
		{
			return null;
		}

		/// <summary>
		/// Conditions are tested before actions; null or any other block type gives false.
		/// </summary>
		public virtual bool Contains(Block block)
		{
			if (block != null)
			{
				if (block as Condition != null)
				{
					return _conditions.Contains(block as Condition);
				}

				if (block as Action != null)
				{
					return _actions.Contains(block as Action);
				}
			}

			return false;
		}
	}
}
