/*
 * Picks a random index into the list resolved by the ListAction base and passes the list, index
 * and output Variable to GetItemFromList.ExecuteWith; a missing or empty list leaves the output
 * untouched.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Devuelve un elemento aleatorio de la @GameFlow{List} especificada.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Random Item From List")]
    [Help("en", "Get a random item from the specified @GameFlow{List}.")]
    [Help("es", "Devuelve un elemento aleatorio de la @GameFlow{List} especificada.")]
    public class GetRandomItemFromList : ListAction
    {
        [SerializeField] private Variable _output;

        public override void Execute()
        {
            var list = GetList();
            if (list != null && list.Count > 0)
            {
                // The integer overload of Range excludes its upper bound, so the index stays below
                // Count.
                var index = Random.Range(0, list.Count);
                GetItemFromList.ExecuteWith(list, index, _output);
            }
        }
    }
}
