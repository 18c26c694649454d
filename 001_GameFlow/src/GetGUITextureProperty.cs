/*
 * Reads one chosen property of a GUITexture into the _output Variable, following the same pattern
 * as the GUIText action. _targetVar resolves the component with _target as fallback, OnReset fills
 * _target from the owner object, and Execute switches on _property.
 */
using UnityEngine;

namespace GameFlow
{
	/// @ingroup user_interface_actions
	/// @brief Get a property of the specified GUITexture component.
	///
	/// @setting{setup}
	/// #lang param-value{GameFlow.GUITexture}
	/// \param{enum:PropertyType,enum-items:AvailableProperties,default:Texture} Property
	/// @alang{en}Property to change.@endlang
	/// @alang{es}Propiedad que va a obtener la acción.@endlang
	/// @settingsetup
	///
	/// @settingvar
	/// #lang param-target{GameFlow.GUITexture}
	/// #lang param-stored-output
	/// @settingvar
	[AddComponentMenu("GameFlow/Actions/Get GUITexture Property")]
	[Help("en", "Get a property of the specified GUITexture component.",
		"es", "Lee una propiedad del componente GUITexture especificado.")]
	public class GetGUITextureProperty : Action, IExecutableInEditor
	{
		
		/// <summary>
		/// Members are serialized by integer value, so their order must stay fixed for existing
		/// saved actions.
		/// </summary>
		public enum Property
		{
			Border,
			Color,
			Enabled,
			InstanceID,
			PixelInset,
			ScreenRect,
			Texture,
		}
		
		[SerializeField] GUITexture _target;
		[SerializeField] Variable _targetVar;
		
		[SerializeField] Variable _output;
		
		[SerializeField] Property _property = Property.Texture;


		protected override void OnReset()
		{
			// Picks up the GUITexture on the same GameObject, if any, so a freshly added action
			// targets its own object by default.
			_target = GetComponent<GUITexture>();
		}
		
		
		public override void Setup()
		{
			// Nothing to setup
		}
		
		
		public override void Execute()
		{
			GUITexture target = _targetVar.GetValueAsComponent(_target, typeof(GUITexture)) as GUITexture;
			// A missing GUITexture ends the call with _output untouched.
			if (target == null) return;
			
			switch (_property)
			{
				case Property.Border:
					break;
				case Property.Color:
					_output.SetValue(target.color);
					break;
				case Property.Enabled:
					_output.SetValue(target.enabled);
					break;
				case Property.InstanceID:
					_output.SetValue(target.GetInstanceID());
					break;
				case Property.PixelInset:
					_output.SetValue(target.pixelInset);
					break;
				case Property.ScreenRect:
					// ScreenRect is computed by calling GetScreenRect each time rather than read
					// from a stored field.
					_output.SetValue(target.GetScreenRect());
					break;
				case Property.Texture:
					_output.SetValue(target.texture);
					break;
				
				default:
					break;
			}
		}
	}
}
