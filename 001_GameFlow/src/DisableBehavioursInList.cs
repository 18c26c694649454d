/*
 * Casts each entry of an Object list to Behaviour and hands it to DisableBehaviour.Execute.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Disable all the Behaviour components found in the specified @GameFlow{List}.")]
	[Help("es", "Desactiva todos los componentes de tipo Behaviour de la lista (@GameFlow{List}) especificada.")]
	[AddComponentMenu("GameFlow/Actions/Disable Behaviours In List")]
	
	public class DisableBehavioursInList : ListAction
	{
		#region Execution
		
		public override void Execute()
		{
			List list = GetList();
			if(list != null && list.dataType == DataType.Object)
			{
				for(int j=0; j<list.Count; j++)
				{
					// Entries that are not Behaviours, including GameObjects, cast to null and are
					// ignored by DisableBehaviour.Execute.
					DisableBehaviour.Execute
						(list.GetObjectAt(j) as Behaviour);
				}
			}
		}
		
		#endregion
	}
}
