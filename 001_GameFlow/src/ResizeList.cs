namespace GameFlow {

using UnityEngine;

/// Sets the size (number of items) in the specified @GameFlow{List}.
[AddComponentMenu("GameFlow/Actions/Resize List")]
[Help("en", "Sets the size (number of items) in the specified @GameFlow{List}.")]
[Help("es", "Establece el tamaño (número de elementos) de la lista (@GameFlow{List}) especificada.")]
public class ResizeList: ListAction {

    [SerializeField]
    int _size;
    [SerializeField]
    Variable _sizeVar;

    protected int size {
        get {
            return _sizeVar.GetValue(_size);
        }
    }

    /// Executes the action.
    public override void Execute() {
        Execute(GetList(), size);
    }

    /// Executes the action in a static manner.
    /// @param list The list to resize.
    /// @param size The target size.
    public static void Execute(List list, int size) {
        if (list == null) {
            return;
        }

        // Example: Count 5 and size 2 gives -3, so three items are removed from the end. Count 2
        // and size 5 adds three default items.
        var difference = size - list.Count;
        if (difference > 0) {
            // append items with default values
            for (var n = 0; n < difference; n++) {
                list.AddItem();
            }
        } else if (difference < 0) {
            // remove the newest elements
            difference = -difference;
            for (var n = 0; n < difference && list.Count > 0; n++) {
                list.RemoveValueAt(list.Count - 1);
                // A negative target size stops at an empty list and never indexes below zero.
                if (list.Count == 0) {
                    return;
                }
            }
        }
    }

}

}
