/*
 * Stores the item at index 0 of the list supplied by the ListAction base into the output. It does
 * this by delegating to GetItemFromList.ExecuteWith with that fixed index.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get First Item From List")]
    [Help("en", "Get the first item of the specified @GameFlow{List}.")]
    [Help("es", "Devuelve el primer elemento de la @GameFlow{List} especificada.")]
    public class GetFirstItemFromList : ListAction
    {
        [SerializeField] Variable _output;

        public override void Execute()
        {
            GetItemFromList.ExecuteWith(GetList(), 0, _output);
        }
    }
}
