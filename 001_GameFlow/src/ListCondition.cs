/*
 * Tests a GameFlow List for emptiness or for holding one value. Evaluate resolves the list by
 * passing the inspector field to _listVar.GetValue. For the membership tests,
 * ValueIsContainedInList chooses which typed value to search for from the list's own dataType.
 * Each typed property passes its serialized field to _valueVar.GetValue, so only the property that
 * matches the list's type is read.
 */
using UnityEngine;

namespace GameFlow
{
	[AddComponentMenu("GameFlow/Conditions/List")]
	[Help("en", "Evaluates properties and content of the specified list.")]
	[Help("es", "Evalúa propiedades y contenido de la lista especificada.")]
	public class ListCondition : Condition
	{
		#region Enums

		/// <summary>
		/// The values are set explicitly and stored as integers in _comparison, so renumbering
		/// would change what saved components mean.
		/// </summary>
		public enum Comparison
		{
			IsEmpty = 0,
			IsNotEmpty = 1,
			Contains = 2,
			DoesNotContain = 3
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
		private Comparison _comparison;

		[SerializeField]
		private string _stringValue;

		[SerializeField]
		private int _intValue = 0;

		[SerializeField]
		private float _floatValue = 0;

		[SerializeField]
		private bool _boolValue = false;

		[SerializeField]
		private Vector2 _vector2Value = Vector2.zero;

		[SerializeField]
		private Vector3 _vector3Value = Vector3.zero;

		[SerializeField]
		private Rect _rectValue = new Rect(0, 0, 0, 0);

		[SerializeField]
		private Color _colorValue;

		[SerializeField]
		private Object _objectValue = null;

		[SerializeField]
		private int _enumIntValue = 0;

		[SerializeField]
		private Variable _valueVar = null;

		#endregion Editor Variables

		#region Properties

		public string stringValue { get { return _valueVar.GetValue(_stringValue); } }
		public int intValue { get { return _valueVar.GetValue(_intValue); } }
		public float floatValue { get { return _valueVar.GetValue(_floatValue); } }
		public bool boolValue { get { return _valueVar.GetValue(_boolValue); } }
		public Vector2 vector2Value { get { return _valueVar.GetValue(_vector2Value); } }
		public Vector3 vector3Value { get { return _valueVar.GetValue(_vector3Value); } }
		public Rect rectValue { get { return _valueVar.GetValue(_rectValue); } }
		public Color colorValue { get { return _valueVar.GetValue(_colorValue); } }
		public Object objectValue { get { return _valueVar.GetValue(_objectValue); } }
		public int enumIntValue { get { return _valueVar.GetValue(_enumIntValue); } }
		public Variable valueVar { get { return _valueVar; } }

		#endregion Properties

		#region Public Methods

		public override bool Evaluate()
		{
			List list = _listVar.GetValue(_list) as List;
			// A missing list makes every comparison false, including IsEmpty and DoesNotContain.
			if (list == null) { return false; }
			switch (_comparison)
			{
				// Count <= 0 and Count > 0 cover every count, so IsEmpty and IsNotEmpty are exact
				// opposites.
				case Comparison.IsEmpty: return list.Count <= 0;
				case Comparison.IsNotEmpty: return list.Count > 0;
				case Comparison.Contains: return ValueIsContainedInList(list);
				case Comparison.DoesNotContain: return !ValueIsContainedInList(list);
				default: return false;
			}
		}

		#endregion Public Methods

		#region Private Methods

		private bool ValueIsContainedInList(List list)
		{
			// Kinds that share a storage type share a case: Tag is searched as a string, Layer as
			// an int and Toggle as a bool.
			switch (list.dataType)
			{
				case DataType.String:
				case DataType.Tag:
					return list.Contains(stringValue);

				case DataType.Integer:
				case DataType.Layer:
					return list.Contains(intValue);

				case DataType.Float:
					return list.Contains(floatValue);

				case DataType.Boolean:
				case DataType.Toggle:
					return list.Contains(boolValue);

				case DataType.Vector2:
					return list.Contains(vector2Value);

				case DataType.Vector3:
					return list.Contains(vector3Value);

				case DataType.Rect:
					return list.Contains(rectValue);

				case DataType.Color:
					return list.Contains(colorValue);

				case DataType.Object:
					return list.Contains(objectValue);

				case DataType.Enum:
					// Builds an enum of type list.type from the stored integer. For example, with
					// enumIntValue 2 it searches for the member whose underlying value is 2.
					return list.Contains((System.Enum)System.Enum.ToObject(list.type, enumIntValue));

				// A dataType with no case here never counts as contained, so DoesNotContain gives
				// true for it.
				default: return false;
			}
		}

		#endregion Private Methods
	}
}
