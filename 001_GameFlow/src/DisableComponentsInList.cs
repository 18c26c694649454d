/*
 * Disables each Component held by the list that GetList returns, delegating every entry to
 * DisableComponent.Execute.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Disable Components In List")]
    [Help("en", "Disable all the components of the specified @GameFlow{List}.")]
    [Help("es", "Desactiva todos los componentes de la lista (@GameFlow{List}) especificada.")]
    public class DisableComponentsInList
        : ListAction
    {
        public override void Execute()
        {
            var list = GetList();
            // Lists of any other data type are skipped whole; entries that are not Components
            // become null under the cast and DisableComponent.Execute ignores them.
            if (list != null && list.dataType == DataType.Object)
            {
                for (int i = 0; i < list.Count; i++)
                    DisableComponent.Execute(list.GetObjectAt(i) as Component);
            }
        }
    }
}
