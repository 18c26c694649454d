/*
 * Compares the straight-line world-space distance between two Transforms against a threshold, with
 * each input read through its paired Variable field. When either Transform fails to resolve, the
 * result is false for every comparison, IsNotEqualTo included.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates the distance between two objects.
  /// </summary>
  [AddComponentMenu("GameFlow/Conditions/Distance")]
  [Help(
    "en", "Evaluates the distance between two objects.",
    url: null
  )]
  [Help(
    "es", "Evalúa la distancia entre dos objetos.",
    url: null
  )]
  public class DistanceCondition : Condition {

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
    Transform _t2;

    [SerializeField]
    Variable _t2Var;

    [SerializeField]
    float _floatValue;

    [SerializeField]
    Variable _floatValueVar;

    [SerializeField]
    Comparison _comparison;

    public override bool Evaluate() {
      var t1 = _t1Var.GetValueAsComponent(_t1, typeof(Transform)) as Transform;
      var t2 = _t2Var.GetValueAsComponent(_t2, typeof(Transform)) as Transform;
      if (t1 == null || t2 == null) {
        return false;
      }
      // Only positions count, not rotation or scale. For example, (0,0,0) and (3,4,0) give 5.
      var dist = Vector3.Distance(t1.position, t2.position);
      var floatValue = _floatValueVar.GetValue(_floatValue);
      switch(_comparison) {
      // Mathf.Approximately only absorbs float rounding, so 4.9999995 equals 5. There is no wider
      // tolerance for objects that are merely close.
      case Comparison.IsEqualTo: return Mathf.Approximately(dist, floatValue);
      case Comparison.IsNotEqualTo: return !Mathf.Approximately(dist, floatValue);
      case Comparison.IsGreaterThan: return dist > floatValue;
      case Comparison.IsGreaterThanOrEqualTo: return dist >= floatValue;
      case Comparison.IsLessThan: return dist < floatValue;
      case Comparison.IsLessThanOrEqualTo: return dist <= floatValue;
      }
      return false;
    }
  }
}
