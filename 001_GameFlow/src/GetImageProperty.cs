/*
 * Reads one chosen property of a UI Image into the _output Variable. The Image is resolved from
 * _sourceVar, with the _source field as fallback, which OnReset fills from the owner object.
 * Execute switches on _property and passes the matching Image member straight to SetValue, so the
 * value's type follows the member: FillAmount gives a float, PreserveAspect a bool, Sprite a
 * Sprite, and Canvas or RectTransform a component reference. Setup is empty, so every call reads
 * the current state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	/// @ingroup user_interface_actions
	/// @brief Get a property of the specified Image component.
	///
	/// @setting{setup}
	/// #lang param-source{UnityEngine.UI.Image}
	/// \param{enum:Property,enum-items:AvailableProperties,default:Color} Property
	/// @alang{en}Property to get from the Image.@endlang
	/// @alang{es}La propiedad a obtener de la imagen.@endlang
	/// @settingsetup
	/// @settingvar
	/// #lang param-source{UnityEngine.UI.Image}
	/// #lang param-output
	/// @settingvar
	[Help("en", "Get a property of the specified Image component.",
	      "es", "Lee una propiedad del componente Image especificado.")]
	[AddComponentMenu("GameFlow/Actions/Get Image Property")]
	public class GetImageProperty : Action, IExecutableInEditor
	{
		/// <summary>
		/// Kept in alphabetical order. Since Unity stores enum fields by integer value, adding a
		/// member in the middle shifts every saved selection after it.
		/// </summary>
		public enum Property
		{
			Canvas,
			CanvasRenderer,
			Color,
			DefaultMaterial,
			Depth,
			EventAlphaThreshold,
			FillAmount,
			FillCenter,
			FillClockwise,
			FillMethod,
			FillOrigin,
			FlexibleHeight,
			FlexibleWidth,
			HasBorder,
			LayoutPriority,
			MainTexture,
			Maskable,
			Material,
			MaterialForRendering,
			MinHeight,
			MinWidth,
			OverrideSprite,
			PixelsPerUnit,
			PreferredHeight,
			PreferredWidth,
			PreserveAspect,
			RectTransform,
			Sprite,
			Type
		}
		
		[SerializeField] Image _source;
		[SerializeField] Variable _sourceVar;
		/// <summary>
		/// No initializer, so new actions start at Canvas, the zero value.
		/// </summary>
		[SerializeField] Property _property;
		[SerializeField] Variable _output;
		
		protected override void OnReset()
		{
			// Defaults the source to the Image on this same GameObject, or null when it has none.
			_source = gameObject.GetComponent<Image>();
		}
		
		public override void Setup() {}
		
		public override void Execute()
		{
			// When no Image can be resolved, the call returns early and _output is left unchanged.
			Image source = _sourceVar.GetValueAsComponent(_source, typeof(Image)) as Image;
			if(source == null)
				 return;
			
			// There is no default branch, so a _property value outside the enum writes nothing.
			switch(_property)
			{
				case Property.Canvas:
					_output.SetValue(source.canvas);
					break;
				case Property.CanvasRenderer:
					_output.SetValue(source.canvasRenderer);
					break;
				case Property.Color:
					_output.SetValue(source.color);
					break;
				case Property.DefaultMaterial:
					_output.SetValue(source.defaultMaterial);
					break;
				case Property.Depth:
					_output.SetValue(source.depth);
					break;
				case Property.EventAlphaThreshold:
					_output.SetValue(source.eventAlphaThreshold);
					break;
				case Property.FillAmount:
					_output.SetValue(source.fillAmount);
					break;
				case Property.FillCenter:
					_output.SetValue(source.fillCenter);
					break;
				case Property.FillClockwise:
					_output.SetValue(source.fillClockwise);
					break;
				case Property.FillMethod:
					_output.SetValue(source.fillMethod);
					break;
				case Property.FillOrigin:
					// FillOrigin is read as the Image stores it, as an integer whose meaning
					// depends on FillMethod.
					_output.SetValue(source.fillOrigin);
					break;
				case Property.FlexibleHeight:
					_output.SetValue(source.flexibleHeight);
					break;
				case Property.FlexibleWidth:
					_output.SetValue(source.flexibleWidth);
					break;
				case Property.HasBorder:
					_output.SetValue(source.hasBorder);
					break;
				case Property.LayoutPriority:
					_output.SetValue(source.layoutPriority);
					break;
				case Property.MainTexture:
					_output.SetValue(source.mainTexture);
					break;
				case Property.Maskable:
					_output.SetValue(source.maskable);
					break;
				case Property.Material:
					// Material and MaterialForRendering are separate entries because a Graphic
					// exposes both its assigned material and the one actually sent to the
					// CanvasRenderer, and the two can differ.
					_output.SetValue(source.material);
					break;
				case Property.MaterialForRendering:
					_output.SetValue(source.materialForRendering);
					break;
				case Property.MinHeight:
					_output.SetValue(source.minHeight);
					break;
				case Property.MinWidth:
					_output.SetValue(source.minWidth);
					break;
				case Property.OverrideSprite:
					_output.SetValue(source.overrideSprite);
					break;
				case Property.PixelsPerUnit:
					_output.SetValue(source.pixelsPerUnit);
					break;
				case Property.PreferredHeight:
					_output.SetValue(source.preferredHeight);
					break;
				case Property.PreferredWidth:
					_output.SetValue(source.preferredWidth);
					break;
				case Property.PreserveAspect:
					_output.SetValue(source.preserveAspect);
					break;
				case Property.RectTransform:
					_output.SetValue(source.rectTransform);
					break;
				case Property.Sprite:
					_output.SetValue(source.sprite);
					break;
				case Property.Type:
					_output.SetValue(source.type);
					break;
			}
		}
	}
}
