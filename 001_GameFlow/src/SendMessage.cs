namespace GameFlow {

using UnityEngine;
using UnityEngine.Serialization;
using System;

/// Calls the specified method on every MonoBehaviour of the target GameObject.
[AddComponentMenu("GameFlow/Actions/Send Message")]
[Help("en", "Calls the specified method on every MonoBehaviour of the target GameObject.")]
[Help("es", "Ejecuta el método especificado en cada MonoBehaviour del GameObject objetivo.")]
public class SendMessage: Action {

    public enum Broadcasting {
        None,
        Children,
        Ancestors
    }

    [SerializeField]
    GameObject _target;
    [SerializeField]
    Variable _targetVar;

    [SerializeField]
    string _method = string.Empty;
    [SerializeField]
    Variable _methodVar;

    /// <summary>
    /// The attribute keeps values saved under the field's former name.
    /// </summary>
    [SerializeField, FormerlySerializedAs("_parameterVar")]
    Variable _valueVar;

    [SerializeField]
    Broadcasting _broadcasting;
    [SerializeField]
    Variable _broadcastingVar;

    [SerializeField]
    bool _requireReceiver;
    [SerializeField]
    Variable _requireReceiverVar;

    public GameObject target {
        get {
            return _targetVar.GetValue(_target) as GameObject;
        }
    }

    public string method {
        get {
            return _methodVar.GetValue(_method);
        }
    }

    public object value {
        get {
            // The value is optional: with no variable the message is sent without a parameter.
            return _valueVar != null ? _valueVar.GetValueAsObject() : null;
        }
    }

    public Broadcasting broadcasting {
        get {
            // The boxed enum from the variable is cast back through object to Broadcasting.
            return (Broadcasting) ((object) _broadcastingVar.GetValue((Enum) _broadcasting));
        }
    }

    public bool requireReceiver {
        get {
            return _requireReceiverVar.GetValue(_requireReceiver);
        }
    }

    void Awake() {

    }

    protected override void OnReset() {

    }

    /// Executes the action.
    public override void Execute() {
        Execute(target, method, value, broadcasting, requireReceiver);
    }

    /// Executes the action in a static manner.
    /// @param target The target object.
    /// @param method The method name to execute.
    /// @param parameterValue The value to pass to the method.
    /// @param broadcasting The broadcasting type.
    /// @param requireReceiver True to log a warning if the actions can't be executed.
    public static void Execute(GameObject target, string method, object parameterValue, Broadcasting broadcasting, bool requireReceiver) {
        if (target == null) {
            return;
        }

        // A null or empty method name sends nothing.
        if (method == null || method.Length == 0) {
            return;
        }

        // RequireReceiver makes Unity log an error when no component has the method.
        var options = requireReceiver ? SendMessageOptions.RequireReceiver : SendMessageOptions.DontRequireReceiver;
        switch (broadcasting) {
            case Broadcasting.None: {
                target.SendMessage(method, parameterValue, options);
            }
            break;

            case Broadcasting.Children: {
               // BroadcastMessage reaches the target and all of its children. SendMessageUpwards
               // reaches the target and its ancestors.
               target.BroadcastMessage(method, parameterValue, options);
            }
            break;

            case Broadcasting.Ancestors: {
                target.SendMessageUpwards(method, parameterValue, options);
            }
            break;
        }
    }
}

}
