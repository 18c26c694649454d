/*
 * Looks up the RectTransform on a GameObject taken from the source field or its Variable and
 * writes it to the output Variable. It returns early when there is no output or no source.
 */
using UnityEngine;

namespace GameFlow
{   
    /// <summary>
    /// Obtiene el componente @UnityManual{RectTransform} del @UnityManual{GameObject} especificado.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Get Rect Transform")]
    [Help("en", "Gets the @UnityManual{RectTransform} component of the specified @UnityManual{GameObject}.")]
    [Help("es", "Obtiene el componente @UnityManual{RectTransform} del @UnityManual{GameObject} especificado.")]
    public class GetRectTransform : Action, IExecutableInEditor
    {
        [SerializeField] private GameObject _source;
        [SerializeField] private Variable _sourceVar;
        [SerializeField] private Variable _output;

        protected override void OnReset()
        {
            // On reset the source defaults to this component's own GameObject.
            _source = gameObject;
        }

        public GameObject source { get { return _sourceVar.GetValue(_source) as GameObject; } }

        public override void Execute()
        {
            if (_output == null)
                return;

            var source = this.source;
            if (source == null)
                return;

            // For a GameObject without a RectTransform, GetComponent returns null, and that null
            // is passed to the output.
            _output.SetValue(source.GetComponent<RectTransform>());
        }
    }
}
