/*
 * Moves the target's local scale toward a destination, reading the easing factor from the timer
 * each step. Start values, easing and timing come from the Interpolate base. The destination is
 * either a fixed Vector3 or another Transform.
 */
namespace GameFlow {

using UnityEngine;

/// Scales the specified object to match the given target scale.
[AddComponentMenu("GameFlow/Actions/Scale")]
[Help("en", "Scales the specified object to match the given target scale.")]
[Help("es", "Escala el objeto especificado hasta que alcance la escala indicada.")]
public class Scale: Interpolate {

    protected override void OnReset() {
        base.OnReset();
        interpolation = Interpolation.Scale;
        scaleTargetType = TargetType.Transform;
    }

    /// Executes the action (every frame).
    public override void Step() {
        var f = timer.elapsedTimeDelta;
        // A missing object ends the action on this step instead of throwing.
        if (_t1 == null) {
            _finished = true;
            return;
        }

        switch (scaleTargetType) {
            case TargetType.Vector3: {
                _t1.localScale = MathUtils.Ease(startScale, toScale, f, easingType);
            }
            break;

            case TargetType.Transform: {
                if (_t2 == null) {
                    _finished = true;
                    return;
                }
                // The other Transform's scale is read on every step, so the interpolation follows
                // it if it changes.
                _t1.localScale = MathUtils.Ease(startScale, _t2.localScale, f, easingType);
            }
            break;
        }
    }
}

}
