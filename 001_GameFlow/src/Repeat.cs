/*
 * Repeats the contained actions a set number of times. It reuses the While loop, but its condition
 * is a counter that FirstStep loads and Evaluate counts down.
 */
namespace GameFlow {
using UnityEngine;

/// Executes the contained actions for the specified number of times.
[AddComponentMenu("GameFlow/Flow Control/Repeat")]
[Help("en", "Executes the contained actions for the specified number of times.")]
[Help("es", "Ejecuta las acciones contenidas el número de veces especificado.")]
public class Repeat: While {

    [SerializeField]
    int _times = 2;
    [SerializeField]
    Variable _timesVar;

    int _remaining;

    public int times {
        get {
            return _timesVar.GetValue(_times);
        }
    }

    public override void FirstStep() {
        _remaining = times;
        base.FirstStep();
    }

    public override bool Evaluate(bool defaultResult) {
        // The count drops before the test, so starting from 2 the calls return true, true, then
        // false. A count of zero or less returns false on the first call.
        _remaining--;
        return (_remaining >= 0);
    }
}

}
