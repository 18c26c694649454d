/*
 * Extracts one float component from a Vector2 or Vector3 and writes it into the output's
 * floatValue. The serialized _vectorType selects which field group is read. The vector comes from
 * its bound variable, falling back to the serialized field, and the matching component enum picks
 * the axis. Fields of the other group are ignored.
 */
namespace GameFlow
{
    using UnityEngine;

    [Help("es", "Lee una componente del vector especificado.")]
    [Help("en", "Gets a component of the specified vector.")]
    [AddComponentMenu("GameFlow/Actions/Get Vector Component")]
    public class GetVectorComponent : Action, IExecutableInEditor
    {
        /// <summary>
        /// Selects between the _vector2 and _vector3 field sets; only the chosen set is read.
        /// </summary>
        public enum VectorType
        {
            Vector2,
            Vector3
        }

        [SerializeField]
        private Vector2 _vector2;

        [SerializeField]
        private Variable _vector2Var;

        [SerializeField]
        private Vector2Component _vector2Component;

        [SerializeField]
        private Vector3 _vector3;

        [SerializeField]
        private Variable _vector3Var;

        [SerializeField]
        private Vector3Component _vector3Component;

        [SerializeField]
        private Variable _output;

        [SerializeField]
        private VectorType _vectorType = VectorType.Vector3;

        public override void Execute()
        {
            if (_output == null) return;

            switch (_vectorType)
            {
                case VectorType.Vector2:
                    Vector2 v2 = _vector2Var.GetValue(_vector2);

                    switch (_vector2Component)
                    {
                        case Vector2Component.X:
                            // The result is always a float, written straight to floatValue
                            // whichever axis is picked.
                            _output.floatValue = v2.x;
                            break;

                        case Vector2Component.Y:
                            _output.floatValue = v2.y;
                            break;
                    }
                    break;

                case VectorType.Vector3:
                    Vector3 v3 = _vector3Var.GetValue(_vector3);

                    switch (_vector3Component)
                    {
                        case Vector3Component.X:
                            _output.floatValue = v3.x;
                            break;

                        case Vector3Component.Y:
                            _output.floatValue = v3.y;
                            break;

                        case Vector3Component.Z:
                            // For a vector (1, 2, 3) with Z selected, the output becomes 3.
                            _output.floatValue = v3.z;
                            break;
                    }
                    break;
            }
        }
    }
}
