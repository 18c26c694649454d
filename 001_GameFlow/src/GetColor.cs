/*
 * Reports a colour for a GameObject by checking, in a fixed order, for a Renderer, UI Text, UI
 * Image, GUIText and GUITexture. It returns the colour of the first one found, or black when none
 * match. The instance Execute resolves the object and writes that colour to the output, and the
 * static overload can be called on its own.
 */
using System;
using UnityEngine;
using UUI = UnityEngine.UI;

namespace GameFlow
{
    [Help("en", "Get the color of the default material of the specified object.")]
    [Help("es", "Devuelve el color del material por defecto del objeto especificado.")]
    [AddComponentMenu("GameFlow/Actions/Get Color")]
    public class GetColor : Action, IExecutableInEditor
    {
        [SerializeField] GameObject _source;
        [SerializeField] Variable _sourceVar;
        [SerializeField] Variable _output;

        /// <summary>
        /// Resolves the object through _sourceVar, with _source as the fallback. The as-cast yields
        /// null for any value that is not a GameObject.
        /// </summary>
        public GameObject source
        {
            get { return _sourceVar.GetValue(_source) as GameObject; }
        }

        protected override void OnReset()
        {
            _source = gameObject;
        }

        public override void Execute()
        {
            if (_output == null) return;
            _output.SetValue(Execute(source));
        }

        public static Color Execute(GameObject source)
        {
            // Black is also the result when no supported component is found, so black cannot tell
            // "no colour" apart from a real black.
            if (source == null) return Color.black;

            var renderer = source.GetComponent<Renderer>();
            if (renderer != null)
            {
                // Only read, so the shared material is used: Renderer.material would make a
                // per-renderer material instance on first access.
                return renderer.sharedMaterial.color;
            }
            // A Renderer takes precedence, so an object that has both a Renderer and UI Text
            // reports the material's colour.
            var text = source.GetComponent<UUI.Text>();
            if (text != null)
            {
                return text.color;
            }
            var image = source.GetComponent<UUI.Image>();
            if (image != null)
            {
                return image.color;
            }
            var guiText = source.GetComponent<GUIText>();
            if (guiText != null)
            {
                return guiText.color;
            }
            var guiTexture = source.GetComponent<GUITexture>();
            if (guiTexture != null)
            {
                return guiTexture.color;
            }
            return Color.black;
        }
    }
}
