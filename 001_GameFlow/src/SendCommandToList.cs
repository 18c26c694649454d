/*
 * Sends one command to each GameObject stored in an object list, in the chosen order, by calling
 * the static SendCommand.Execute for each one. Unlike the SendCommand action it does not wait for
 * the started programs. Each program is started and the loop moves on.
 */
namespace GameFlow {

using UnityEngine;

/// Sends a @GameFlow{Command} to all objects contained in the specified @GameFlow{List}.
[AddComponentMenu("GameFlow/Actions/Send Command To List")]
[Help("en", "Sends a @GameFlow{Command} to all objects contained in the specified @GameFlow{List}.")]
[Help("es", "Envía un comando (@GameFlow{Command}) a todos los objetos contenidos en la @GameFlow{List} especificada.")]
public class SendCommandToList: ListAction {

    /// <summary>
    /// Decides which object's program is started first.
    /// </summary>
    public enum Order {
        FromFirstToLast,
        FromLastToFirst
    }

    [SerializeField]
    string _commandId;
    [SerializeField]
    Variable _commandIdVar;

    /// <summary>
    /// Whether a program that is already running is started again, as in SendCommand.Execute.
    /// </summary>
    [SerializeField]
    bool _restart = true;
    [SerializeField]
    Variable _restartVar;

    [SerializeField]
    Order _order;

    protected string commandId {
        get {
            return _commandIdVar.GetValue(_commandId);
        }
    }

    protected bool restart {
        get {
            return _restartVar.GetValue(_restart);
        }
    }

    public override void Execute() {
        Execute(GetList(), commandId, restart, _order);
    }

    public static void Execute(List list, string commandId, bool restart, Order order = Order.FromFirstToLast) {
        // A null list, or a list of any other data type, is ignored.
        if (list != null && list.dataType == DataType.Object) {
            if (order == Order.FromFirstToLast) {
                for (var n = 0; n < list.Count; n++) {
                    var target = list.GetObjectAt(n) as GameObject;
                    // Entries that are null or are not GameObjects are skipped instead of sent.
                    if (target != null) {
                        SendCommand.Execute(target, commandId, restart);
                    }
                }
            } else {
                // Counts down from Count - 1 to 0, visiting the same entries in reverse. An empty
                // list runs neither loop body.
                for (var n = list.Count - 1; n >= 0; n--) {
                    var target = list.GetObjectAt(n) as GameObject;
                    if (target != null) {
                        SendCommand.Execute(target, commandId, restart);
                    }
                }
            }
        }
    }

}

}
