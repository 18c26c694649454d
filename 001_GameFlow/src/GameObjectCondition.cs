/*
 * Tests one GameObject, resolved through its paired Variable, in one of five ways: whether it is
 * active, whether it is the object this component sits on, its tag, its layer index, or whether it
 * equals another GameObject. Only the inputs needed by the chosen comparison are read. An
 * unresolved GameObject gives false for every comparison, the negated ones included.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates properties of the specified
  /// <see cref="UnityEngine.GameObject"/>.
  /// </summary>
  [AddComponentMenu("GameFlow/Conditions/GameObject")]
  [Help(
    "es", "Evalúa propiedades del @UnityManual{GameObject} especificado.",
    url: null
  )]
  [Help(
    "en", "Evaluates properties of the specified @UnityManual{GameObject}.",
    url: null
  )]
  public class GameObjectCondition : Condition {

    public enum Comparison {
      IsActive,
      IsNotActive,
      IsThis,
      IsNotThis,
      IsTaggedAs,
      IsNotTaggedAs,
      IsInLayer,
      IsNotInLayer,
      IsEqualTo,
      IsNotEqualTo
    }

    [SerializeField]
    GameObject _gameObject;

    [SerializeField]
    Variable _gameObjectVar;

    [SerializeField]
    Comparison _comparison;

    [SerializeField]
    int _layer;

    [SerializeField]
    Variable _layerVar;

    /// <summary>
    /// Defaults to Unity's built-in Untagged tag, so IsTaggedAs on a fresh component matches
    /// untagged objects.
    /// </summary>
    [SerializeField]
    string _tag = "Untagged";

    [SerializeField]
    Variable _tagVar;

    [SerializeField]
    GameObject _other;

    [SerializeField]
    Variable _otherVar;

    public override bool Evaluate() {
      var go = _gameObjectVar.GetValue(_gameObject) as GameObject;
      if (go == null) {
        return false;
      }
      switch(_comparison) {
      // activeInHierarchy is false when any parent is inactive, even if the object's own active
      // flag is set.
      case Comparison.IsActive: return go.activeInHierarchy;
      case Comparison.IsNotActive: return !go.activeInHierarchy;
      case Comparison.IsThis: return go == gameObject;
      case Comparison.IsNotThis: return go != gameObject;
      // An exact, case-sensitive string match, so a tag differing only in letter case does not
      // match.
      case Comparison.IsTaggedAs: return go.tag.Equals(_tagVar.GetValue(_tag));
      case Comparison.IsNotTaggedAs: return !go.tag.Equals(_tagVar.GetValue(_tag));
      // Compares layer indices from 0 to 31, not LayerMask bits. An object on layer 8 matches a
      // value of 8, not 256.
      case Comparison.IsInLayer: return go.layer == _layerVar.GetValue(_layer);
      case Comparison.IsNotInLayer: return go.layer != _layerVar.GetValue(_layer);
      // When the other GameObject does not resolve, the cast gives null and Equals returns false,
      // so IsNotEqualTo is then true.
      case Comparison.IsEqualTo: return go.Equals(_otherVar.GetValue(_other) as GameObject);
      case Comparison.IsNotEqualTo: return !go.Equals(_otherVar.GetValue(_other) as GameObject);
      }
      return false;
    }
  }
}
