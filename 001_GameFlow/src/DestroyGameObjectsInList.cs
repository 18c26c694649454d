/*
 * Runs each GameObject entry of an Object list through Destroy.Execute, so pooled objects are
 * released and the rest are destroyed.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Destroys the objects contained in the specified @GameFlow{List}.")]
	[Help("es", "Destruye los objetos contenidos en la @GameFlow{List} especificada.")]
	[AddComponentMenu("GameFlow/Actions/Destroy GameObjects In List")]
	
	public class DestroyGameObjectsInList : ListAction, IExecutableInEditor
	{
		#region Execution

		public override void Execute()
		{
			Execute(GetList());
		}

		public static void Execute(List list)
		{
			if(list == null)
				return;
			// Lists of any other data type are ignored entirely.
			if(list.dataType != DataType.Object)
				return;
			for(int j=0; j<list.Count; j++)
			{
				var go = list.GetObjectAt(j) as GameObject;
				// Null entries and entries that are not GameObjects are skipped.
				if(go != null)
					GameFlow.Destroy.Execute(go);
			}
		}

		#endregion
	}
}
