using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Gets the item at the given index of a @GameFlow{List} into an output @GameFlow{Variable}.
	/// </summary>
	[AddComponentMenu("GameFlow/Actions/Get Item From List")]
	[Help("en", "Gets the item at the given index of the specified @GameFlow{List}.")]
	[Help("es", "Devuelve el elemento en el índice dado de la @GameFlow{List} especificada.")]
	public class GetItemFromList : ListAction
	{
		[SerializeField] Variable _output;

		public override void Execute()
		{
			ExecuteWith(GetList(), GetIndex(), _output);
		}

		/// <summary>
		/// Stores the item in the output as the list's data type holds it. A null list or output,
		/// or an index outside the list, leaves the output untouched.
		/// </summary>
		public static void ExecuteWith(List list, int index, Variable output)
		{
			if (list == null || output == null || !list.IsIndexValid(index))
				return;

			switch (list.dataType)
			{
				case DataType.String:
				case DataType.Tag:
					output.SetValue(list.GetStringAt(index));
					break;
				case DataType.Integer:
				case DataType.Layer:
					output.SetValue(list.GetIntAt(index));
					break;
				case DataType.Float:
					output.SetValue(list.GetFloatAt(index));
					break;
				case DataType.Boolean:
				case DataType.Toggle:
					output.SetValue(list.GetBoolAt(index));
					break;
				case DataType.Vector2:
					output.SetValue(list.GetVector2At(index));
					break;
				case DataType.Vector3:
					output.SetValue(list.GetVector3At(index));
					break;
				case DataType.Rect:
					output.SetValue(list.GetRectAt(index));
					break;
				case DataType.Color:
					output.SetValue(list.GetColorAt(index));
					break;
				case DataType.Enum:
					output.SetValue(list.GetEnumAt(index));
					break;
				default:
					output.SetValue(list.GetObjectAt(index));
					break;
			}
		}
	}
}
