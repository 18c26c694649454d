using UnityEngine;

namespace GameFlow
{
	/// @ingroup flow_control_actions
	/// @brief Get the index of the given item in the specified @GameFlow{List}.
	/// 
	/// @setting{setup}
	/// #lang param-list
	/// The @GameFlow{DataType,data-type} of the input value should be the same as the List's one.@endlang
	/// @alang{es}El @GameFlow{DataType,data-type} del valor de entrada debe ser el mismo que el de la lista.@endlang
	/// @settingsetup
	///
	/// @settingvar
	/// #lang param-list
	/// \param{int,api-stored-output,always-stored} Output
	/// @alang{en}Index of the item selected.@endlang
	/// @alang{es}Índice del elemento seleccionado.@endlang
	///
	/// @settingvar
	[Help("en", "Get the index of the given item in the specified @GameFlow{List}.",
		"es", "Devuelve el índice del elemento dado en la @GameFlow{List} especificada.")]
	[AddComponentMenu("GameFlow/Actions/Get Index Of Item In List")]
	public class GetIndexOfItemInList : ListAction
	{
		
		/// <summary>
		/// Receives the index found, or -1 for list data types this action does not handle.
		/// </summary>
		[SerializeField] Variable _output;
		
		
		public override void Execute()
		{
			// A missing list or output variable aborts silently, so the output is not set to -1 in
			// that case.
			List list = GetList();
			if (list == null)
				return;

			if (_output == null)
				return;
			
			// The search value is taken from the typed field matching the list's own data type, so
			// the input value must use the same data type as the list.
			switch (list.dataType)
			{
				case DataType.String:
				// Tags are compared as strings.
				case DataType.Tag:
					_output.SetValue(list.IndexOf(stringValue));
					break;
					
				case DataType.Integer:
				// Layers are compared as ints.
				case DataType.Layer:
					_output.SetValue(list.IndexOf(intValue));
					break;

				case DataType.Float:
					_output.SetValue(list.IndexOf(floatValue));
					break;
					
				case DataType.Boolean:
				// Toggle values are compared as bools.
				case DataType.Toggle:
					_output.SetValue(list.IndexOf(boolValue));
					break;
					
				case DataType.Vector2:
					_output.SetValue(list.IndexOf(vector2Value));
					break;
					
				case DataType.Vector3:
					_output.SetValue(list.IndexOf(vector3Value));
					break;
					
				case DataType.Rect:
					_output.SetValue(list.IndexOf(rectValue));
					break;
					
				case DataType.Color:
					_output.SetValue(list.IndexOf(colorValue));
					break;
					
				case DataType.Object:
					_output.SetValue(list.IndexOf(objectValue));
					break;
					
				case DataType.Enum:
					// Enum items are compared by their integer value.
					_output.SetValue(list.IndexOf(enumIntValue));
					break;

				default:
					// Unhandled data types report -1, the same value used for "not found".
					_output.SetValue(-1);
					break;
			}
		}
	}
}
