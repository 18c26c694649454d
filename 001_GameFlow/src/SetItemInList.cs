/*
 * Writes a value into one slot of a GameFlow List when the action executes. The ListAction base
 * supplies the list and the position through GetList and GetIndex. The list's dataType then picks
 * which inherited typed value field is stored. A missing list, an invalid index or a data type
 * outside the switch leaves the list unchanged.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("es", "Modifica el elemento en el índice dado de la @GameFlow{List} especificada.")]
	[Help("en", "Sets the item at the given index in the specified @GameFlow{List}.")]
	[AddComponentMenu("GameFlow/Actions/Set Item In List")]
	public class SetItemInList : ListAction
	{
		public override void Execute()
		{
			List list = GetList();
			if (list == null)
			{
				return;
			}

			int index = GetIndex();
			if (!list.IsIndexValid(index))
			{
				return;
			}

			switch (list.dataType)
			{
				// Paired types share storage: Tag uses stringValue, Layer uses intValue and Toggle
				// uses boolValue.
				case DataType.String:
				case DataType.Tag:
					list.SetValueAt(stringValue, index);
					break;
				case DataType.Integer:
				case DataType.Layer:
					list.SetValueAt(intValue, index);
					break;
				case DataType.Float:
					list.SetValueAt(floatValue, index);
					break;
				case DataType.Boolean:
				case DataType.Toggle:
					list.SetValueAt(boolValue, index);
					break;
				case DataType.Vector2:
					list.SetValueAt(vector2Value, index);
					break;
				case DataType.Vector3:
					list.SetValueAt(vector3Value, index);
					break;
				case DataType.Rect:
					list.SetValueAt(rectValue, index);
					break;
				case DataType.Color:
					list.SetValueAt(colorValue, index);
					break;
				case DataType.Object:
					list.SetValueAt(objectValue, index);
					break;
				case DataType.Enum:
					// The stored integer becomes a value of the list's enum type. For example, 2
					// gives the member of list.type whose underlying value is 2, or an unnamed
					// value of that type if none has it.
					list.SetValueAt((System.Enum) System.Enum.ToObject(list.type, enumIntValue), index);
					break;
			}
		}
	}
}
