/*
 * Inserts the action's value into a List at an index taken from the ListAction base. It picks the
 * typed value field that matches the list's data type.
 */
namespace GameFlow
{
    using UnityEngine;

    [AddComponentMenu("GameFlow/Actions/Insert Item In List")]
    [Help("es", "Inserta un elemento en el índice dado de la @GameFlow{List} especificada.")]
    [Help("en", "Inserts an item in the given index of the specified @GameFlow{List}.")]
    public class InsertItemInList : ListAction
    {
        public override void Execute()
        {
            List list = GetList();
            if (list == null) return;

            int index = GetIndex();
            // Indices below List.BASE_INDEX are rejected, and so is any index at or past Count
            // unless the list is empty. With 3 items, index 3 is refused, so this cannot append at
            // the end.
            if (index < List.BASE_INDEX || (index >= list.Count && list.Count > 0)) return;

            // Types that share storage share a case: String and Tag use the string value, Integer
            // and Layer the int value, and Boolean and Toggle the bool value. Data types with no
            // case insert nothing.
            switch (list.dataType)
            {
                case DataType.String:
                case DataType.Tag:
                    list.InsertValueAt(stringValue, index);
                    break;

                case DataType.Integer:
                case DataType.Layer:
                    list.InsertValueAt(intValue, index);
                    break;

                case DataType.Float:
                    list.InsertValueAt(floatValue, index);
                    break;

                case DataType.Boolean:
                case DataType.Toggle:
                    list.InsertValueAt(boolValue, index);
                    break;

                case DataType.Vector2:
                    list.InsertValueAt(vector2Value, index);
                    break;

                case DataType.Vector3:
                    list.InsertValueAt(vector3Value, index);
                    break;

                case DataType.Rect:
                    list.InsertValueAt(rectValue, index);
                    break;

                case DataType.Color:
                    list.InsertValueAt(colorValue, index);
                    break;

                case DataType.Object:
                    list.InsertValueAt(objectValue, index);
                    break;

                case DataType.Enum:
                    // Enum items are rebuilt from the stored integer using the list's enum type.
                    list.InsertValueAt(System.Enum.ToObject(list.type, enumIntValue) as System.Enum, index);
                    break;
            }
        }
    }
}
