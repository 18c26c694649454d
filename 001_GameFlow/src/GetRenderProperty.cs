/*
 * Reads one of eleven global RenderSettings values, chosen by the serialized _property, and writes
 * it into the _output variable when Execute runs. No component reference is needed because
 * RenderSettings is static and applies to the active scene.
 */
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Render Property")]
    [Help("en", "Gets a property of the global Render Settings.")]
    [Help("es", "Lee una propiedad de los ajustes globales de Render.")]
    public class GetRenderProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Defines a Render Setting property.
        /// </summary>
        public enum Property
        {
            /// <summary>
            /// Unity serializes _property by its integer value, so adding a member anywhere but the
            /// end changes which setting saved actions read.
            /// </summary>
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


        #region Member Variables

        [SerializeField] private Variable _output;
        /// <summary>
        /// The other getters start at their first enum member, but a freshly added action here
        /// reads the fog on/off flag.
        /// </summary>
        [SerializeField] private Property _property = Property.Fog;

        #endregion


        /// <summary>
        /// Nothing is looked up on reset because the source is global.
        /// </summary>
        protected override void OnReset()
        {
        }


        /// <summary>
        /// Execute the action.
        /// </summary>
        public override void Execute()
        {
            switch(_property)
            {
                case Property.AmbientLight: _output.SetValue(RenderSettings.ambientLight); break;
                case Property.FlareFadeSpeed: _output.SetValue(RenderSettings.flareFadeSpeed); break;
                case Property.FlareStrength: _output.SetValue(RenderSettings.flareStrength); break;
                // The fog flag is the only value in this switch written through SetToggleValue;
                // every other case uses a SetValue overload.
                case Property.Fog: _output.SetToggleValue(RenderSettings.fog); break;
                case Property.FogColor: _output.SetValue(RenderSettings.fogColor); break;
                case Property.FogDensity: _output.SetValue(RenderSettings.fogDensity); break;
                case Property.FogEndDistance: _output.SetValue(RenderSettings.fogEndDistance); break;
                case Property.FogMode: _output.SetValue(RenderSettings.fogMode); break;
                case Property.FogStartDistance: _output.SetValue(RenderSettings.fogStartDistance); break;
                case Property.HaloStrength: _output.SetValue(RenderSettings.haloStrength); break;
                case Property.Skybox: _output.SetValue(RenderSettings.skybox); break;
            }
        }
    }
}
