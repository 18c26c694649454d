namespace GameFlow {

using UnityEngine;
using UnityEngine.UI;

/// Selects the specified UI component.
[AddComponentMenu("GameFlow/Actions/Select")]
[Help("en", "Selects the specified UI component.")]
[Help("es", "Selecciona el component UI especificado.")]
public class Select: Action {

    [SerializeField]
    Selectable _target;
    [SerializeField]
    Variable _targetVar;

    public Selectable target {
        get {
            // A bound variable can hold a GameObject or a component; it is resolved to the
            // Selectable component.
            return _targetVar.GetValueAsComponent(_target, typeof(Selectable)) as Selectable;
        }
    }

    protected override void OnReset() {
        // When reset, the target defaults to a Selectable on the same GameObject.
        _target = gameObject.GetComponent<Selectable>();
    }

    /// Executes the action.
    public override void Execute() {
        Execute(target);
    }

    /// Executes the action in a static manner.
    /// @param target The target UI selectable to select.
    public static void Execute(Selectable target) {
        if (target == null) {
            return;
        }

        // Select goes through the Unity UI event system.
        target.Select();
    }
}

}
