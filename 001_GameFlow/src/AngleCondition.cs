/*
 * Compares a threshold against the angle in degrees between two vectors: a chosen direction of the
 * first Transform, and the line from the first Transform to the second. Each input is read through
 * its paired Variable field, which is given the serialized value, so the Transforms, the direction
 * and the threshold can each be set directly or supplied by a Variable. Evaluate resolves every
 * input on each call and returns false when either Transform does not resolve.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates the angle between two objects.
  /// </summary>
  [Help(
    "es", "Evalúa el ángulo entre dos objetos.",
    url: null
  )]
  [Help(
    "en", "Evaluates the angle between two objects.",
    url: null
  )]
  [AddComponentMenu("GameFlow/Conditions/Angle")]
  public class AngleCondition : Condition {

    public enum Comparison {
      IsEqualTo,
      IsNotEqualTo,
      IsGreaterThan,
      IsGreaterThanOrEqualTo,
      IsLessThan,
      IsLessThanOrEqualTo
    }

    [SerializeField]
    Transform _t1;

    [SerializeField]
    Variable _t1Var;

    [SerializeField]
    TransformUtils.Direction _direction;

    [SerializeField]
    Variable _directionVar;

    [SerializeField]
    Transform _t2;

    [SerializeField]
    Variable _t2Var;

    [SerializeField]
    float _floatValue;

    [SerializeField]
    Variable _floatValueVar;

    [SerializeField]
    Comparison _comparison;

    /// <summary>
    /// The first object defaults to this component's own Transform, which every GameObject has.
    /// </summary>
    protected override void OnReset() { _t1 = gameObject.GetComponent<Transform>(); }

    public override bool Evaluate() {
      var t1 = _t1Var.GetValueAsComponent(_t1, typeof(Transform)) as Transform;
      var t2 = _t2Var.GetValueAsComponent(_t2, typeof(Transform)) as Transform;
      if (t1 == null || t2 == null) {
        return false;
      }
      var direction = (TransformUtils.Direction)_directionVar.GetValue(_direction);
      // Vector3.Angle is unsigned, from 0 to 180, so the side is lost. For example, with t1 at the
      // origin, t2 at (0,0,-5) and a direction resolving to (0,0,1), the angle is 180.
      var angle = Vector3.Angle(t2.position - t1.position , TransformUtils.GetDirection(t1, direction));
      var floatValue = _floatValueVar.GetValue(_floatValue);
      switch(_comparison) {
      // Mathf.Approximately absorbs float rounding in the computed angle, which == would not.
      case Comparison.IsEqualTo: return Mathf.Approximately(angle, floatValue);
      case Comparison.IsNotEqualTo: return !Mathf.Approximately(angle, floatValue);
      case Comparison.IsGreaterThan: return angle > floatValue;
      case Comparison.IsGreaterThanOrEqualTo: return angle >= floatValue;
      case Comparison.IsLessThan: return angle < floatValue;
      case Comparison.IsLessThanOrEqualTo: return angle <= floatValue;
      }
      return false;
    }
  }
}
