/*
 * Checks a GameObject's tag against a string. The object and the tag each come from their own
 * Variable's GetValue, with the serialized field passed in.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Conditions/Tag")]
	[Help("en", "Evaluates the Tag of the specified @UnityManual{GameObject}.")]
	[Help("es", "Evalúa la etiqueta del @UnityManual{GameObject} especificado.")]
	public class TagCondition : Condition
	{
		#region Enums

		public enum Comparison
		{
			IsEqualTo = 0,
			IsNotEqualTo = 1
		}

		#endregion Enums

		#region Editor Variables

		[SerializeField]
		private GameObject _gameObject = null;

		[SerializeField]
#pragma warning disable 0414
		private Variable _gameObjectVar = null;
#pragma warning restore 0414

		[SerializeField]
		private Comparison _comparison = Comparison.IsEqualTo;

		[SerializeField]
#pragma warning disable 0414
		private Variable _tagVar = null;
#pragma warning restore 0414

		[SerializeField]
		private string _tag = "Untagged";

		#endregion Editor Variables

		#region Public Methods

		public override bool Evaluate()
		{
			// This local hides the component's own gameObject, so the test reads the configured
			// object, not the one carrying this component.
			GameObject gameObject = _gameObjectVar.GetValue(_gameObject) as GameObject;
			// A missing object gives false for IsNotEqualTo as well as for IsEqualTo.
			if (gameObject == null) { return false; }
			switch (_comparison)
			{
				// String == compares ordinally and with case, so "player" does not match "Player".
				case Comparison.IsEqualTo: return gameObject.tag == _tagVar.GetValue(_tag);
				case Comparison.IsNotEqualTo: return gameObject.tag != _tagVar.GetValue(_tag);
				default: return false;
			}
		}

		#endregion Public Methods
	}
}
