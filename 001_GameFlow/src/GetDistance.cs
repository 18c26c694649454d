/*
 * Computes the straight-line distance in world space between two Transforms and stores it as a
 * float. Each transform comes from its variable, or from the serialized default when none is
 * bound. If either one is missing, the run stops without writing.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Distance")]
    [Help("en", "Get the distance between two objects.")]
    [Help("es", "Obtiene la distancia entre dos objetos.")]
    public class GetDistance : Action, IExecutableInEditor
    {
        [SerializeField] Transform _t1;
        [SerializeField] Variable _t1Var;
        [SerializeField] Transform _t2;
        [SerializeField] Variable _t2Var;
        [SerializeField] Variable _output;

        public override void Execute()
        {
            if (_output == null)
            {
                return;
            }

            Transform t1 = _t1Var.GetValueAsComponent(_t1, typeof(Transform)) as Transform;
            if (t1 == null)
            {
                return;
            }

            Transform t2 = _t2Var.GetValueAsComponent(_t2, typeof(Transform)) as Transform;
            if (t2 == null)
            {
                return;
            }

            // Uses world positions, so parent movement, rotation and scale are all included. For
            // example, (0,0,0) and (3,4,0) give 5.
            float distance = Vector3.Distance(t1.position, t2.position);
            _output.SetValue(distance);
        }
    }
}
