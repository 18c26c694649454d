/*
 * Scales the target toward a random scale drawn per axis between min and max. It reuses the easing
 * in Scale with a fixed Vector3 destination.
 */
namespace GameFlow {

using UnityEngine;

/// Scales the specified object to a random scale.
[AddComponentMenu("GameFlow/Actions/Scale Randomly")]
[Help("en", "Scales the specified object to a random scale.")]
[Help("es", "Escala el objeto especificado hasta un tamaño aleatorio.")]
public class ScaleRandomly: Scale {

    [SerializeField]
    Vector3 _min = new Vector3(0.01f, 0.01f, 0.01f);
    [SerializeField]
    Vector3 _max = new Vector3(5f, 5f, 5f);

    [SerializeField]
    Variable _minVar;
    [SerializeField]
    Variable _maxVar;

    public Vector3 min {
        get {
            return _minVar.GetValue(_min);
        }
    }

    public Vector3 max {
        get {
            return _maxVar.GetValue(_max);
        }
    }

    protected override void OnReset() {
        base.OnReset();
        scaleTargetType = TargetType.Vector3;
    }

    protected override void SetupTargetValues() {
        var random = RandomUtils.GetRandomVector3(min, max);
        // Relative mode adds the random amount to the current scale, so (1,1,1) plus (0.5,2,0.5)
        // gives (1.5,3,1.5). Otherwise the random vector itself is the destination.
        toScale = relative ? (_t1.localScale + random) : random;
    }
}

}
