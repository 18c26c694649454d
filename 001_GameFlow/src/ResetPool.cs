/*
 * Resolves the pool from the variable, falling back to the serialized field, and releases all its
 * objects. When the result is missing or is not a Pool, the cast gives null and nothing happens.
 */
namespace GameFlow {

using UnityEngine;

/// Releases all the objects in the specified @GameFlow{Pool}.
[AddComponentMenu("GameFlow/Actions/Reset Pool")]
[Help("en", "Releases all the objects in the specified @GameFlow{Pool}.")]
[Help("es", "Libera todos los objetos alojados en el @GameFlow{Pool} especificado.")]
public class ResetPool: Action {

    [SerializeField]
    Pool _pool;
    [SerializeField]
    Variable _poolVar;

    /// Executes the action.
    public override void Execute() {
        var pool = _poolVar.GetValue(_pool) as Pool;
        if (pool != null) {
            pool.ReleaseAll();
        }
    }
}

}
