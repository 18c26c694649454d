/*
 * Applies one color to every color-bearing component found on a GameObject. The instance Execute
 * resolves the target and color from their variables or inline fields and hands them to the static
 * Execute. That method checks for a Renderer, a UI Text, a UI Image, a GUIText and a GUITexture in
 * turn. The checks are independent, so an object carrying several of these gets the color on each
 * one, and an object with none is left unchanged.
 */
using UnityEngine;

namespace GameFlow {
    [AddComponentMenu("GameFlow/Actions/Set Color")]

    [Help("en", "Sets the color of the specified object.")]
    [Help("es", "Cambia el color del objeto especificado.")]

    public class SetColor : Action {

        [SerializeField]
        GameObject _target;

        [SerializeField]
        Variable _targetVar;

        [SerializeField]
        Color _color = Color.white;

        [SerializeField]
        Variable _colorVar;

        /// <summary>
        /// Channel values on a 0–255 scale, each defaulting to 255 and read through the r, g, b and
        /// a properties from its variable or inline field.
        /// </summary>
        [SerializeField]
        int _r = 255;

        [SerializeField]
        Variable _rVar;

        [SerializeField]
        int _g = 255;

        [SerializeField]
        Variable _gVar;

        [SerializeField]
        int _b = 255;

        [SerializeField]
        Variable _bVar;

        [SerializeField]
        int _a = 255;

        [SerializeField]
        Variable _aVar;

        public GameObject target {
            get { return VariableExt.GetValue(_targetVar, _target) as GameObject; }
        }

        public Color color {
            get { return VariableExt.GetValue(_colorVar, _color); }
        }

        protected int r {
            get { return VariableExt.GetValue(_rVar, _r); }
        }

        protected int g {
            get { return VariableExt.GetValue(_gVar, _g); }
        }

        protected int b {
            get { return VariableExt.GetValue(_bVar, _b); }
        }

        protected int a {
            get { return VariableExt.GetValue(_aVar, _a); }
        }

        protected override void OnReset() {
            // Targets the GameObject this action is attached to.
            _target = gameObject;
        }

        public override void Execute() {
            Execute(target, color);
        }

        /// <summary>
        /// Static so other code can recolor an object without a configured action; the null check
        /// lets callers pass a target that did not resolve.
        /// </summary>
        public static void Execute(GameObject target, Color color) {
            if (target == null) {
                return; // nothing to do
            }
            var renderer = target.GetComponent<Renderer>();
            if (renderer != null) {
                // Reading renderer.material gives this renderer its own material instance, so
                // other renderers that shared the material keep their color.
                renderer.material.color = color;
            }
            var text = target.GetComponent<UnityEngine.UI.Text>();
            if (text != null) {
                text.color = color;
            }
            var image = target.GetComponent<UnityEngine.UI.Image>();
            if (image != null) {
                image.color = color;
            }
            var gtext = target.GetComponent<GUIText>();
            if (gtext != null) {
                gtext.color = color;
            }
            var texture = target.GetComponent<GUITexture>();
            if (texture != null) {
                texture.color = color;
            }
        }
    }
}
