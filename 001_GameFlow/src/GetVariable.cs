/*
 * Looks up a Variable by id and stores the Variable object itself, not its value, in the output.
 * The id and the source GameObject each come from a bound variable, with a serialized field as
 * fallback. The scope decides where the search runs: only on source, on source and its hierarchy,
 * or across all variables with source ignored. When nothing matches, the output receives null
 * typed as Variable.
 */
namespace GameFlow
{
    using UnityEngine;

    [Help("es", "Obtiene una variable con el id indicado en el ámbito especificado.")]
    [Help("en", "Gets a variable with the specified id in the indicated scope.")]
    [AddComponentMenu("GameFlow/Actions/Get Variable")]
    public class GetVariable : Action, IExecutableInEditor
    {
        [SerializeField]
        private GameObject _source;

        [SerializeField]
        private Variable _sourceVar;

        [SerializeField]
        private Variable _idVar;

        [SerializeField]
        private Variable _output;

        [SerializeField]
        private VariableScope _scope = VariableScope.All;

        [SerializeField]
        private string _id = string.Empty;

        /// <summary>
        /// Gets the scope of this get variable action.
        /// </summary>
        public VariableScope scope
        {
            get { return _scope; }
        }

        /// <summary>
        /// Gets the source GameObject.
        /// </summary>
        public GameObject source
        {
            get { return _sourceVar.GetValue(_source) as GameObject; }
        }

        /// <summary>
        /// Gets the id of the variable to search.
        /// </summary>
        public string id
        {
            get { return _idVar.GetValue(_id); }
        }

        /// <summary>
        /// New instances default to searching the GameObject this action sits on.
        /// </summary>
        protected override void OnReset()
        {
            _source = gameObject;
        }

        /// <summary>
        /// Implements IExecutableInEditor.Execute() method.
        /// </summary>
        public override void Execute()
        {
            if (_output == null) return;

            Variable variable = null;

            // A scope with no case here leaves variable null, and that null is stored.
            switch (scope)
            {
                case VariableScope.GameObject:
                    variable = Variables.GetVariableById(id, source, false);
                    break;

                case VariableScope.GameObjectHierarchy:
                    variable = Variables.GetVariableById(id, source, true);
                    break;

                case VariableScope.All:
                    variable = Variables.GetVariableById(id);
                    break;
            }

            // GetType cannot be called on null, so a failed lookup reports the base Variable type
            // instead.
            _output.SetValue(variable, variable != null ? variable.GetType() : typeof(Variable));
        }
    }
}
