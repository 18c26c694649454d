/*
 * Builds a random Color by drawing each of the red, green, blue and alpha channels on its own
 * between the matching channels of a min and a max color, then stores it in the output Variable.
 */
using UnityEngine;

namespace GameFlow
{ 
    /// <summary>
    /// Devuelve un @UnityAPI{Color} aleatorio entre los colores especificados.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Random Color")]
    [Help("en", "Get a random @UnityAPI{Color} between the specified colors.")]
    [Help("es", "Devuelve un @UnityAPI{Color} aleatorio entre los colores especificados.")]
    public class GetRandomColor : Action, IExecutableInEditor
    {
        [SerializeField] private Color _min = Color.black;
        [SerializeField] private Variable _minVar;
        [SerializeField] private Color _max = Color.white;
        [SerializeField] private Variable _maxVar;
        [SerializeField] private Variable _output;
        
        public override void Execute()
        {
            if (_output == null)
                return;

            Color min = _minVar.GetValue(_min);
            Color max = _maxVar.GetValue(_max);

            // Because each channel is drawn separately, the result need not lie between min and
            // max as a blend; the default black and white bounds can give any hue.
            float r = Random.Range(min.r, max.r);
            float g = Random.Range(min.g, max.g);
            float b = Random.Range(min.b, max.b);
            float a = Random.Range(min.a, max.a);

            _output.SetValue(new Color(r, g, b, a));
        }
    }
}
