/*
 * Inserts text at a character index into a string Variable's current value, following one level of
 * indirection.
 */
namespace GameFlow
{
    using UnityEngine;

    [Help("es", "Inserta texto en la @GameFlow{Variable} especificada.")]
    [Help("en", "Inserts text in the specified @GameFlow{Variable}.")]
    [AddComponentMenu("GameFlow/Actions/Insert In String")]
    public class InsertInString : Action, IExecutableInEditor
    {
        [SerializeField]
        private string _insert;

        [SerializeField]
        private Variable _insertVar;

        [SerializeField]
        private int _index;

        [SerializeField]
        private Variable _indexVar;

        [SerializeField]
        private Variable _variable;

        public override void Execute()
        {
            // The text and the index each come from their bound variable, with the serialized
            // field as fallback.
            Execute(_insertVar.GetValue(_insert), _indexVar.GetValue(_index), _variable);
        }

        public static void Execute(string text, int index, Variable variable)
        {
            if (variable == null) return;

            Variable v = !variable.isIndirect ? variable : variable.indirection;
            if (v == null) return;

            // string.Insert throws when index is negative or beyond the length, or when text is
            // null; inserting "!" at 5 into "Hello" gives "Hello!".
            v.SetValue(v.GetValue(string.Empty).Insert(index, text));
        }
    }
}
