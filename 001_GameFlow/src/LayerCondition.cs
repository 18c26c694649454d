/*
 * Checks whether a GameObject, resolved through its paired Variable, is on a given layer number
 * that can itself be set directly or through a Variable.
 */
using UnityEngine;

namespace GameFlow {
  /// <summary>
  /// A <see cref="GameFlow.Condition"/> that evaluates the Layer of the
  /// specified <see cref="UnityEngine.GameObject"/>.
  /// </summary>
  [AddComponentMenu("GameFlow/Conditions/Layer")]
  [Help(
    "en", "Evaluates the Layer of the specified @UnityManual{GameObject}.",
    url: null
  )]
  [Help(
    "es", "Evalúa la capa del @UnityManual{GameObject} especificado.",
    url: null
  )]
  public class LayerCondition : Condition {

    public enum Comparison {
      IsEqualTo,
      IsNotEqualTo
    }

    [SerializeField]
    GameObject _gameObject;

    [SerializeField]
    Variable _gameObjectVar;

    [SerializeField]
    Comparison _comparison;

    /// <summary>
    /// A layer index from 0 to 31, as in GameObject.layer, not a mask. The default 0 is Unity's
    /// Default layer.
    /// </summary>
    [SerializeField]
    int _layer;

    [SerializeField]
    Variable _layerVar;

    public override bool Evaluate() {
      var go = _gameObjectVar.GetValue(_gameObject) as GameObject;
      if (go == null) {
        // An unresolved GameObject gives false for IsNotEqualTo as well as IsEqualTo.
        return false;
      }
      switch(_comparison) {
      case Comparison.IsEqualTo: return go.layer == _layerVar.GetValue(_layer);
      case Comparison.IsNotEqualTo: return go.layer != _layerVar.GetValue(_layer);
      }
      return false;
    }
  }
}
