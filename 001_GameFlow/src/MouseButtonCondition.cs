/*
 * Checks one mouse button's state by passing the button to one of four static queries on
 * MouseButtonController, chosen by the comparison. The button property casts the result of
 * _buttonVar.GetValue on the serialized field back to MouseButton.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Conditions/Mouse Button")]
	[Help("en", "Evaluates whether a specific mouse button is or has just been pressed.")]
	[Help("es", "Evalúa si el boton de ratón especificado es o acaba de ser pulsado.")]
	public class MouseButtonCondition : Condition
	{
		#region Enums

		public enum Comparison
		{
			IsDown = 0,
			IsJustDown = 1,
			IsUp = 2,
			IsJustUp = 3
		}

		#endregion Enums

		#region Editor Variables

		[SerializeField]
		private MouseButton _button;

		[SerializeField]
#pragma warning disable 0414
		private Variable _buttonVar = null;
#pragma warning restore 0414

		/// <summary>
		/// A newly added component tests IsJustDown until this is changed in the inspector.
		/// </summary>
		[SerializeField]
		private Comparison _comparison = Comparison.IsJustDown;

		#endregion Editor Variables

		#region Properties

		public MouseButton button { get { return (MouseButton)_buttonVar.GetValue(_button); } }

		#endregion Properties

		#region Public Methods

		public override bool Evaluate()
		{
			switch (_comparison)
			{
				case Comparison.IsDown: return MouseButtonController.IsButtonDown(button);
				case Comparison.IsJustDown: return MouseButtonController.IsButtonJustDown(button);
				case Comparison.IsUp: return MouseButtonController.IsButtonUp(button);
				case Comparison.IsJustUp: return MouseButtonController.IsButtonJustUp(button);
				default: return false;
			}
		}
		#endregion Public Methods
	}
}
