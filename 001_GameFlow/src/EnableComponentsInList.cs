/*
 * Enables every Component in the list that GetList returns, through EnableComponent.Execute.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Enable Components In List")]
    [Help("en", "Enable all the components of the specified @GameFlow{List}.")]
    [Help("es", "Activa todos los componentes de la lista (@GameFlow{List}) especificada.")]
    public class EnableComponentsInList
        : ListAction
    {
        public override void Execute()
        {
            var list = GetList();
            // Lists of other data types are skipped whole; entries that are not Components cast to
            // null, and EnableComponent.Execute ignores them.
            if (list != null && list.dataType == DataType.Object)
            {
                for (int i = 0; i < list.Count; i++)
                    EnableComponent.Execute(list.GetObjectAt(i) as Component);
            }
        }
    }
}
