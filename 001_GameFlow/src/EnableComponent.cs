/*
 * Turns on one component, read through _componentVar or from _component, by setting the enabled
 * flag of the first engine type it matches. The static Execute is reused by
 * EnableComponentsInList, so a single component and a list follow the same rules.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Enable Component")]
    [Help("en", "Enables the specified Component.")]
    [Help("es", "Habilita el componente especificado.")]
    public class EnableComponent
        : Action, IExecutableInEditor
    {
        [SerializeField]
        private Component _component;

        [SerializeField]
        private Variable _componentVar;
        
        public override void Execute()
        {
            Execute(_componentVar.GetValueAsComponent(_component, typeof(Component)));
        }

        public static void Execute(Component component)
        {
            if (component == null)
                return;

            // Component itself has no enabled flag, so Behaviour, Collider, Renderer,
            // ParticleEmitter and Cloth are tried in that order and each match returns; a
            // component of another type, such as a Transform, is left unchanged.
            var behaviour = component as Behaviour;
            if (behaviour != null)
            {
                behaviour.enabled = true;
                return;
            }

            var collider = component as Collider;
            if (collider != null)
            {
                collider.enabled = true;
                return;
            }

            var renderer = component as Renderer;
            if (renderer != null)
            {
                renderer.enabled = true;
                return;
            }

            var emitter = component as ParticleEmitter;
            if (emitter != null)
            {
                emitter.enabled = true;
                return;
            }

            var cloth = component as Cloth;
            if (cloth != null)
            {
                cloth.enabled = true;
                return;
            }
        }
    }
}
