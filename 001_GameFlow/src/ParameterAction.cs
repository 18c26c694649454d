using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// A simple action that contains a reference to a parameter.
    /// </summary>
    public abstract class ParameterAction : ValueAction, IExecutableInEditor
    {
        /// <summary>
        /// The reference that stores the parameter name.
        /// </summary>
        [SerializeField] private Parameter _parameter; 

        /// <summary>
        /// Gets the parameter this action uses for its operations.
        /// </summary>
        public Parameter parameter{
            // Read-only; the parameter is assigned only through serialization.
            get{
                return _parameter;
            }
        }
    }
}
