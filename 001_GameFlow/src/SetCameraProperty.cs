/*
 * Changes one property of a Camera selected by _property. Execute starts from the inspector camera
 * and replaces it with the result of _targetVar.GetValueAsComponent when a target variable is set.
 * It returns if no camera results, then writes the value _valueVar.GetValue gives for the case's
 * inspector field. Value fields are shared by type, so a single float, bool, Color, clear-flags
 * value and Rect serve all the cases. OnReset defaults to Camera.main with a black background
 * color.
 */
using UnityEngine;

#pragma warning disable 0618

namespace GameFlow
{
	/// <summary>
	/// Sets a property of the specified @UnityManual{Camera}.
	/// </summary>
	[Help("es", "Modifica una propiedad de la @UnityManual{Camera} especificada.")]
	[UnityEngine.AddComponentMenu("GameFlow/Actions/Set Camera Property")]
	[Help("en", "Sets a property of the specified @UnityManual{Camera}.")]
	public class SetCameraProperty : Action, IExecutableInEditor {
	
		public enum Property {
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
			PixelRect,
			Rect,
			RenderingPath,
			StereoConvergence,
			StereoSeparation,
			TargetTexture,
			TransparencySortMode,
			UseOcclusionCulling,
		}
		
		[UnityEngine.SerializeField]
		private UnityEngine.Camera _target;
		[UnityEngine.SerializeField]
		private Variable _targetVar;
		[UnityEngine.SerializeField]
		private SetCameraProperty.Property _property;
		/// <summary>
		/// Serves every float case: Aspect, Depth, FarClipPlane, FieldOfView, NearClipPlane,
		/// OrtographicSize, StereoConvergence and StereoSeparation, so switching _property keeps
		/// the number entered before.
		/// </summary>
		[UnityEngine.SerializeField]
		private float _floatValue;
		/// <summary>
		/// Serves Enabled, HDR, LayerCullSpherical, Ortographic and UseOcclusionCulling.
		/// </summary>
		[UnityEngine.SerializeField]
		private bool _boolValue;
		[UnityEngine.SerializeField]
		private UnityEngine.Color _colorValue;
		[UnityEngine.SerializeField]
		private UnityEngine.CameraClearFlags _clearFlagsValue;
		/// <summary>
		/// Shared by PixelRect, measured in pixels, and Rect, measured in viewport fractions from 0
		/// to 1; a Rect of (0, 0, 0.5, 1) fills the left half of the screen, while the same numbers
		/// as a PixelRect cover half a pixel.
		/// </summary>
		[UnityEngine.SerializeField]
		private UnityEngine.Rect _rectValue;
		[UnityEngine.SerializeField]
		private Variable _valueVar;
		
		protected override void OnReset() {
			// Camera.main is the first enabled camera tagged MainCamera and is null when there is
			// none.
			this._target = UnityEngine.Camera.main;
			this._colorValue = UnityEngine.Color.black;
		}
		
		public override void Execute() {
			// Get the target camera
			UnityEngine.Camera cam = this._target;
			// A bound variable wins over the inspector camera.
			if (this._targetVar != null) {
				cam = this._targetVar.GetValueAsComponent(this._target, typeof(Camera)) as Camera;
			}
			// Covers both an empty inspector field and a variable that resolves to something other
			// than a Camera, since 'as' yields null in that case.
			if (cam == null) {
				return;
			}
			// Control the properties of the camera with a switch statement
			switch (this._property) {
				case Property.Aspect:
					cam.aspect = this._valueVar.GetValue(this._floatValue);
					break;
					
				case Property.BackgroundColor:
					cam.backgroundColor = this._valueVar.GetValue (this._colorValue);
					break;
					
				case Property.ClearFlags:
					cam.clearFlags = (CameraClearFlags)this._valueVar.GetValue((System.Enum)this._clearFlagsValue);
					break;
					
				case Property.CullingMask:
					break;
					
				case Property.Depth:
					// Cameras render in ascending depth order, so a camera with depth 1 draws over
					// one with depth 0.
					cam.depth = this._valueVar.GetValue(this._floatValue);
					break;
					
				case Property.DepthTextureMode:
					break;
					
				case Property.Enabled:
					cam.enabled = this._valueVar.GetValue(this._boolValue);
					break;
					
				case Property.EventMask:
					break;
					
				case Property.FarClipPlane:
					cam.farClipPlane = this._valueVar.GetValue(this._floatValue);
					break;
					
				case Property.FieldOfView:
					cam.fieldOfView = this._valueVar.GetValue(this._floatValue);
					break;
					
				case Property.HDR:
					cam.hdr = this._valueVar.GetValue(this._boolValue);
					break;
					
				case Property.LayerCullDistances:
					break;
					
				case Property.LayerCullSpherical:
					cam.layerCullSpherical = this._valueVar.GetValue(this._boolValue);
					break;
					
				case Property.NearClipPlane:
					cam.nearClipPlane = this._valueVar.GetValue(this._floatValue);
					break;
					
				case Property.Ortographic:
					cam.orthographic = this._valueVar.GetValue(this._boolValue);
					break;
					
				case Property.OrtographicSize:
					cam.orthographicSize = this._valueVar.GetValue(this._floatValue);
					break;
					
				case Property.PixelRect:
					cam.pixelRect = this._valueVar.GetValue(this._rectValue);
					break;
					
				case Property.Rect:
					cam.rect = this._valueVar.GetValue(this._rectValue);
					break;
					
				case Property.RenderingPath:
					break;
					
				case Property.StereoConvergence:
					cam.stereoConvergence = this._valueVar.GetValue(this._floatValue);
					break;
					
				case Property.StereoSeparation:
					cam.stereoSeparation = this._valueVar.GetValue(this._floatValue);
					break;
					
				case Property.TargetTexture:
					break;
					
				case Property.TransparencySortMode:
					break;
					
				case Property.UseOcclusionCulling:
					cam.useOcclusionCulling = this._valueVar.GetValue(this._boolValue);
					break;
		
			}
		}
	}
}
