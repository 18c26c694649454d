/*
 * Activates every GameObject held in the list returned by GetList. Setup makes the same OnActivate
 * registration call that ActivateGameObject makes.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Activates the objects contained in the specified @GameFlow{List}.")]
	[Help("es", "Activa los objetos contenidos en la @GameFlow{List} especificada.")]
	[AddComponentMenu("GameFlow/Actions/Activate GameObjects In List")]
	
	public class ActivateGameObjectsInList : ListAction, IExecutableInEditor
	{
		#region Lifecycle

		public override void Setup()
		{
			OnActivate.RegisterAllInactiveAsListeners();
		}

		#endregion
		#region Execution

		public override void Execute()
		{
			List list = GetList();
			// Only lists of DataType.Object are scanned; a missing list or any other data type
			// does nothing.
			if(list != null && list.dataType == DataType.Object)
			{
				for(int j=0; j<list.Count; j++)
				{
					GameObject go = list.GetObjectAt(j) as GameObject;
					// Null entries and entries that are not GameObjects are skipped.
					if(go != null)
						go.SetActive(true);
				}
			}
		}

		#endregion
	}
}
