/*
 * Rotates the target by a random angle on each axis, drawn between min and max. It keeps the
 * easing and stepping of Rotate and replaces only how the target angles are chosen.
 */
namespace GameFlow {

using UnityEngine;

/// Rotates the specified object randomly.
[AddComponentMenu("GameFlow/Actions/Rotate Randomly")]
[Help("en", "Rotates the specified object randomly.")]
[Help("es", "Rota el objeto especificado aleatoriamente.")]
public class RotateRandomly: Rotate {

    [SerializeField]
    Vector3 _min = new Vector3(-359.99f, -359.99f, -359.99f);
    [SerializeField]
    Vector3 _max = new Vector3(359.99f, 359.99f, 359.99f);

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
        relative = true;
        rotationTargetType = TargetType.Vector3;
    }

    protected override void SetupTargetValues() {
        var random = RandomUtils.GetRandomVector3(min, max);
        if (relative) {
            // Relative mode adds the offset to the current angles: a y of 30 plus a random 90
            // gives a target of 120.
            toRotation = _t1.eulerAngles + random;
        } else {
            // In absolute mode the random angles are a destination, converted to the shortest
            // rotation from the current angles.
            toRotation = MathUtils.ShortestRotation(_t1.eulerAngles, random);
        }
    }
}

}
