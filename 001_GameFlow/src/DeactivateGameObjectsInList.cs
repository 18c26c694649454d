/*
 * Deactivates every GameObject entry in the list returned by GetList.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Deactivates the objects contained in the specified @GameFlow{List}.")]
	[Help("es", "Desactiva los objetos contenidos en la @GameFlow{List} especificada.")]
	[AddComponentMenu("GameFlow/Actions/Deactivate GameObjects In List")]
	
	public class DeactivateGameObjectsInList : ListAction
	{
		#region Execution

		public override void Execute()
		{
			List list = GetList();
			// Only Object lists are scanned; other data types, or a missing list, are ignored.
			if(list != null && list.dataType == DataType.Object)
			{
				for(int j=0; j<list.Count; j++)
				{
					var go = list.GetObjectAt(j) as GameObject;
					// Null entries and entries that are not GameObjects are skipped.
					if(go != null)
						go.SetActive(false);
				}
			}
		}

		#endregion
	}
}
