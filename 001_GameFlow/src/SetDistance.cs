/*
 * Moves a target Transform along the straight line to an origin Transform using
 * Vector3.MoveTowards, and does nothing when either transform cannot be resolved.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("GameFlow/Actions/Set Distance")]

    [Help("en", "Moves a object so the distance to another object is the distance given.")]
    [Help("es", "Mueve un objeto con respecto a otro de forma que estén a la distancia especificada.")]

    public class SetDistance : Action, IExecutableInEditor {

        [SerializeField]
        Transform _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Transform _origin;

        [SerializeField]
        Variable _originVar;

        [SerializeField]
        float _distance;

        [SerializeField]
        Variable _distanceVar;

        [SerializeField]
        bool _relative;

        [SerializeField]
        Variable _relativeVar;
        
        public override void Execute() {
            var target = VariableExt.GetValueAsComponent(_targetVar, _target, typeof(Transform)) as Transform;
            if (target == null) {
                return;
            }
            var origin = VariableExt.GetValueAsComponent(_originVar, _origin, typeof(Transform)) as Transform;
            if (origin == null) {
                return;
            }
            var distance = VariableExt.GetValue(_distanceVar, _distance);
            var currentDistance = Vector3.Distance(origin.position, target.position);
            // In absolute mode the step is the current distance minus the desired one. At 10 apart
            // with distance 4 the step is 6 and the target ends 4 away; distance 12 gives a step
            // of -2, which moves the target away until it is 12 off. In relative mode the step is
            // -distance, so 3 pushes the target 3 further out and -3 pulls it 3 closer.
            float newDistance = VariableExt.GetValue(_relativeVar, _relative) ? -distance : currentDistance - distance;
            // A positive step never carries the target past the origin, so at 10 apart a desired
            // distance of -5 gives a step of 15 and the target stops on the origin.
            target.position = Vector3.MoveTowards(target.position, origin.position, newDistance);
        }
    }
}
