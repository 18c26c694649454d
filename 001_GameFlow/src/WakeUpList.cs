/*
 * Wakes each Rigidbody in an Object-typed List through WakeUp.Execute. Items that are not
 * Rigidbodies become null and are skipped, and lists of other types are ignored.
 */
using System;
using UnityEngine;


namespace GameFlow
{
	[AddComponentMenu("GameFlow/Actions/WakeUp List")]
	[Help("en", "Wakes up all objects in the specified @GameFlow{List}.", null)]
	[Help("es", "Despierta los objetos de la @GameFlow{List} especificada.", null)]
	public class WakeUpList : ListAction
	{
		public override void Execute() 
		{
			List list = GetList();
			
			if (list != null && list.dataType == DataType.Object) {
				for (int i = 0; i < list.Count; i++) {
					WakeUp.Execute(list.GetObjectAt(i) as Rigidbody);
				}
			}
		}
	}
}
