/*
 * Enables each Behaviour in the list that GetList returns by passing every entry to
 * EnableBehaviour.Execute.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Enable Behaviours In List")]
    [Help("en", "Enables all the Behaviour components found in the specified @GameFlow{List}.")]
    [Help("es", "Activa todos los componentes de tipo Behaviour de la lista (@GameFlow{List}) especificada.")]
    public class EnableBehavioursInList
        : ListAction
    {
        public override void Execute()
        {
            var list = GetList();
            // Only Object lists are walked; entries that are not Behaviours, such as a Collider,
            // cast to null and are skipped.
            if (list != null && list.dataType == DataType.Object)
            {
                for (int i = 0; i < list.Count; i++)
                    EnableBehaviour.Execute(list.GetObjectAt(i) as Behaviour);
            }
        }
    }
}
