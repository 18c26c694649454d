/*
 * Returns a random Vector3 meant as a rotation, drawn between a min and a max vector that are each
 * read through their Variable. The value is written to the output, and
 * RandomUtils.GetRandomVector3 does the sampling.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Devuelve un valor @UnityAPI{Vector3} aleatorio representando una rotación.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Random Rotation")]
    [Help("en", "Get a random @UnityAPI{Vector3} representing a rotation.")]
    [Help("es", "Devuelve un valor @UnityAPI{Vector3} aleatorio representando una rotación.")]
    public class GetRandomRotation : Action, IExecutableInEditor
    {
        /// <summary>
        /// The default bounds run from -359.99 to 360 on every axis.
        /// </summary>
        [SerializeField] private Vector3 _min = new Vector3(-359.99f, -359.99f, -359.99f);
        [SerializeField] private Variable _minVar;
        [SerializeField] private Vector3 _max = new Vector3(360, 360, 360);
        [SerializeField] private Variable _maxVar;
        [SerializeField] private Variable _output;

        public Vector3 min { get { return _minVar.GetValue(_min); } }
        public Vector3 max { get { return _maxVar.GetValue(_max); } }

        public override void Execute()
        {
            if (_output == null)
                return;

            _output.SetValue(RandomUtils.GetRandomVector3(min, max));
        }
    }
}
