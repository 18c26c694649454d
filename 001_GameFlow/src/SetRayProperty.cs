/*
 * Changes one property of a GameFlow Ray, chosen by _property, using a value read through
 * _valueVar from the matching serialized field. The Ray is read through _rayVar, and the action
 * does nothing when that yields no Ray. Direction and origin need a second choice, _directionType
 * or _originType, which picks both the Ray setter to call and the field that supplies its value: a
 * Transform, a Vector3 point or direction, or _vector2Value for screen and viewport points.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("es", "Modifica el valor de una propiedad del rayo (@GameFlow{Ray}) especificada.")]
    [Help("en", "Modifies the values of a property of the specified @GameFlow{Ray}.")]
    [AddComponentMenu("GameFlow/Actions/Set Ray Property")]
    public class SetRayProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Represents the possibles ray properties.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Color of the gizmo.
            /// </summary>
            Color,
            
            /// <summary>
            /// Direction of the ray.
            /// </summary>
            Direction,

            /// <summary>
            /// Indicates if the ray is enabled or not.
            /// </summary>
            Enabled,

            /// <summary>
            /// Length of the ray.
            /// </summary>
            Length,

            /// <summary>
            /// Origin of the ray.
            /// </summary>
            Origin,
        }

        [SerializeField] Ray _ray;
        [SerializeField] Variable _rayVar;
        /// <summary>
        /// Defaults to Direction, so a newly added action edits the ray's direction.
        /// </summary>
        [SerializeField] Property _property = Property.Direction;
        /// <summary>
        /// Red is only the starting value used when Color is the selected property.
        /// </summary>
        [SerializeField] Color _colorValue = Color.red;
        /// <summary>
        /// Read by the Transform case of both direction and origin, resolved through _valueVar as a
        /// Transform component.
        /// </summary>
        [SerializeField] Transform _transformValue;
        /// <summary>
        /// Starting value for the Length property.
        /// </summary>
        [SerializeField] float _floatValue = 1f;
        /// <summary>
        /// Read only by the ScreenPoint and ViewportPoint setters, for both direction and origin.
        /// </summary>
        [SerializeField] Vector3 _vector2Value;
        /// <summary>
        /// Shared by the WorldPoint, LocalPoint, WorldDirection and LocalDirection direction cases
        /// and the WorldPoint origin case; the selected type decides how the ray reads it.
        /// </summary>
        [SerializeField] Vector3 _vector3Value;
        [SerializeField] bool _boolValue;
        /// <summary>
        /// A single Variable serves whichever value field the selected property and type use, and
        /// that field is what GetValue receives.
        /// </summary>
        [SerializeField] Variable _valueVar;
        [SerializeField] Ray.DirectionType _directionType = Ray.DirectionType.LocalPoint;
        [SerializeField] Ray.OriginType _originType;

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
            // The as cast turns anything that is not a Ray into null, which leads to the early
            // return below.
            Ray ray = _rayVar.GetValue(_ray) as Ray;

            if (ray == null)
            {
                return;
            }

            switch (_property)
            {
                case Property.Color:

                    ray.color = _valueVar.GetValue(_colorValue);

                    Debug.Log(ray.color);

                    break;
                 
                // Enabled maps to the ray's enabledInEditor property, read from _boolValue.
                case Property.Enabled:

                    ray.enabledInEditor = _valueVar.GetValue(_boolValue);

                    break;

                case Property.Direction:

                    // Each case passes a different value field to its own setter, so changing
                    // _directionType also changes which serialized field matters.
                    switch (_directionType)
                    {
                        case Ray.DirectionType.Transform:

                            Transform transform = _valueVar.GetValueAsComponent(_transformValue, typeof(Transform)) as Transform;

                            ray.SetDirectionToTransform(transform);

                            break;

                        case Ray.DirectionType.WorldPoint:

                            ray.SetDirectionToWorldPoint(_valueVar.GetValue(_vector3Value));

                            break;

                        case Ray.DirectionType.LocalPoint:

                            ray.SetDirectionToLocalPoint(_valueVar.GetValue(_vector3Value));

                            break;

                        case Ray.DirectionType.WorldDirection:

                            ray.SetDirectionToWorldDirection(_valueVar.GetValue(_vector3Value));

                            break;

                        case Ray.DirectionType.LocalDirection:

                            ray.SetDirectionToLocalDirection(_valueVar.GetValue(_vector3Value));

                            break;

                        case Ray.DirectionType.ScreenPoint:

                            ray.SetDirectionToScreenPoint(_valueVar.GetValue(_vector2Value));

                            break;

                        case Ray.DirectionType.ViewportPoint:
                            
                            ray.SetDirectionToViewportPoint(_valueVar.GetValue(_vector2Value));

                            break;
                    }
                    
                    break;

                case Property.Length:

                    ray.length = _valueVar.GetValue(_floatValue);

                    break;

                case Property.Origin:

                    // Only four origin kinds exist, so no direction-only mode such as
                    // LocalDirection applies here.
                    switch (_originType)
                    {
                        case Ray.OriginType.Transform:

                            Transform transform = _valueVar.GetValueAsComponent(_transformValue, typeof(Transform)) as Transform;

                            ray.SetOriginToTransform(transform);

                            break;

                        case Ray.OriginType.ScreenPoint:

                            ray.SetOriginToScreenPoint(_valueVar.GetValue(_vector2Value));

                            break;

                        case Ray.OriginType.ViewportPoint:

                            ray.SetOriginToViewportPoint(_valueVar.GetValue(_vector2Value));

                            break;

                        case Ray.OriginType.WorldPoint:

                            ray.SetOriginToWorldPoint(_valueVar.GetValue(_vector3Value));

                            break;
                    }

                    break;
            }
        }
    }
}
