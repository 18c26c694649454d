/*
 * Reads either the owning GameObject or the instance ID of a Component into the output. The
 * component comes from _sourceVar, with _source as the fallback. When no component resolves,
 * nothing is written.
 */
using UnityEngine;

namespace GameFlow
{
    [Help("en", "Get a property of the specified @UnityManual{Component}.")]
    [Help("es", "Lee una propiedad del @UnityManual{Component} especificado.")]
    [AddComponentMenu("GameFlow/Actions/Get Component Property")]
    public class GetComponentProperty : Action, IExecutableInEditor
    {
        public enum Property
        {
            GameObject,
            InstanceID
        }

        [SerializeField] Component _source;
        [SerializeField] Variable _sourceVar;
        [SerializeField] Property _property;
        [SerializeField] Variable _output;

        /// <summary>
        /// The as-cast turns a resolved value that is not a Component into null.
        /// </summary>
        public Component source
        {
            get { return _sourceVar.GetValue(_source) as Component; }
        }

        public override void Execute()
        {
            if (_output == null) return;

            Component source = this.source;
            if (source == null) return;

            switch (_property)
            {
                case Property.GameObject:
                    _output.SetValue(source.gameObject);
                    break;
                case Property.InstanceID:
                    // GetInstanceID returns an int that identifies the object among the loaded
                    // objects. It is not guaranteed to stay the same across sessions.
                    _output.SetValue(source.GetInstanceID());
                    break;
            }
        }
    }
}
