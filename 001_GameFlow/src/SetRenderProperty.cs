/*
 * Changes one field of Unity's global RenderSettings, chosen by _property, so it affects the
 * active scene as a whole rather than any object. Each value is read through _valueVar and is
 * given one of five serialized fields, each shared by every property of that type.
 */
using System;
using GameFlow;
using UnityEngine;

namespace GameFlow
{
    /// <summary>
    /// Sets a property of the global Render Settings.
    /// </summary>
    [AddComponentMenu("GameFlow/Actions/Set Render Property")]
    [Help("en", "Sets a property of the global Render Settings.")]
    [Help("es", "Modifica una propiedad de los ajustes globales de Render.")]
    public class SetRenderProperty : Action, IExecutableInEditor
    {
        public enum Property
        {
            AmbientLight,
            FlareFadeSpeed,
            FlareStrength,
            Fog,
            FogColor,
            FogDensity,
            FogEndDistance,
            FogMode,
            FogStartDistance,
            HaloStrength,
            Skybox
        }

        [SerializeField] private Property _property = Property.Fog;
        /// <summary>
        /// Shared by AmbientLight and FogColor.
        /// </summary>
        [SerializeField] private Color _colorValue = Color.white;
        [SerializeField] private FogMode _fogModeValue = FogMode.ExponentialSquared;
        /// <summary>
        /// Shared by all six float properties, so switching between them keeps the same number; the
        /// default of 1 applies to each.
        /// </summary>
        [SerializeField] private float _floatValue = 1.0f;
        [SerializeField] private Material _materialValue = null;
        /// <summary>
        /// Used only by the Fog case, which turns fog on or off.
        /// </summary>
        [SerializeField] private bool _toggleValue = true;
        [SerializeField] private Variable _valueVar;

        public override void Execute()
        {
            switch (_property)
            {
                case Property.AmbientLight:
                    RenderSettings.ambientLight = _valueVar.GetValue(_colorValue);
                    break;
                case Property.FlareFadeSpeed:
                    RenderSettings.flareFadeSpeed = _valueVar.GetValue(_floatValue);
                    break;
                case Property.FlareStrength:
                    RenderSettings.flareStrength = _valueVar.GetValue(_floatValue);
                    break;
                case Property.Fog:
                    RenderSettings.fog = _valueVar.GetValue(_toggleValue);
                    break;
                case Property.FogColor:
                    RenderSettings.fogColor = _valueVar.GetValue(_colorValue);
                    break;
                case Property.FogDensity:
                    RenderSettings.fogDensity = _valueVar.GetValue(_floatValue);
                    break;
                case Property.FogEndDistance:
                    RenderSettings.fogEndDistance = _valueVar.GetValue(_floatValue);
                    break;
                case Property.FogMode:
                    // Goes through the Enum overload and is cast back, so the variable must hold a
                    // FogMode value for the cast to succeed.
                    RenderSettings.fogMode = (FogMode)_valueVar.GetValue((Enum)_fogModeValue);
                    break;
                case Property.FogStartDistance:
                    RenderSettings.fogStartDistance = _valueVar.GetValue(_floatValue);
                    break;
                case Property.HaloStrength:
                    RenderSettings.haloStrength = _valueVar.GetValue(_floatValue);
                    break;
                case Property.Skybox:
                    // The as cast gives null when the variable holds a non-Material object, which
                    // clears the skybox.
                    RenderSettings.skybox = _valueVar.GetValue((UnityEngine.Object)_materialValue) as Material;
                    break;
            }
        }
    }
}
