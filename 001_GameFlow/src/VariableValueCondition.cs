/*
 * Compares a Variable's current value with a configured one, choosing the test from the variable's
 * dataType. Evaluate first follows one level of indirection, then takes the matching branch. Each
 * branch gets the comparison value by passing its serialized field to _valueVar.GetValue and reads
 * its operator from one of four comparison fields. Strings get ordering and substring tests,
 * integers and floats the six relational operators, objects equality and none checks, and every
 * other type equality only. Any case left unmatched breaks out to the final false.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Conditions/Variable Value")]
	[Help("en", "Evaluates the value of the specified variable.")]
	[Help("es", "Evalúa el valor de la variable especificada.")]
	public class VariableValueCondition : Condition
	{
		#region Enums

		/// <summary>
		/// Relational operators used by Integer and Float.
		/// </summary>
		public enum Comparison
		{
			IsEqualTo = 0,
			IsNotEqualTo = 1,
			IsGreaterThan = 2,
			IsGreaterThanOrEqualTo = 3,
			IsLessThan = 4,
			IsLessThanOrEqualTo = 5
		}

		/// <summary>
		/// Equality-only operators used by Tag, Layer, Boolean, Toggle, Vector2, Vector3, Rect,
		/// Color and Enum.
		/// </summary>
		public enum EqualComparison
		{
			IsEqualTo = 0,
			IsNotEqualTo = 1
		}

		/// <summary>
		/// Used only by Object; IsNone and IsNotNone ignore the comparison value.
		/// </summary>
		public enum ObjectComparison
		{
			IsEqualTo = 0,
			IsNotEqualTo = 1,
			IsNone = 2,
			IsNotNone = 3
		}

		/// <summary>
		/// Used only by String. Inside this class the name means this enum, so the .NET type has to
		/// be written as System.StringComparison.
		/// </summary>
		public enum StringComparison
		{
			IsEqualTo = 0,
			IsNotEqualTo = 1,
			IsGreaterThan = 2,
			IsGreaterThanOrEqualTo = 3,
			IsLessThan = 4,
			IsLessThanOrEqualTo = 5,
			Contains = 6,
			StartsWith = 7,
			EndsWith = 8
		}

		#endregion Enums

		#region Editor Variables

		[SerializeField]
		private Variable _variable = null;

		/// <summary>
		/// Each of the four comparison fields is read only by its own data types, so changing a
		/// variable's type makes a different field apply.
		/// </summary>
		[SerializeField]
		private Comparison _comparison;

		[SerializeField]
		private EqualComparison _equalComparison;

		[SerializeField]
		private ObjectComparison _objectComparison;

		[SerializeField]
		private StringComparison _stringComparison;

		[SerializeField]
		private string _stringValue;

		[SerializeField]
		private int _intValue = 0;

		[SerializeField]
		private float _floatValue = 0;

		[SerializeField]
		private bool _boolValue = false;

		[SerializeField]
		private Rect _rectValue = new Rect(0, 0, 0, 0);

		[SerializeField]
		private Vector2 _vector2Value = Vector2.zero;

		[SerializeField]
		private Vector3 _vector3Value = Vector3.zero;

		[SerializeField]
		private Color _colorValue;

		[SerializeField]
		private Object _objectValue = null;

		[SerializeField]
		private int _enumIntValue = 0;

		[SerializeField]
		private Variable _valueVar = null;

		/// <summary>
		/// Applies only to the String branch; Tag comparison stays case-sensitive.
		/// </summary>
		[SerializeField]
		private bool _caseSensitive = true;

		#endregion Editor Variables

		#region Public Methods

		public override bool Evaluate()
		{
			if (_variable == null) { return false; }
			// Follows one step of indirection; an indirect variable with no target makes the
			// condition false.
			Variable v = _variable.isIndirect ? _variable.indirection : _variable;
			if (v == null) { return false; }
			switch (v.dataType)
			{
				case DataType.String:
					{
						string value = _valueVar.GetValue(_stringValue);
						// Every string test honours _caseSensitive.
						System.StringComparison rule = _caseSensitive ? System.StringComparison.CurrentCulture : System.StringComparison.CurrentCultureIgnoreCase;
						switch (_stringComparison)
						{
							case StringComparison.IsEqualTo: return string.Equals(v.stringValue, value, rule);
							case StringComparison.IsNotEqualTo: return !string.Equals(v.stringValue, value, rule);
							// The ordering is the culture's, so "apple" < "banana" is true here.
							case StringComparison.IsGreaterThan: return string.Compare(v.stringValue, value, rule) > 0;
							case StringComparison.IsGreaterThanOrEqualTo: return string.Compare(v.stringValue, value, rule) >= 0;
							case StringComparison.IsLessThan: return string.Compare(v.stringValue, value, rule) < 0;
							case StringComparison.IsLessThanOrEqualTo: return string.Compare(v.stringValue, value, rule) <= 0;
							// Substring tests use the same rule. For example, "Hello" contains
							// "ELL" only when _caseSensitive is off.
							case StringComparison.Contains: return v.stringValue.IndexOf(value, rule) >= 0;
							case StringComparison.StartsWith: return v.stringValue.StartsWith(value, rule);
							case StringComparison.EndsWith: return v.stringValue.EndsWith(value, rule);
						}
						break;
					}
				case DataType.Tag:
					{
						string value = _valueVar.GetValue(_stringValue);
						switch (_equalComparison)
						{
							// CompareTo uses the current culture's case-sensitive order, so this
							// equality ignores _caseSensitive.
							case EqualComparison.IsEqualTo: return v.stringValue.CompareTo(value) == 0;
							case EqualComparison.IsNotEqualTo: return v.stringValue.CompareTo(value) != 0;
						}
						break;
					}
				case DataType.Integer:
					{
						int value = _valueVar.GetValue(_intValue);
						switch (_comparison)
						{
							case Comparison.IsEqualTo: return v.intValue == value;
							case Comparison.IsNotEqualTo: return v.intValue != value;
							case Comparison.IsGreaterThan: return v.intValue > value;
							case Comparison.IsGreaterThanOrEqualTo: return v.intValue >= value;
							case Comparison.IsLessThan: return v.intValue < value;
							case Comparison.IsLessThanOrEqualTo: return v.intValue <= value;
						}
						break;
					}
				case DataType.Layer:
					{
						int value = _valueVar.GetValue(_intValue);
						switch (_equalComparison)
						{
							case EqualComparison.IsEqualTo: return v.intValue == value;
							case EqualComparison.IsNotEqualTo: return v.intValue != value;
						}
						break;
					}
				case DataType.Float:
					{
						float value = _valueVar.GetValue(_floatValue);
						switch (_comparison)
						{
							// Floats are compared exactly, with no tolerance.
							case Comparison.IsEqualTo: return v.floatValue == value;
							case Comparison.IsNotEqualTo: return v.floatValue != value;
							case Comparison.IsGreaterThan: return v.floatValue > value;
							case Comparison.IsGreaterThanOrEqualTo: return v.floatValue >= value;
							case Comparison.IsLessThan: return v.floatValue < value;
							case Comparison.IsLessThanOrEqualTo: return v.floatValue <= value;
						}
						break;
					}
				case DataType.Boolean:
				case DataType.Toggle:
					{
						bool value = _valueVar.GetValue(_boolValue);
						switch (_equalComparison)
						{
							case EqualComparison.IsEqualTo: return v.boolValue == value;
							case EqualComparison.IsNotEqualTo: return v.boolValue != value;
						}
						break;
					}
				case DataType.Vector2:
					{
						Vector2 value = _valueVar.GetValue(_vector2Value);
						switch (_equalComparison)
						{
							case EqualComparison.IsEqualTo: return v.vector2Value == value;
							case EqualComparison.IsNotEqualTo: return v.vector2Value != value;
						}
						break;
					}
				case DataType.Vector3:
					{
						Vector3 value = _valueVar.GetValue(_vector3Value);
						switch (_equalComparison)
						{
							case EqualComparison.IsEqualTo: return v.vector3Value == value;
							case EqualComparison.IsNotEqualTo: return v.vector3Value != value;
						}
						break;
					}
				case DataType.Rect:
					{
						Rect value = _valueVar.GetValue(_rectValue);
						switch (_equalComparison)
						{
							case EqualComparison.IsEqualTo: return v.rectValue == value;
							case EqualComparison.IsNotEqualTo: return v.rectValue != value;
						}
						break;
					}
				case DataType.Color:
					{
						Color value = _valueVar.GetValue(_colorValue);
						switch (_equalComparison)
						{
							case EqualComparison.IsEqualTo: return v.colorValue == value;
							case EqualComparison.IsNotEqualTo: return v.colorValue != value;
						}
						break;
					}
				case DataType.Object:
					{
						// When the variable holds Variables or Parameters, the comparison target
						// is the _valueVar reference itself, not a value read through it.
						bool valueIsVariable = v.type == typeof(Variable) || v.type == typeof(Parameter);
						switch (_objectComparison)
						{
							case ObjectComparison.IsEqualTo: return valueIsVariable ? v.objectValue == _valueVar : v.objectValue == _valueVar.GetValue(_objectValue);
							case ObjectComparison.IsNotEqualTo: return valueIsVariable ? v.objectValue != _valueVar : v.objectValue != _valueVar.GetValue(_objectValue);
							// These check only whether the held object is null; no comparison
							// value is read.
							case ObjectComparison.IsNone: return v.objectValue == null;
							case ObjectComparison.IsNotNone: return v.objectValue != null;
						}
						break;
					}
				case DataType.Enum:
					{
						int value = 0;
						bool sameType = true;
						// Without _valueVar the stored integer is used and the types are taken to
						// match. With one, its enum type must equal the variable's type.
						if (_valueVar == null)
						{
							value = _enumIntValue;
						}
						else
						{
							sameType = v.type == _valueVar.type;
							// The value variable's enum becomes its underlying integer; for
							// example, a member declared as 3 becomes 3.
							value = System.Convert.ToInt32(_valueVar.enumValue);
						}
						switch (_equalComparison)
						{
							case EqualComparison.IsEqualTo: return sameType && System.Convert.ToInt32(v.enumValue) == value;
							// Mismatched types always count as not equal: type A holding 1 against
							// type B holding 1 gives false for IsEqualTo and true here.
							case EqualComparison.IsNotEqualTo: return !sameType || System.Convert.ToInt32(v.enumValue) != value;
						}
						break;
					}
			}
			// Reached by unmatched comparisons and by data types that have no branch.
			return false;
		}

		#endregion Public Methods
	}
}
