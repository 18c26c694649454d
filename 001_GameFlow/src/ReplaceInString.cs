namespace GameFlow {

using UnityEngine;

/// Gets a new replaced version of the text stored in the specified @GameFlow{Variable}.
[AddComponentMenu("GameFlow/Actions/Replace In String")]
[Help("en", "Gets a new replaced version of the text stored in the specified @GameFlow{Variable}.")]
[Help("es", "Devuelve una versión reemplazada del texto guardado en la @GameFlow{Variable}.")]
public class ReplaceInString: Action, IExecutableInEditor {

    [SerializeField]
    string _replace;
    [SerializeField]
    Variable _replaceVar;
    [SerializeField]
    string _with;
    [SerializeField]
    Variable _withVar;
    [SerializeField]
    Variable _variable;

    /// Executes the action.
    public override void Execute() {
        // Bound variables override the inline search and replacement strings.
        Execute(
            _replaceVar.GetValue(_replace),
            _withVar.GetValue(_with),
            _variable);
    }

    /// Executes the action in a static manner.
    /// @param replace The string to replace.
    /// @param with The string to replace with.
    /// @param variable The variable to get the value from an apply the replacement.
    public static void Execute(string replace, string with, Variable variable) {
        // Without a search text there is nothing to replace.
        if (variable == null || string.IsNullOrEmpty(replace)) {
            return;
        }

        // A missing value is read as an empty string, and every occurrence of the search text is
        // replaced.
        variable.SetValue(variable.GetValue(string.Empty).Replace(replace, with));
    }

}

}
