using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    [Help("es", "Modifica el valor de una propiedad del componente Raw Image especificado.")]
    [Help("en", "Modifies the value of a property of the specified Raw Image component.")]
    [AddComponentMenu("GameFlow/Actions/Set Raw Image Property")]
    public class SetRawImageProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Represents the possibles raw image properties.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Image's fill color.
            /// </summary>
            Color,

            /// <summary>
            /// Indicates if the image can be hidden by masking.
            /// </summary>
            Maskable,

            /// <summary>
            /// The material used for rendering the image.
            /// </summary>
            Material,

            /// <summary>
            /// The texture used for rendering the image.
            /// </summary>
            Texture,

            /// <summary>
            /// The region of the texture used for rendering the image.
            /// </summary>
            UvRect,
        }

        [SerializeField] RawImage _target;
        [SerializeField] Variable _targetVar;
        [SerializeField] Property _property;
        [SerializeField] Color _colorValue;
        [SerializeField] bool _maskableValue;
        [SerializeField] Material _materialValue;
        [SerializeField] Texture _textureValue;
        [SerializeField] Rect _uvRectValue;
        [SerializeField] Variable _valueVar;

        /// <summary>
        /// The @UnityAPI{RawImage} to act upon.
        /// </summary>
        public RawImage target
        {
            // Falls back to the assigned _target; a non-RawImage result becomes null through the
            // cast.
            get { return _targetVar.GetValueAsComponent(_target, typeof(RawImage)) as RawImage; }
        }

        protected override void OnReset()
        {
            // On reset the block targets the RawImage on its own GameObject, if there is one.
            _target = gameObject.GetComponent<RawImage>();
        }

        /// <summary>
        /// Sets up this action.
        /// </summary>
        public override void Setup()
        {
            
        }

        /// <summary>
        /// Executes this action.
        /// </summary>
        public override void Execute()
        {
            RawImage target = this.target;

            if (target == null)
            {
                return;
            }

            // Each property reads its own serialized field through the single shared _valueVar.
            switch (_property)
            {
                case Property.Color:
                    
                    target.color = _valueVar.GetValue(_colorValue);

                    break;

                case Property.Maskable:

                    target.maskable = _valueVar.GetValue(_maskableValue);

                    break;

                case Property.Material:

                    // The Variable returns a general object, so the cast yields null when it is
                    // not a Material.
                    target.material = _valueVar.GetValue(_materialValue) as Material;

                    break;

                case Property.Texture:
                    
                    // The result is cast the same way, so a non-Texture value clears the texture.
                    target.texture = _valueVar.GetValue(_textureValue) as Texture;

                    break;

                case Property.UvRect:

                    target.uvRect = _valueVar.GetValue(_uvRectValue);

                    break;
            }
        }
    }
}
