/*
 * Writes one property of a UI Image when the action executes, chosen by _property from a fixed
 * list of thirteen. The target property resolves the Image through _targetVar. Each case then
 * hands its own serialized field to _valueVar.GetValue and assigns the result, so only the field
 * paired with the chosen property has any effect. A missing target makes Execute return without
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace GameFlow
{
	[Help("en", "Modifies the value of a property of the specified Image component.")]
	[Help("es", "Modifica el valor de una propiedad del componente Image especificado.")]
	[AddComponentMenu("GameFlow/Actions/Set Image Property")]
	public class SetImageProperty : GameFlow.Action, IExecutableInEditor
	{
		public enum Property
		{
			Color,
			EventAlphaThreshold,
			FillAmount,
			FillCenter,
			FillClockwise,
			FillMethod,
			FillOrigin,
			Maskable,
			Material,
			OverrideSprite,
			PreserveAspect,
			Sprite,
			Type
		}

		[SerializeField]
		private Image _target;
		[SerializeField]
		private Variable _targetVar;
		[SerializeField]
		private Property _property;
		[SerializeField]
		private Color _colorValue;
		[SerializeField]
		private float _eventAlphaThresholdValue;
		[SerializeField]
		private float _fillAmountValue;
		[SerializeField]
		private bool _fillCenterValue;
		[SerializeField]
		private bool _fillClockwiseValue;
		[SerializeField]
		private Image.FillMethod _fillMethodValue;
		[SerializeField]
		private int _fillOriginValue;
		[SerializeField]
		private bool _maskableValue;
		[SerializeField]
		private Material _materialValue;
		[SerializeField]
		private Sprite _overrideSpriteValue;
		[SerializeField]
		private bool _preserveAspectValue;
		[SerializeField]
		private Sprite _spriteValue;
		[SerializeField]
		private Image.Type _typeValue;
		[SerializeField]
		private Variable _valueVar;

		/// <summary>
		/// Resolves the Image with GetValueAsComponent from the serialized _target and the Image
		/// type; the as cast yields null when the result is not an Image.
		/// </summary>
		public Image target
		{
			get
			{
				return _targetVar.GetValueAsComponent(_target, typeof(Image)) as Image;
			}
		}

		/// <summary>
		/// On reset, the target defaults to an Image on the same GameObject, or to null when there
		/// is none.
		/// </summary>
		protected override void OnReset()
		{
			_target = gameObject.GetComponent<Image>();
		}

		/// <summary>
		/// Nothing needs preparing before Execute.
		/// </summary>
		public override void Setup()
		{
		}

		public override void Execute()
		{
			Image image = target;
			if (image == null)
			{
				return;
			}

			switch (_property)
			{
				case Property.Color:
					image.color = _valueVar.GetValue(_colorValue);
					break;
				case Property.EventAlphaThreshold:
					image.eventAlphaThreshold = _valueVar.GetValue(_eventAlphaThresholdValue);
					break;
				case Property.FillAmount:
					image.fillAmount = _valueVar.GetValue(_fillAmountValue);
					break;
				case Property.FillCenter:
					image.fillCenter = _valueVar.GetValue(_fillCenterValue);
					break;
				case Property.FillClockwise:
					image.fillClockwise = _valueVar.GetValue(_fillClockwiseValue);
					break;
				case Property.FillMethod:
					// The cast turns the value returned by GetValue back into the Image.FillMethod
					// type that the property expects.
					image.fillMethod = (Image.FillMethod) _valueVar.GetValue(_fillMethodValue);
					break;
				case Property.FillOrigin:
					// The integer is read according to the current fillMethod, so the same number
					// names a different origin for horizontal, vertical and radial fills.
					image.fillOrigin = _valueVar.GetValue(_fillOriginValue);
					break;
				case Property.Maskable:
					image.maskable = _valueVar.GetValue(_maskableValue);
					break;
				case Property.Material:
					// An object of another type becomes null through as, which clears the assigned
					// material instead of keeping the old one.
					image.material = _valueVar.GetValue(_materialValue) as Material;
					break;
				case Property.OverrideSprite:
					image.overrideSprite = _valueVar.GetValue(_overrideSpriteValue) as Sprite;
					break;
				case Property.PreserveAspect:
					image.preserveAspect = _valueVar.GetValue(_preserveAspectValue);
					break;
				case Property.Sprite:
					image.sprite = _valueVar.GetValue(_spriteValue) as Sprite;
					break;
				case Property.Type:
					image.type = (Image.Type) _valueVar.GetValue(_typeValue);
					break;
			}
		}
	}
}
