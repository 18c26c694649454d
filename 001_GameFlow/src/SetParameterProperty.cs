using UnityEngine;

namespace GameFlow
{
    [Help("es", "Modifica una propiedad del parámetro (@GameFlow{Parameter}) especificado.")]
    [Help("en", "Sets a property of the specified @GameFlow{Parameter}.")]
    [AddComponentMenu("GameFlow/Actions/Set Parameter Property")]
    public class SetParameterProperty : ParameterAction
    {
        /// <summary>
        /// Represents the possibles parameter properties.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Indicates if the parameter is visible at all.
            /// </summary>
            Hidden,

            /// <summary>
            /// Label or name of the parameter.
            /// </summary>
            Label,

            /// <summary>
            /// Indicates if the parameter is visible in the GUI screen.
            /// </summary>
            Visible,
        }

        /// <summary>
        /// Selects which of the enum's properties the block targets.
        /// </summary>
        [SerializeField] Property _property;

        /// <summary>
        /// Hidden and Visible take the boolean value, one the opposite of the other; Label takes the
        /// string value.
        /// </summary>
        public override void Execute()
        {
            if (parameter == null)
                return;

            switch (_property)
            {
                case Property.Hidden:
                    parameter.hidden = boolValue;
                    break;
                case Property.Label:
                    parameter.label = stringValue;
                    break;
                case Property.Visible:
                    parameter.hidden = !boolValue;
                    break;
            }
        }
    }
}
