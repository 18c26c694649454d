/*
 * Turns off a single component by clearing the enabled flag of the first engine type it matches.
 * The component comes from _componentVar or the serialized _component. The static Execute is
 * shared with DisableComponentsInList, so a single component and a list entry follow the same
 * rules.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Disable Component")]
    [Help("en", "Disables the specified Component.")]
    [Help("es", "Deshabilita el componente especificado.")]
    public class DisableComponent
        : Action, IExecutableInEditor
    {
        [SerializeField]
        private Component _component;

        [SerializeField]
        private Variable _componentVar;
        
        public override void Execute()
        {
            // The serialized _component and the wanted type go to _componentVar's
            // GetValueAsComponent, and the Component it returns goes to the static overload below.
            Execute(_componentVar.GetValueAsComponent(_component, typeof(Component)));
        }

        public static void Execute(Component component)
        {
            if (component == null)
                return;

            // Component itself has no enabled flag, so the casts are tried in turn and each match
            // returns at once; a component of none of these types, such as a Transform, is left
            // unchanged.
            var behaviour = component as Behaviour;
            if (behaviour != null)
            {
                behaviour.enabled = false;
                return;
            }

            var collider = component as Collider;
            if (collider != null)
            {
                collider.enabled = false;
                return;
            }

            var renderer = component as Renderer;
            if (renderer != null)
            {
                renderer.enabled = false;
                return;
            }

            var emitter = component as ParticleEmitter;
            if (emitter != null)
            {
                emitter.enabled = false;
                return;
            }

            var cloth = component as Cloth;
            if (cloth != null)
            {
                cloth.enabled = false;
                return;
            }
        }
    }
}
