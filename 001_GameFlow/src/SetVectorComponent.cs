/*
 * Replaces one axis of the Vector3 held in a variable. The whole vector is read, the axis chosen
 * by component is set to value, and the result is written back through SetValue. Other axes keep
 * their values.
 */
using UnityEngine;

namespace GameFlow {
  [AddComponentMenu ("GameFlow/Actions/Set Vector Component")]
  [Help ("en",
         "Sets the value of a component of the vector stored in the " +
         "specified @GameFlow{Variable}.")]
  [Help ("es",
         "Modifica una de las componentes del vector guardado en la " +
         "@GameFlow{Variable} especificada.")]
  public class SetVectorComponent : Action, IExecutableInEditor {

    [SerializeField]
    private Variable _variable;

    [SerializeField]
    private Vector3Component _component = Vector3Component.X;
    [SerializeField]
    private Variable _componentVar;

    [SerializeField]
    private float _value = 0.0f;
    [SerializeField]
    private Variable _valueVar;

    public Vector3Component component {
      // The cast expects the component variable to supply a Vector3Component or its number.
      get { return (Vector3Component)_componentVar.GetValue (_component); }
    }

    public float value {
      get { return _valueVar.GetValue (_value); }
    }

    public override void Setup ()
    {
    }

    public override void Execute ()
    {
      if (_variable == null) {
        return;
      }
      // Example: a stored (1, 2, 3) with component Y and value 5 becomes (1, 5, 3). Any component
      // outside X, Y and Z writes the vector back unchanged.
      Vector3 vector = _variable.vector3Value;
      switch (component) {
        case Vector3Component.X:
          vector.x = value;
          break;
        case Vector3Component.Y:
          vector.y = value;
          break;
        case Vector3Component.Z:
          vector.z = value;
          break;
      }
      _variable.SetValue (vector);
    }
  }
}
