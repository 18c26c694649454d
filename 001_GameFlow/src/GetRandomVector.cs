/*
 * Writes a random vector between min and max to the output, as a Vector3 or as a Vector2 depending
 * on OutputType. The bounds are always stored as Vector3 and read through their Variables, and
 * RandomUtils does the sampling for both shapes.
 */
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Devuelve un valor @UnityAPI{Vector2} o @UnityAPI{Vector3} aleatorio.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Random Vector")]
    [Help("en", "Get a random @UnityAPI{Vector2} or @UnityAPI{Vector3} value.")]
    [Help("es", "Devuelve un valor @UnityAPI{Vector2} o @UnityAPI{Vector3} aleatorio.")]
    public class GetRandomVector : Action, IExecutableInEditor
    {
        /// <summary>
        /// Vector3 is the first member, so it is the value a fresh component starts with.
        /// </summary>
        public enum OutputType { Vector3, Vector2 }
        
        [SerializeField] private OutputType _outputType;
        [SerializeField] private Vector3 _min = Vector3.zero;
        [SerializeField] private Variable _minVar;
        /// <summary>
        /// With the default bounds each component ranges from 0 to 1.
        /// </summary>
        [SerializeField] private Vector3 _max = new Vector3(1,1,1);
        [SerializeField] private Variable _maxVar;
        [SerializeField] private Variable _output;

        public Vector3 min { get { return _minVar.GetValue(_min); } }
        public Vector3 max { get { return _maxVar.GetValue(_max); } }

        public override void Execute()
        {
            if (_output == null)
                return;
            
            switch (_outputType)
            {
                case OutputType.Vector3 : _output.SetValue(RandomUtils.GetRandomVector3(min, max)); break;
                case OutputType.Vector2 : _output.SetValue(RandomUtils.GetRandomVector2(min, max)); break;
            }
        }
    }
}
