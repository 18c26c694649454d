/*
 * Reads one chosen property of a GUIText and writes it into the _output Variable. The GUIText
 * comes from _targetVar, resolved as a component together with the _target fallback field, which
 * OnReset fills with the owner object's own GUIText. Execute does all the work in one switch on
 * _property. Setup has nothing to prepare, so each call reads the current value afresh.
 */
using UnityEngine;

namespace GameFlow
{
	/// @ingroup user_interface_actions
	/// @brief Get a property of the specified GUIText component.
	///
	/// @setting{setup}
	/// #lang param-value{GameFlow.GUIText}
	/// \param{enum:PropertyType,enum-items:AvailableProperties,default:Alignment} Property
	/// @alang{en}Property to change.@endlang
	/// @alang{es}Propiedad que va a obtener la acción.@endlang
	/// @settingsetup
	///
	/// @settingvar
	/// #lang param-target{GameFlow.GUIText}
	/// #lang param-stored-output
	/// @settingvar
	[AddComponentMenu("GameFlow/Actions/Get GUIText Property")]
	[Help("en", "Get a property of the specified GUIText component.",
		"es", "Lee una propiedad del componente GUIText especificado.")]
	public class GetGUITextProperty : Action, IExecutableInEditor
	{
		
		/// <summary>
		/// Unity serializes enum fields by integer value, so inserting or reordering members would
		/// change which property an already saved _property selects.
		/// </summary>
		public enum Property
		{
			Alignment,
			Anchor,
			Color,
			Enabled,
			Font,
			FontSize,
			FontStyle,
			InstanceID,
			LineSpacing,
			Material,
			PixelOffset,
			RichText,
			ScreenRect,
			TabSize,
			Text,
		}
		
		[SerializeField] GUIText _target;
		[SerializeField] Variable _targetVar;
		
		[SerializeField] Variable _output;
		
		/// <summary>
		/// Text is the default when the component is first added.
		/// </summary>
		[SerializeField] Property _property = Property.Text;


		protected override void OnReset()
		{
			_target = gameObject.GetComponent<GUIText>();
		}
		
		
		public override void Setup()
		{
			// Nothing to setup
		}
		
		
		public override void Execute()
		{
			// If no GUIText can be resolved, Execute returns without writing anything, so _output
			// keeps its previous value.
			GUIText target = _targetVar.GetValueAsComponent(_target, typeof(GUIText)) as GUIText;
			if (target == null) return;
			
			switch (_property)
			{
				case Property.Alignment:
					_output.SetValue(target.alignment);
					break;
				case Property.Anchor:
					_output.SetValue(target.anchor);
					break;
				case Property.Color:
					_output.SetValue(target.color);
					break;
				case Property.Enabled:
					_output.SetValue(target.enabled);
					break;
				case Property.Font:
					_output.SetValue(target.font);
					break;
				case Property.FontSize:
					_output.SetValue(target.fontSize);
					break;
				case Property.FontStyle:
					_output.SetValue(target.fontStyle);
					break;
				// InstanceID and ScreenRect come from method calls (GetInstanceID, GetScreenRect)
				// rather than fields. The other cases map to same-named GUIText members.
				case Property.InstanceID:
					_output.SetValue(target.GetInstanceID());
					break;
				case Property.LineSpacing:
					_output.SetValue(target.lineSpacing);
					break;
				case Property.Material:
					_output.SetValue(target.material);
					break;
				case Property.PixelOffset:
					_output.SetValue(target.pixelOffset);
					break;
				case Property.RichText:
					_output.SetValue(target.richText);
					break;
				case Property.ScreenRect:
					_output.SetValue(target.GetScreenRect());
					break;
				case Property.TabSize:
					_output.SetValue(target.tabSize);
					break;
				case Property.Text:
					_output.SetValue(target.text);
					break;
				
				default:
					break;
			}
		}
	}
}
