/*
 * Compares a GameFlow List's Count with an integer using one of six relational operators. The
 * integer comes from passing the inspector number to _valueVar.GetValue. A missing list makes
 * Evaluate false for every operator.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Conditions/List Count")]
	[Help("en", "Evaluates the count of items of the specified list.")]
	[Help("es", "Evalúa el número de elementos de la lista especificada.")]
	public class ListCountCondition : Condition
	{
		#region Enums

		public enum Comparison
		{
			IsEqualTo = 0,
			IsNotEqualTo = 1,
			IsGreaterThan = 2,
			IsGreaterThanOrEqualTo = 3,
			IsLessThan = 4,
			IsLessThanOrEqualTo = 5
		}

		#endregion Enums

		#region Editor Variables

		[SerializeField]
		private List _list = null;

		[SerializeField]
#pragma warning disable 0414
		private Variable _listVar = null;
#pragma warning restore 0414

		[SerializeField]
		private Comparison _comparison = Comparison.IsEqualTo;

		[SerializeField]
		private int _intValue = 0;

		[SerializeField]
		private Variable _valueVar = null;

		#endregion Editor Variables

		#region Properties

		public int intValue { get { return _valueVar.GetValue(_intValue); } }
		public Variable valueVar { get { return _valueVar; } }

		#endregion Properties

		#region Public Methods

		public override bool Evaluate()
		{
			List list = _listVar.GetValue(_list) as List;
			if (list == null) { return false; }
			// Reads the same value that the intValue property returns.
			int value = _valueVar.GetValue(_intValue);
			switch (_comparison)
			{
				case Comparison.IsEqualTo: return list.Count == value;
				case Comparison.IsNotEqualTo: return list.Count != value;
				// Example: a list of 3 items against value 2 is true here and for
				// IsGreaterThanOrEqualTo and IsNotEqualTo, and false for the other three.
				case Comparison.IsGreaterThan: return list.Count > value;
				case Comparison.IsGreaterThanOrEqualTo: return list.Count >= value;
				case Comparison.IsLessThan: return list.Count < value;
				case Comparison.IsLessThanOrEqualTo: return list.Count <= value;
				default: return false;
			}
		}

		#endregion Public Methods
	}
}
