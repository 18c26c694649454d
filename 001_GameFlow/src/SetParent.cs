using UnityEngine;

namespace GameFlow
{
    [Help("es", "Asigna un nuevo objeto padre al objeto especificado.")]
    [Help("en", "Assigns a new parent to the specified object.")]
    [AddComponentMenu("GameFlow/Actions/Set Parent")]
    public class SetParent : Action, IExecutableInEditor
    {
        [SerializeField] GameObject _target;
        [SerializeField] Variable _targetVar;
        [SerializeField] GameObject _parent;
        [SerializeField] Variable _parentVar;

        /// <summary>
        /// The target <see cref="GameObject"/>.
        /// </summary>
        public GameObject target
        {
            // Falls back to _target; a non-GameObject result becomes null through the cast.
            get { return _targetVar.GetValue(_target) as GameObject; }
        }

        /// <summary>
        /// The new parent <see cref="GameObject"/> to assign.
        /// </summary>
        public GameObject parent
        {
            get { return _parentVar.GetValue(_parent) as GameObject; }
        }

        /// <summary>
        /// Executes this action.
        /// </summary>
        public override void Execute()
        {
            Execute(target, parent);
        }

        /// <summary>
        /// Assigns the parent of an object.
        /// </summary>
        /// <param name="target">The <see cref="GameObject"/> to act upon.</param>
        /// <param name="parent">The new parent <see cref="GameObject"/> to assign.</param>
        public static void Execute(GameObject target, GameObject parent)
        {
            if (target != null)
            {
                // A null parent detaches the target to the scene root instead of being skipped, so
                // an unset parent is a meaningful choice, not a no-op.
                target.GetComponent<Transform>().parent = (parent == null ? null : parent.GetComponent<Transform>());
            }
        }
    }
}
