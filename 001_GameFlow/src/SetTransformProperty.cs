/*
 * Sets or offsets one position, rotation or scale value of a Transform. The value is either a
 * single axis taken from a float or a whole Vector3. With relative on, the value is added to the
 * current value instead of replacing it. Rotations are handled as Euler angles in degrees. A
 * target assigned directly is used as is only when no target variable is bound.
 */
using UnityEngine;

namespace GameFlow {
  [AddComponentMenu ("GameFlow/Actions/Set Transform Property")]
  [Help ("en",
         "Sets a property of the specified @UnityManual{Transform} " +
         "component.")]
  [Help ("es",
         "Modifica una propiedad del componente @UnityManual{Transform} " +
         "especificado.")]
  public class SetTransformProperty : Action, IExecutableInEditor {

    /// <summary>
    /// The Sep entries match no case, so selecting one makes Execute do nothing. The whole-vector
    /// members sit at the end. Unity saves the selection as a number, so inserting members shifts
    /// saved choices.
    /// </summary>
    public enum Property {
      LocalPositionX,
      LocalPositionY,
      LocalPositionZ,
      Sep1,
      WorldPositionX,
      WorldPositionY,
      WorldPositionZ,
      Sep2,
      LocalRotationX,
      LocalRotationY,
      LocalRotationZ,
      Sep3,
      WorldRotationX,
      WorldRotationY,
      WorldRotationZ,
      Sep4,
      LocalScaleX,
      LocalScaleY,
      LocalScaleZ,
      LocalPosition,
      WorldPosition,
      LocalRotation,
      WorldRotation,
      LocalScale
    }

    [SerializeField]
    private Transform _target;
    [SerializeField]
    private Variable _targetVar;

    [SerializeField]
    private Property _property;

    /// <summary>
    /// Read by the single-axis cases; _vector3Value is read by the whole-vector cases. Both go
    /// through the same _valueVar.
    /// </summary>
    [SerializeField]
    private float _value;
    [SerializeField]
    private Vector3 _vector3Value;
    [SerializeField]
    private Variable _valueVar;

    /// <summary>
    /// When true, the value is added to the current one; this is addition even for scale.
    /// </summary>
    [SerializeField]
    private bool _relative;
    [SerializeField]
    private Variable _relativeVar;

    public bool relative {
      get { return _relativeVar.GetValue (_relative); }
    }

    public override void Execute ()
    {
      // A bound variable wins over the directly assigned Transform.
      Transform transform = _target;
      // With _target set and no variable bound, no lookup happens. In every other case the lookup
      // result decides, and a null result stops the action.
      if (transform == null || _targetVar != null) {
        transform =
          VariableExt.GetValueAsComponent (_targetVar, _target,
                                           typeof (Transform))  as Transform;
        if (transform == null) {
          return;
        }
      }
      switch (_property) {
        // Example with relative on: localPosition (1, 2, 3) plus value (0, 1, 0) gives (1, 3, 3);
        // with relative off it becomes (0, 1, 0).
        case Property.LocalPosition:
          {
            Vector3 vector = _valueVar.GetValue (_vector3Value);
            transform.localPosition =
              (relative ? transform.localPosition + vector : vector);
            break;
          }
        // Vector3 is a struct returned by value, so the single-axis cases read the whole vector,
        // change one axis and assign it back. Example: x of 5 with a value of 2 gives 7 when
        // relative and 2 when not.
        case Property.LocalPositionX:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.localPosition;
            vector.x = (relative ? vector.x + scalar : scalar);
            transform.localPosition = vector;
            break;
          }
        case Property.LocalPositionY:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.localPosition;
            vector.y = (relative ? vector.y + scalar : scalar);
            transform.localPosition = vector;
            break;
          }
        case Property.LocalPositionZ:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.localPosition;
            vector.z = (relative ? vector.z + scalar : scalar);
            transform.localPosition = vector;
            break;
          }
        // Works in world space, so the resulting localPosition depends on the parent's transform.
        case Property.WorldPosition:
          {
            Vector3 vector = _valueVar.GetValue (_vector3Value);
            transform.position =
              (relative ? transform.position + vector : vector);
            break;
          }
        case Property.WorldPositionX:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.position;
            vector.x = (relative ? vector.x + scalar : scalar);
            transform.position = vector;
            break;
          }
        case Property.WorldPositionY:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.position;
            vector.y = (relative ? vector.y + scalar : scalar);
            transform.position = vector;
            break;
          }
        case Property.WorldPositionZ:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.position;
            vector.z = (relative ? vector.z + scalar : scalar);
            transform.position = vector;
            break;
          }
        // Unity stores rotation as a quaternion and reports Euler angles in the 0 to 360 range, so
        // adding 20 to 350 writes 370, which reads back as 10.
        case Property.LocalRotation:
          {
            Vector3 vector = _valueVar.GetValue (_vector3Value);
            transform.localEulerAngles =
              (relative ? transform.localEulerAngles + vector : vector);
            break;
          }
        // The two untouched axes are read back from the quaternion, so they may come back as
        // different but equivalent angles before being written again.
        case Property.LocalRotationX:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.localEulerAngles;
            vector.x = (relative ? vector.x + scalar : scalar);
            transform.localEulerAngles = vector;
            break;
          }
        case Property.LocalRotationY:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.localEulerAngles;
            vector.y = (relative ? vector.y + scalar : scalar);
            transform.localEulerAngles = vector;
            break;
          }
        case Property.LocalRotationZ:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.localEulerAngles;
            vector.z = (relative ? vector.z + scalar : scalar);
            transform.localEulerAngles = vector;
            break;
          }
        // World rotation uses eulerAngles, so a rotated parent affects the local rotation that
        // results.
        case Property.WorldRotation:
          {
            Vector3 vector = _valueVar.GetValue (_vector3Value);
            transform.eulerAngles =
              (relative ? transform.eulerAngles + vector : vector);
            break;
          }
        case Property.WorldRotationX:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.eulerAngles;
            vector.x = (relative ? vector.x + scalar : scalar);
            transform.eulerAngles = vector;
            break;
          }
        case Property.WorldRotationY:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.eulerAngles;
            vector.y = (relative ? vector.y + scalar : scalar);
            transform.eulerAngles = vector;
            break;
          }
        case Property.WorldRotationZ:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.eulerAngles;
            vector.z = (relative ? vector.z + scalar : scalar);
            transform.eulerAngles = vector;
            break;
          }
        // Relative scale adds instead of multiplying: (2, 2, 2) plus (1, 0, 0) gives (3, 2, 2). No
        // world-scale option exists.
        case Property.LocalScale:
          {
            Vector3 vector = _valueVar.GetValue (_vector3Value);
            transform.localScale =
              (relative ? transform.localScale + vector : vector);
            break;
          }
        case Property.LocalScaleX:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.localScale;
            vector.x = (relative ? vector.x + scalar : scalar);
            transform.localScale = vector;
            break;
          }
        case Property.LocalScaleY:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.localScale;
            vector.y = (relative ? vector.y + scalar : scalar);
            transform.localScale = vector;
            break;
          }
        case Property.LocalScaleZ:
          {
            float scalar = _valueVar.GetValue (_value);
            Vector3 vector = transform.localScale;
            vector.z = (relative ? vector.z + scalar : scalar);
            transform.localScale = vector;
            break;
          }
      }
    }
  }
}
