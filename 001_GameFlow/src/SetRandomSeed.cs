/*
 * Seeds Unity's global Random generator with an int read through _seedVar from the serialized
 * _seed, so every later Random call shares that state.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Sets the seed for the random number generator.")]
    [Help("es", "Establece el número semilla para el generador de números aleatorios.")]
    [AddComponentMenu("GameFlow/Actions/Set Random Seed")]
    public class SetRandomSeed : Action, IExecutableInEditor
    {
        [SerializeField] int _seed;
        [SerializeField] Variable _seedVar;

        protected override void OnReset()
        {
            // Reset picks a fresh seed from zero up to, but excluding, int.MaxValue.
            _seed = Random.Range(0, int.MaxValue);
        }

        /// <summary>
        /// Executes this action.
        /// </summary>
        public override void Execute()
        {
            Random.seed = _seedVar.GetValue(_seed);
        }
    }
}
