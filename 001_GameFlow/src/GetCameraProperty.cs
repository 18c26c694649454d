/*
 * Reads one chosen value from a Camera and stores it in an output Variable, as an action that can
 * also run in the editor. Execute picks the camera first. It uses the serialized reference, or the
 * bound variable when there is one. It then switches on the selected Property and passes the
 * camera's current value to the output's SetValue. Nothing is cached between runs, so each Execute
 * reads live camera state.
 */
using System;
using UnityEngine;

namespace GameFlow
{
    [AddComponentMenu("GameFlow/Actions/Get Camera Property")]
    [Help("en", "Gets a property of the specified @UnityManual{Camera} component.")]
    [Help("es", "Lee una propiedad del componente @UnityManual{Camera} especificado.")]
    public class GetCameraProperty : Action, IExecutableInEditor
    {
        /// <summary>
        /// Camera that is read when no variable is bound. It is also passed as the fallback to
        /// GetValueAsComponent when a variable is bound.
        /// </summary>
        [SerializeField] Camera _target;
        [SerializeField] Variable _targetVar;
        /// <summary>
        /// Selects which camera value Execute copies. Unity serializes enums by their integer
        /// value, so inserting or reordering Property members changes what existing assets read.
        /// </summary>
        [SerializeField] Property _property;
        /// <summary>
        /// Variable that receives the value read. The stored type follows the chosen property, for
        /// example a float for Aspect or a Color for BackgroundColor.
        /// </summary>
        [SerializeField] Variable _output;

        /// <summary>
        /// Choices for _property, which Execute maps to Camera members by case. Ortographic and
        /// OrtographicSize read orthographic and orthographicSize.
        /// </summary>
        public enum Property
        {
            ActualRenderingPath,
            Aspect,
            BackgroundColor,
            ClearFlags,
            CullingMask,
            Depth,
            DepthTextureMode,
            Enabled,
            EventMask,
            FarClipPlane,
            FieldOfView,
            HDR,
            LayerCullDistances,
            LayerCullSpherical,
            NearClipPlane,
            Ortographic,
            OrtographicSize,
            PixelHeight,
            PixelRect,
            PixelWidth,
            Rect,
            RenderingPath,
            StereoConvergence,
            StereoEnabled,
            StereoSeparation,
            TargetTexture,
            TransparencySortMode,
            UseOcclusionCulling,
            Velocity,
        }

        /// <summary>
        /// Defaults the target to Camera.main, the first enabled camera tagged MainCamera. This is
        /// null when no such camera exists.
        /// </summary>
        protected override void OnReset()
        {
            _target = Camera.main;
        }

        /// <summary>
        /// Needs no per-run preparation, because Execute resolves the camera again each time.
        /// </summary>
        public override void Setup()
        {
        }

        /// <summary>
        /// A bound _targetVar wins over the camera assigned directly.
        /// </summary>
        public override void Execute()
        {
            // Starts from the direct reference, so that reference is used when no variable is
            // bound.
            Camera target = _target;

            if (_targetVar != null)
            {
                // The as-cast turns any resolved value that is not a Camera into null, which the
                // following check then handles.
                target = _targetVar.GetValueAsComponent(_target, typeof(Camera)) as Camera;
            }

            // A missing or destroyed camera leaves the output unchanged instead of writing a
            // default value. Unity's overloaded == treats destroyed objects as null.
            if (target == null)
            {
                return;
            }

            // Each case writes the value in its own type. For example, Aspect stores the float
            // ratio of width to height, and CullingMask stores the int layer bitmask.
            switch (_property)
            {
                case Property.ActualRenderingPath:
                    // actualRenderingPath is the path the camera really uses. It can differ from
                    // the requested RenderingPath, read further down, when that path is not
                    // supported.
                    _output.SetValue(target.actualRenderingPath);
                    break;
                case Property.Aspect:
                    _output.SetValue(target.aspect);
                    break;
                case Property.BackgroundColor:
                    _output.SetValue(target.backgroundColor);
                    break;
                case Property.ClearFlags:
                    _output.SetValue(target.clearFlags);
                    break;
                case Property.CullingMask:
                    _output.SetValue(target.cullingMask);
                    break;
                case Property.Depth:
                    _output.SetValue(target.depth);
                    break;
                case Property.DepthTextureMode:
                    _output.SetValue(target.depthTextureMode);
                    break;
                case Property.Enabled:
                    _output.SetValue(target.enabled);
                    break;
                case Property.EventMask:
                    _output.SetValue(target.eventMask);
                    break;
                case Property.FarClipPlane:
                    _output.SetValue(target.farClipPlane);
                    break;
                case Property.FieldOfView:
                    _output.SetValue(target.fieldOfView);
                    break;
                case Property.HDR:
                    _output.SetValue(target.hdr);
                    break;
                case Property.LayerCullDistances:
                    break;
                case Property.LayerCullSpherical:
                    _output.SetValue(target.layerCullSpherical);
                    break;
                case Property.NearClipPlane:
                    _output.SetValue(target.nearClipPlane);
                    break;
                case Property.Ortographic:
                    _output.SetValue(target.orthographic);
                    break;
                case Property.OrtographicSize:
                    _output.SetValue(target.orthographicSize);
                    break;
                case Property.PixelHeight:
                    // pixelHeight is read by name through reflection, and the boxed result is
                    // converted to float before it is stored.
                    _output.SetValue(Convert.ToSingle(ReflectionUtils.GetPropertyValue(typeof(Camera), target, "pixelHeight")));
                    break;
                // PixelRect gives the viewport in pixels, while Rect below gives the same area in
                // normalized 0 to 1 coordinates.
                case Property.PixelRect:
                    _output.SetValue(target.pixelRect);
                    break;
                case Property.PixelWidth:
                    // Read the same way as pixelHeight: by name through reflection, then converted
                    // to float.
                    _output.SetValue(Convert.ToSingle(ReflectionUtils.GetPropertyValue(typeof(Camera), target, "pixelWidth")));
                    break;
                case Property.Rect:
                    _output.SetValue(target.rect);
                    break;
                case Property.RenderingPath:
                    _output.SetValue(target.renderingPath);
                    break;
                case Property.StereoConvergence:
                    _output.SetValue(target.stereoConvergence);
                    break;
                case Property.StereoEnabled:
                    _output.SetValue(target.stereoEnabled);
                    break;
                case Property.StereoSeparation:
                    _output.SetValue(target.stereoSeparation);
                    break;
                // targetTexture is null when the camera renders to the screen, and that null is
                // written to the output as is.
                case Property.TargetTexture:
                    _output.SetValue(target.targetTexture);
                    break;
                case Property.TransparencySortMode:
                    _output.SetValue(target.transparencySortMode);
                    break;
                case Property.UseOcclusionCulling:
                    _output.SetValue(target.useOcclusionCulling);
                    break;
                // velocity is the camera's world-space velocity, stored as a Vector3.
                case Property.Velocity:
                    _output.SetValue(target.velocity);
                    break;
            }
        }
    }
}
