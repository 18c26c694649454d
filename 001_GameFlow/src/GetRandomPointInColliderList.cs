/*
 * Picks one entry of the resolved list at random and, when it is a box or sphere Collider, writes
 * a random point inside it to the output through RandomUtils. Each call draws a fresh entry, so
 * over repeated calls every entry has the same chance whatever the size of its volume.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Devuelve un punto aleatorio en cualquier Collider de la @GameFlow{List} especificada.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Random Point In Collider List")]
    [Help("en", "Get a random point in any Collider of the specified @GameFlow{List}.")]
    [Help("es", "Devuelve un punto aleatorio en cualquier Collider de la @GameFlow{List} especificada.")]
    public class GetRandomPointInColliderList : ListAction
    {
        [SerializeField] private Variable _output;

        public override void Setup() { }

        public override void Execute()
        {
            if (_output == null)
                return;

            var _list = GetList();

            Collider _collider = null;
            if (_list != null && _list.Count > 0)
            {
                var _index = Random.Range(0, _list.Count);
                // An entry that is not a Collider becomes null through the as cast, and the call
                // then writes nothing.
                _collider = _list.GetObjectAt(_index) as Collider;
            }

            var _box = _collider as BoxCollider;
            if (_box != null)
            {
                _output.SetValue(RandomUtils.GetRandomPointInCollider(_box));
                return;
            }

            var _sphere = _collider as SphereCollider;
            if (_sphere != null)
            {
                _output.SetValue(RandomUtils.GetRandomPointInCollider(_sphere));
                return;
            }
        }
    }
}
