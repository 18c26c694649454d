/*
 * Writes one chosen property of a RectTransform when the action runs, and it can also run in the
 * editor. The target comes from the target property, which passes the serialized _target through
 * _targetVar. The _property enum picks which member Execute writes. The new value is read through
 * _valueVar, which is given the serialized field that matches that property. OnReset fills all of
 * those fields from the RectTransform on the same GameObject, so the inspector starts from the
 * object's current state.
 */
using GameFlow;
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
    /// <summary>
    /// Modifies the value of a property of the specified Rect Transform component.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Set Rect Transform Property")]
    [Help("en", "Modifies the value of a property of the specified Rect Transform component.")]
    [Help("es", "Modifica el valor de una propiedad del componente Rect Transform especificado.")]
    public class SetRectTransformProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Each name pairs with exactly one _xxxValue field below and one case in Execute; a value
        /// outside these names hits no case and writes nothing.
        /// </summary>
        public enum Property
        {
            AnchoredPosition,
            AnchoredPosition3D,
            AnchorMax,
            AnchorMin,
            Forward,
            HasChanged,
            LocalPosition,
            LocalRotation,
            LocalScale,
            OffsetMax,
            OffsetMin,
            Parent,
            Pivot,
            Position,
            Right,
            Rotation,
            SizeDelta,
            Up
        }

        /// <summary>
        /// Filled by OnReset from the same GameObject, and read only through the target property.
        /// </summary>
        [SerializeField] private RectTransform _target = null;
        [SerializeField] private Variable _targetVar;
        /// <summary>
        /// Selects the single switch case Execute runs; the other value fields are left untouched.
        /// </summary>
        [SerializeField] private Property _property;

        /// <summary>
        /// One field per property, each of the property's own type, so switching _property in the
        /// inspector does not overwrite the values kept for other properties.
        /// </summary>
        [SerializeField] private Vector2 _anchoredPositionValue = default(Vector2);
        [SerializeField] private Vector3 _anchoredPosition3DValue = default(Vector3);
        [SerializeField] private Vector2 _anchorMaxValue = default(Vector2);
        [SerializeField] private Vector2 _anchorMinValue = default(Vector2);
        /// <summary>
        /// Forward, right and up are world-space axis directions; writing any one of them rotates
        /// the transform so that axis points along the stored vector.
        /// </summary>
        [SerializeField] private Vector3 _forwardValue = default(Vector3);
        [SerializeField] private bool _hasChangedValue = default(bool);
        [SerializeField] private Vector3 _localPositionValue = default(Vector3);
        /// <summary>
        /// Rotations are kept as Euler angles in degrees and assigned through localEulerAngles and
        /// eulerAngles, never as quaternions.
        /// </summary>
        [SerializeField] private Vector3 _localRotationValue = default(Vector3);
        [SerializeField] private Vector3 _localScaleValue = default(Vector3);
        [SerializeField] private Vector2 _offsetMaxValue = default(Vector2);
        [SerializeField] private Vector2 _offsetMinValue = default(Vector2);
        /// <summary>
        /// Unlike the other value fields this is an object reference, so it is read through the
        /// Object overload of _valueVar in Execute.
        /// </summary>
        [SerializeField] private Transform _parentValue = null;
        [SerializeField] private Vector2 _pivotValue = default(Vector2);
        [SerializeField] private Vector3 _positionValue = default(Vector3);
        [SerializeField] private Vector3 _rightValue = default(Vector3);
        [SerializeField] private Vector3 _rotationValue = default(Vector3);
        [SerializeField] private Vector2 _sizeDeltaValue = default(Vector2);
        [SerializeField] private Vector3 _upValue = default(Vector3);

        /// <summary>
        /// A single variable serves every property; the value it supplies must suit whichever
        /// property is selected.
        /// </summary>
        [SerializeField] private Variable _valueVar;

        /// <summary>
        /// Resolved again on each read; Execute reads it once into a local.
        /// </summary>
        public RectTransform target { get { return _targetVar.GetValueAsComponent(_target, typeof(RectTransform)) as RectTransform; } }

        /// <summary>
        /// Runs when the component is reset. When the GameObject has no RectTransform, _target
        /// becomes null and all value fields keep their previous contents.
        /// </summary>
        protected override void OnReset()
        {
            _target = gameObject.GetComponent<RectTransform>();
            if (_target == null)
            {
                return;
            }
            _anchoredPositionValue = _target.anchoredPosition;
            _anchoredPosition3DValue = _target.anchoredPosition3D;
            _anchorMaxValue = _target.anchorMax;
            _anchorMinValue = _target.anchorMin;
            _forwardValue = _target.forward;
            _hasChangedValue = _target.hasChanged;
            _localPositionValue = _target.localPosition;
            // Local rotation is captured as localEulerAngles to match the Vector3 storage of
            // _localRotationValue.
            _localRotationValue = _target.localEulerAngles;
            _localScaleValue = _target.localScale;
            _offsetMaxValue = _target.offsetMax;
            _offsetMinValue = _target.offsetMin;
            _parentValue = _target.parent;
            _pivotValue = _target.pivot;
            _positionValue = _target.position;
            _rightValue = _target.right;
            _rotationValue = _target.eulerAngles;
            _sizeDeltaValue = _target.sizeDelta;
            _upValue = _target.up;
        }

        public override void Setup() { }

        /// <summary>
        /// Returns silently when no RectTransform resolves; otherwise performs exactly one
        /// assignment, chosen by _property.
        /// </summary>
        public override void Execute()
        {
            var t = target;
            if (t == null)
            {
                return;
            }
            switch (_property)
            {
                case Property.AnchoredPosition:
                    t.anchoredPosition = _valueVar.GetValue(_anchoredPositionValue);
                    break;
                case Property.AnchoredPosition3D:
                    t.anchoredPosition3D = _valueVar.GetValue(_anchoredPosition3DValue);
                    break;
                case Property.AnchorMax:
                    t.anchorMax = _valueVar.GetValue(_anchorMaxValue);
                    break;
                case Property.AnchorMin:
                    t.anchorMin = _valueVar.GetValue(_anchorMinValue);
                    break;
                case Property.Forward:
                    t.forward = _valueVar.GetValue(_forwardValue);
                    break;
                case Property.HasChanged:
                    t.hasChanged = _valueVar.GetValue(_hasChangedValue);
                    break;
                case Property.LocalPosition:
                    t.localPosition = _valueVar.GetValue(_localPositionValue);
                    break;
                case Property.LocalRotation:
                    t.localEulerAngles = _valueVar.GetValue(_localRotationValue);
                    break;
                case Property.LocalScale:
                    t.localScale = _valueVar.GetValue(_localScaleValue);
                    break;
                case Property.OffsetMax:
                    t.offsetMax = _valueVar.GetValue(_offsetMaxValue);
                    break;
                case Property.OffsetMin:
                    t.offsetMin = _valueVar.GetValue(_offsetMinValue);
                    break;
                case Property.Parent:
                    // The cast uses as, so a variable holding something other than a Transform
                    // yields null, and assigning null parent moves the object to the scene root.
                    t.parent = _valueVar.GetValue((Object)_parentValue) as Transform;
                    break;
                case Property.Pivot:
                    t.pivot = _valueVar.GetValue(_pivotValue);
                    break;
                case Property.Position:
                    t.position = _valueVar.GetValue(_positionValue);
                    break;
                case Property.Right:
                    t.right = _valueVar.GetValue(_rightValue);
                    break;
                case Property.Rotation:
                    // World rotation, as opposed to the LocalRotation case above, which writes
                    // localEulerAngles.
                    t.eulerAngles = _valueVar.GetValue(_rotationValue);
                    break;
                case Property.SizeDelta:
                    t.sizeDelta = _valueVar.GetValue(_sizeDeltaValue);
                    break;
                case Property.Up:
                    t.up = _valueVar.GetValue(_upValue);
                    break;
            }
        }
    }
}
