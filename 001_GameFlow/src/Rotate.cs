namespace GameFlow {

using UnityEngine;

/// Rotates the specified object to match the given target rotation.
[AddComponentMenu("GameFlow/Actions/Rotate")]
[Help("en", "Rotates the specified object to match the given target rotation.")]
[Help("es", "Rota el objeto especificado hasta que alcance la rotación destino indicada.")]
public class Rotate: Interpolate {

    protected override void OnReset() {
        base.OnReset();
        // By default the rotation is relative and its target is another transform.
        relative = true;
        interpolation = Interpolation.Rotation;
        rotationTargetType = TargetType.Transform;
    }

    /// Executes the action (first frame).
    public override void FirstStep() {
        base.FirstStep();

        // A relative target already has the offset added to the start angles (SetupTargetValues).
        // An absolute target is changed to the shortest path from the start.
        if (!relative) {
            toRotation = MathUtils.ShortestRotation(startRotation, toRotation);
        }
    }

    /// Executes the action (every frame).
    public override void Step() {
        // This is the eased progress fraction given by the interpolation timer.
        var f = timer.elapsedTimeDelta;
        // A missing transform ends the action instead of throwing.
        if (_t1 == null) {
            _finished = true;
            return;
        }

        switch (rotationTargetType) {
            case TargetType.Vector3: {
                // The Vector3 target honours the chosen space. The transform target below always
                // uses world angles.
                switch (space) {
                case Space.World:
                    _t1.eulerAngles = MathUtils.Ease(startRotation, toRotation, f, easingType);
                    break;
                case Space.Self:
                    _t1.localEulerAngles = MathUtils.Ease(startRotation, toRotation, f, easingType);
                    break;
                }
            }
            break;

            case TargetType.Transform: {
                if (_t2 == null) {
                    _finished = true;
                    return;
                }
                // The other transform's angles are read every frame, so a moving target is
                // followed. The shortest path stops wraparound spins.
                var c = MathUtils.ShortestRotation(startRotation, _t2.eulerAngles);
                _t1.eulerAngles = MathUtils.Ease(startRotation, c, f, easingType);
            }
            break;
        }
    }
}

}
