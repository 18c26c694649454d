/*
 * Combines an ordered list of Conditions into one boolean and, on Execute, writes it to the
 * _output Variable when one is set. Each Condition's connective joins it to the next, and the
 * chain is folded strictly left to right with no operator precedence. The class also serves as a
 * block and condition container: it keeps a dirty flag that callers set, and Contains accepts only
 * conditions from its own list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Evaluate Conditions")]
    [Help("en", "Evaluates the specified conditions.")]
    [Help("es", "Evalúa las condiciones especificadas.")]
    public class EvaluateConditions
        : Action, IBlockContainer, IConditionContainer, IExecutableInEditor
    {
        [SerializeField]
        private List<Condition> _conditions = new List<Condition>();

        [SerializeField]
        private Variable _output;

        private bool _dirty;

        public List<Condition> GetConditions()
        {
            return _conditions;
        }

        public virtual void ConditionAdded(Condition condition)
        {
        }

        public virtual bool Evaluate(bool defaultResult)
        {
            List<Condition> x = GetConditions();
            if (x == null)
            {
                Log.Warning("List of conditions should not be null.", gameObject);
                return defaultResult;
            }

            if (x.Count == 0)
                return defaultResult;

            // Example: A(And) B(Or) C evaluates as (A and B) or C, and A(Or) B(And) C as (A or B)
            // and C; the last condition's connective is read but never used.
            int i = 0;
            bool result = x[i].Evaluate();
            Connective con = x[i].connective;
            i++;
            for (; i < x.Count; i++)
            {
                switch (con)
                {
                    case Connective.And:
                        // Once the result is settled, the next condition is not evaluated, so any
                        // side effects it has are skipped.
                        result = result == false ? false : x[i].Evaluate();
                        break;
                    case Connective.Or:
                        result = result == true ? true : x[i].Evaluate();
                        break;
                }
                con = x[i].connective;
            }
            
            return result;
        }

        public override void Execute()
        {
            // An empty list yields false here.
            bool result = Evaluate(false);

            if (_output != null)
                _output.SetValue(result);
        }

        public void SetDirty(bool dirty)
        {
            _dirty = dirty;
        }

        public bool IsDirty()
        {
            return _dirty;
        }

        public List<Block> GetBlocks()
        {
            return null;
        }

        public virtual bool Contains(Block block)
        {
            return (block != null) && (block as Condition != null) && _conditions.Contains(block as Condition);
        }
    }
}
