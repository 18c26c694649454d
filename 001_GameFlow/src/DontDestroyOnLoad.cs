/*
 * Marks a GameObject so the engine keeps it when a new scene loads. The target comes from
 * _targetVar or the serialized _target, which reset points at the action's own object, and the
 * action reports OnAwake as its preferred container type.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Dont Destroy On Load")]
    [Help("en", "Makes the object target not be destroyed automatically when loading a new scene.")]
    [Help("es", "Hace que el objeto objetivo especificado no sea destruido al carga una nueva escena.")]
    public class DontDestroyOnLoad
        : Action
    {
        [SerializeField]
        private GameObject _target;

        [SerializeField]
        private Variable _targetVar;

        public GameObject target
        {
            get
            {
                return (_targetVar.GetValue(_target) as GameObject);
            }
        }

        protected override void OnReset()
        {
            // On reset the target defaults to the GameObject that holds this action.
            _target = gameObject;
        }

        public override void Execute()
        {
            GameObject t = target;
            // A null target is ignored, including a Variable value that is not a GameObject.
            if (t != null)
                GameObject.DontDestroyOnLoad(t);
        }

        public override System.Type GetPreferredContainerType()
        {
            return typeof(OnAwake);
        }
    }
}
