/*
 * Converts one channel of a colour to an integer scaled to 255 and stores it in the output. The
 * colour and the channel each come from their bound variable, or from the serialized default when
 * none is bound.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Gets a specified component of the given color.")]
    [Help("es", "Devuelve la componente especificada del color indicado.")]
    [AddComponentMenu("GameFlow/Actions/Get Color Component")]
    public class GetColorComponent : Action, IExecutableInEditor
    {
        [SerializeField] Color _color;
        [SerializeField] Variable _colorVar;
        [SerializeField] ColorComponent _component;
        [SerializeField] Variable _componentVar;
        [SerializeField] Variable _output;

        protected Color color
        {
            get { return _colorVar.GetValue(_color); }
        }

        protected ColorComponent component
        {
            // The variable's value is cast to the ColorComponent enum before it is used.
            get { return (ColorComponent)_componentVar.GetValue(_component); }
        }

        public override void Execute()
        {
            if (_output == null) return;
            _output.SetValue(Execute(color, component));
        }

        /// <summary>
        /// Scales the 0 to 1 channel by 255 and rounds to the nearest integer. For example, 0.5
        /// becomes 127.5, which Mathf.RoundToInt rounds to the even 128. HDR values above 1 exceed
        /// 255, so 2.0 gives 510.
        /// </summary>
        public static int Execute(Color color, ColorComponent component)
        {
            switch (component)
            {
                case ColorComponent.R:
                    return Mathf.RoundToInt(color.r * 255);
                case ColorComponent.G:
                    return Mathf.RoundToInt(color.g * 255);
                case ColorComponent.B:
                    return Mathf.RoundToInt(color.b * 255);
                case ColorComponent.A:
                    return Mathf.RoundToInt(color.a * 255);
                // Any ColorComponent value other than R, G, B or A yields 0.
                default:
                    return 0;
            }
        }
    }
}
