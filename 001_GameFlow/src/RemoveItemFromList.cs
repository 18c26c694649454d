/*
 * Removes entries from the list that GetList returns, either the entry at the index from GetIndex
 * or entries equal to a typed value inherited from ListAction. The removal mode picks the path.
 * For value removal, the list's dataType chooses which typed value is passed to the list's Remove,
 * and a flag chooses between one match and every match. A null list, or a data type with no case
 * here, removes nothing.
 */
namespace GameFlow {

using UnityEngine;
using System;

/// Removes an item from the specified @GameFlow{List}.
[AddComponentMenu("GameFlow/Actions/Remove Item From List")]
[Help("en", "Removes an item from the specified @GameFlow{List}.")]
[Help("es", "Elimina un elemento de la @GameFlow{List} especificada.")]
public class RemoveItemFromList: ListAction {

    /// <summary>
    /// Chooses removal by position or by value; the two value modes differ only in the flag passed
    /// to Remove.
    /// </summary>
    public enum RemovalType {
        ItemAt,
        FirstOccurrenceOf,
        AllOccurrencesOf
    }

    [SerializeField]
    RemovalType _removal;

    /// Executes the action.
    public override void Execute() {
        var list = GetList();
        if (list != null) {
            switch (_removal) {
                case RemovalType.ItemAt: {
                    var index = GetIndex();
                    // An index that IsIndexValid rejects is skipped, so nothing is removed for it.
                    if (list.IsIndexValid(index)) {
                        list.RemoveValueAt(index);
                    }
                }
                break;

                case RemovalType.FirstOccurrenceOf:
                case RemovalType.AllOccurrencesOf: {
                    // True only for AllOccurrencesOf, so FirstOccurrenceOf shares this branch and
                    // removes a single match.
                    var all = (_removal == RemovalType.AllOccurrencesOf);
                    switch (list.dataType) {
                        case DataType.String:
                        // Tag values are held as strings and Layer values as integers, so they
                        // share cases with String and Integer.
                        case DataType.Tag: {
                            list.Remove(stringValue, all);
                        }
                        break;

                        case DataType.Integer:
                        case DataType.Layer: {
                            list.Remove(intValue, all);
                        }
                        break;

                        case DataType.Float: {
                            list.Remove(floatValue, all);
                        }
                        break;

                        case DataType.Boolean:
                        case DataType.Toggle: {
                            list.Remove(boolValue, all);
                        }
                        break;

                        case DataType.Vector2: {
                            list.Remove(vector2Value, all);
                        }
                        break;

                        case DataType.Vector3: {
                            list.Remove(vector3Value, all);
                        }
                        break;

                        case DataType.Rect: {
                            list.Remove(rectValue, all);
                        }
                        break;

                        case DataType.Color: {
                            list.Remove(colorValue, all);
                        }
                        break;

                        case DataType.Object: {
                            list.Remove(objectValue, all);
                        }
                        break;

                        case DataType.Enum: {
                            // The stored integer is turned into a value of the list's own enum
                            // type, so the comparison is against an enum of that type and not a
                            // plain int; 2 becomes the member whose underlying value is 2.
                            list.Remove((Enum)Enum.ToObject(list.type, enumIntValue), all);
                        }
                        break;
                    }
                }

                break;
            }
        }
    }
}

}
