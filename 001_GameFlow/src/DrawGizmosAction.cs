/*
 * Base for editor-executable actions whose preferred container type is OnDrawGizmos.
 */
using UnityEngine;

namespace GameFlow {
    public abstract class DrawGizmosAction : Action, IExecutableInEditor {
        public override System.Type GetPreferredContainerType() {
            return typeof(OnDrawGizmos);
        }
    }
}
