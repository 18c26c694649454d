/*
 * Appends one value to the list returned by GetList. The list's dataType decides which typed value
 * property supplies the item. Tag shares the string value, Layer shares the int value and Toggle
 * shares the bool value.
 */
using UnityEngine;
using System;

namespace GameFlow
{
	[Help("en", "Adds an item to the specified @GameFlow{List}.")]
	[Help("es", "Añade un elemento a la lista (@GameFlow{List}) especificada.")]
	[AddComponentMenu("GameFlow/Actions/Add Item To List")]
	
	public class AddItemToList : ListAction
	{
		#region Execution

		public override void Execute()
		{
			List list = GetList();
			if(list == null)
				return;
			// A dataType with no case here adds nothing.
			switch(list.dataType)
			{
			case DataType.String:
			case DataType.Tag:
				list.AddValue(stringValue);
				break;
			case DataType.Integer:
			case DataType.Layer:
				list.AddValue(intValue);
				break;
			case DataType.Float:
				list.AddValue(floatValue);
				break;
			case DataType.Boolean:
			case DataType.Toggle:
				list.AddValue(boolValue);
				break;
			case DataType.Vector2:
				list.AddValue(vector2Value);
				break;
			case DataType.Vector3:
				list.AddValue(vector3Value);
				break;
			case DataType.Rect:
				list.AddValue(rectValue);
				break;
			case DataType.Color:
				list.AddValue(colorValue);
				break;
			case DataType.Object:
				list.AddValue(objectValue);
				break;
			case DataType.Enum:
				// Enum.ToObject turns enumIntValue into a member of list.type; for example, 2
				// becomes the member whose underlying value is 2.
				list.AddValue((Enum)Enum.ToObject(list.type, enumIntValue));
				break;
			}
		}

		#endregion
	}
}
