using UnityEngine;

namespace GameFlow
{
    [Help("es", "Modifica una propiedad del componente @GameFlow{Path} especificado.")]
    [Help("en", "Sets a property of the specified @GameFlow{Path} component.")]
    [AddComponentMenu("GameFlow/Actions/Set Path Property")]
    public class SetPathProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Represents the possibles path properties.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Type of the path.
            /// </summary>
            PathType,

            /// <summary>
            /// Number of subdivisions between segments.
            /// </summary>
            Subdivisions,

            /// <summary>
            /// Indicates whether the path is closed.
            /// </summary>
            Closed,

            /// <summary>
            /// Color of the gizmo.
            /// </summary>
            Color,
        }

        [SerializeField] Path _target;
        [SerializeField] Variable _targetVar;
        [SerializeField] Property _property;
        [SerializeField] PathType _pathTypeValue;
        [SerializeField] int _intValue;
        [SerializeField] bool _boolValue;
        [SerializeField] Color _colorValue;
        [SerializeField] Variable _valueVar;

        protected override void OnReset()
        {
            
        }

        /// <summary>
        /// Executes this action.
        /// </summary>
        public override void Execute()
        {
            // A bound Variable takes priority over the directly assigned Path.
            Path target = _target;

            if (_targetVar != null)
            {
                target = _targetVar.GetValueAsComponent(_target, typeof(Path)) as Path;
            }

            // Neither source yielded a Path, so there is nothing to modify.
            if (target == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.PathType:

                    // The enum is stored and read through the Variable, so it is cast back to
                    // PathType here.
                    target.pathType = (PathType)_valueVar.GetValue(_pathTypeValue);

                    break;

                case Property.Subdivisions:

                    // Subdivisions is assigned as given; no range check is applied in this block.
                    target.subdivisions = _valueVar.GetValue(_intValue);

                    break;

                case Property.Closed:

                    target.closed = _valueVar.GetValue(_boolValue);

                    break;

                case Property.Color:

                    target.color = _valueVar.GetValue(_colorValue);

                    break;
            }
        }
    }
}
