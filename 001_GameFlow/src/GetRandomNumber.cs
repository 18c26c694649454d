/*
 * Writes a random number between a min and a max to the output Variable, either as a float or as
 * an integer, depending on the chosen OutputType.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Devuelve un número aleatorio en el rango numérico especificado.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Random Number")]
    [Help("en", "Get a random number in the specified numeric range.")]
    [Help("es", "Devuelve un número aleatorio en el rango numérico especificado.")]
    public class GetRandomNumber : Action, IExecutableInEditor
    {
        public enum OutputType { Float, Integer }

        [SerializeField] private OutputType _outputType;
        [SerializeField] private float _min;
        [SerializeField] private Variable _minVar;
        [SerializeField] private float _max = 1;
        [SerializeField] private Variable _maxVar;
        [SerializeField] private Variable _output;
        
        public override void Execute()
        {
            if (_output != null)
            {
                float min = _minVar.GetValue(_min);
                float max = _maxVar.GetValue(_max);

                switch (_outputType)
                {
                    case OutputType.Float : _output.SetValue(Random.Range(min, max)); break;
                    // The integer Random.Range excludes its maximum, so adding one makes max
                    // reachable. Both bounds are truncated first: min 1.7 and max 3.9 become
                    // Range(1, 4), which yields 1, 2 or 3.
                    case OutputType.Integer : _output.SetValue(Random.Range((int)(min), (int)(max) + 1)); break;
                }
            }
        }
    }
}
