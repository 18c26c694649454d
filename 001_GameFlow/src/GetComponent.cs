/*
 * Looks up a component, whose type is named by a string, on a GameObject and writes it to the
 * output along with that type. The Type is resolved lazily from _typeName and cached, with
 * Transform as the fallback when no name is set.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Component")]
    [Help("en", "Gets a component of the specified @UnityManual{GameObject}.")]
    [Help("es", "Obtiene un componente del @UnityManual{GameObject} especificado.")]
    public class GetComponent : Action, IExecutableInEditor
    {
        /// <summary>
        /// Default type, used for the initial _typeName and again whenever the name is null.
        /// </summary>
        static Type defaultType = typeof(Transform);

        [SerializeField] GameObject _source;
        [SerializeField] Variable _sourceVar;
        /// <summary>
        /// Cache of the resolved type. It is not serialized, so it is rebuilt from _typeName after
        /// loading.
        /// </summary>
        Type _type;
        [SerializeField]string _typeName = defaultType.FullName;
        [SerializeField] Variable _output;

        public Type type
        {
            get
            {
                if (_typeName == null)
                {
                    _typeName = defaultType.FullName;
                    _type = defaultType;
                }
                else if (_type == null || _typeName != _type.FullName)
                {
                    _type = TypeUtils.GetType(_typeName);
                }
                return _type;
            }
        }

        protected override void OnReset()
        {
            _source = gameObject;
        }

        public override void Execute()
        {
            if (_output == null) return;

            var gameObject = _sourceVar.GetValue(_source) as GameObject;
            if (gameObject == null) return;

            // GetComponent returns null when the object has no such component. That null is still
            // passed to the output together with the type.
            var component = gameObject.GetComponent(type);
            _output.SetValue(component, type);
        }
    }
}
