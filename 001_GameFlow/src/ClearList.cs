/*
 * Empties a list, or removes only its null entries when _onlyNulls is set.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Removes all items in the specified @GameFlow{List}.")]
	[Help("es", "Elimina todos los elementos de la lista (@GameFlow{List}) especificada.")]
	[AddComponentMenu("GameFlow/Actions/Clear List")]
	
	public class ClearList : ListAction
	{
		#region Serialized fields

		[SerializeField] private bool 	_onlyNulls;

		#endregion
		#region Execution

		public override void Execute()
		{
			Execute(GetList(), _onlyNulls);
		}

		public static void Execute(List list, bool onlyNulls)
		{
			if(list == null)
				return;
			// _onlyNulls is honoured only for Object lists. For any other dataType, or when the
			// flag is false, the whole list is cleared.
			if(onlyNulls && list.dataType == DataType.Object)
				list.ClearNulls();
			else list.Clear();
		}

		#endregion
	}
}
