/*
 * Keeps one backing field per data type and lets dataType pick which one is live, while the others
 * keep stale values. Each typed getter reads its own field when the types match, and otherwise
 * converts the value from GetValueAsObject through DataTypeUtils. Each setter goes through Store,
 * which converts to the variable's own type and writes the live field. Store then sends a
 * VariableChangeEvent to the registered listeners, but only when the value read back differs from
 * before. On Reset the variable registers with the Variables component of its GameObject, creating
 * it if needed, and gets a default id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A named value of one data type. Reading it as another type converts the value; writing it
	/// converts to the variable's own type. A change is sent to the listeners as a
	/// <see cref="VariableChangeEvent"/>.
	/// </summary>
	[AddComponentMenu("GameFlow/Data/Variable")]
	[Help("en", "Defines a variable of the specified type.")]
	[Help("es", "Define una variable del tipo especificado.")]
	public class Variable : DataItem, IEventDispatcher, IIdentifiable
	{
		[SerializeField]
		private string _id = string.Empty;

		/// <summary>
		/// Chooses the live backing field and the conversion target of every write.
		/// </summary>
		[SerializeField]
		private DataType _dataType;

		/// <summary>
		/// Consulted for Enum and for data types without a fixed type; enumValue needs it to be an
		/// enum type.
		/// </summary>
		[SerializeField]
		private Type _type;

		[SerializeField]
		private bool _isPrivate;

		[SerializeField]
		private bool _isReadOnly;

		/// <summary>
		/// An indirect variable holds another variable as its object value and stands for it.
		/// </summary>
		[SerializeField]
		private bool _isIndirect;

		/// <summary>
		/// Enum variables share _intValue with Integer and Layer; Tag shares _stringValue, and
		/// Toggle shares _boolValue.
		/// </summary>
		[SerializeField]
		private string _stringValue = string.Empty;
		[SerializeField]
		private int _intValue;
		[SerializeField]
		private float _floatValue;
		[SerializeField]
		private bool _boolValue;
		[SerializeField]
		private Vector2 _vector2Value;
		[SerializeField]
		private Vector3 _vector3Value;
		[SerializeField]
		private Rect _rectValue;
		[SerializeField]
		private Color _colorValue;
		[SerializeField]
		private UnityEngine.Object _objectValue;

		/// <summary>
		/// Not serialized, so listeners are kept only at run time and never saved with the
		/// component.
		/// </summary>
		[NonSerialized]
		protected List<UnityEngine.Object> _changeListeners = new List<UnityEngine.Object>();

		public string id
		{
			get { return _id; }
			set { _id = value; }
		}

		public DataType dataType
		{
			get { return _dataType; }
			set { _dataType = value; }
		}

		/// <summary>
		/// The type of an object or enum value.
		/// </summary>
		public Type type
		{
			get { return _type; }
			set { _type = value; }
		}

		public bool isPrivate
		{
			get { return _isPrivate; }
		}

		public bool isReadOnly
		{
			get { return _isReadOnly; }
		}

		public bool isIndirect
		{
			get { return _isIndirect; }
		}

		/// <summary>
		/// The variable that an indirect variable stands for.
		/// </summary>
		public Variable indirection
		{
			// Null for a direct variable, and also when the object value is not a Variable.
			get { return _isIndirect ? _objectValue as Variable : null; }
		}

		/// <summary>
		/// Like DataItem's, and the variable also joins the Variables container of its object.
		/// </summary>
		private void Reset()
		{
			HideInInspector();
			// Runs before OnReset, so the variable is already in its container when the default id
			// is assigned.
			SetContainer();
			DoNotDestroyOrphan = true;
			SetResetFlag();
			OnReset();
		}

		private void SetContainer()
		{
			// An already attached variable is left alone, so calling Reset again does not register
			// it twice.
			if (container != null)
			{
				return;
			}

			Variables variables = gameObject.GetComponent<Variables>();
			if (variables == null)
			{
				variables = gameObject.AddComponent<Variables>();
			}

			// The membership check keeps the list free of duplicates, and VariableAdded runs only
			// for a first registration.
			if (!variables.GetVariables().Contains(this))
			{
				variables.GetVariables().Add(this);
				variables.VariableAdded(this);
			}

			container = variables;
		}

		protected override void OnReset()
		{
			// Only an empty id is replaced, so an id chosen earlier survives.
			if (_id == string.Empty)
			{
				_id = GetDefaultId();
			}
		}

		public virtual string GetDefaultId()
		{
			// Random.Range with ints excludes the upper bound, so ids run from Variable1000 to
			// Variable9998.
			return "Variable" + UnityEngine.Random.Range(1000, 9999);
		}

		public virtual Type GetVariableType()
		{
			switch (dataType)
			{
				case DataType.String:
				case DataType.Tag:
					return typeof(string);
				case DataType.Integer:
				case DataType.Layer:
					return typeof(int);
				case DataType.Float:
					return typeof(float);
				case DataType.Boolean:
				case DataType.Toggle:
					return typeof(bool);
				case DataType.Vector2:
					return typeof(Vector2);
				case DataType.Vector3:
					return typeof(Vector3);
				case DataType.Rect:
					return typeof(Rect);
				case DataType.Color:
					return typeof(Color);
				default:
					// Enum, Object and any other data type report the recorded type, which may be
					// null.
					return type;
			}
		}

		public bool IsNumeric()
		{
			return dataType == DataType.Integer || dataType == DataType.Float;
		}

		/// <summary>
		/// The value in the variable's own type.
		/// </summary>
		public object GetValueAsObject()
		{
			switch (dataType)
			{
				case DataType.String:
				case DataType.Tag:
					return stringValue;
				case DataType.Integer:
				case DataType.Layer:
					return intValue;
				case DataType.Float:
					return floatValue;
				case DataType.Boolean:
				case DataType.Toggle:
					return boolValue;
				case DataType.Vector2:
					return vector2Value;
				case DataType.Vector3:
					return vector3Value;
				case DataType.Rect:
					return rectValue;
				case DataType.Color:
					return colorValue;
				case DataType.Enum:
					return enumValue;
				default:
					// Goes through the virtual getters, so a subclass override changes what Store
					// compares.
					return objectValue;
			}
		}

		private bool Is(params DataType[] dataTypes)
		{
			// For example, a Layer variable passes Is(Integer, Layer, Enum) and so reads _intValue
			// directly.
			return Array.IndexOf(dataTypes, dataType) >= 0;
		}

		/// <summary>
		/// Stores the value converted to the variable's own type, and tells the listeners if it
		/// changed.
		/// </summary>
		private void Store(object value)
		{
			// Read before the write so the comparison below sees the old value; boxed values
			// compare by value, so setting 5 on an Integer holding 5 sends no event.
			object before = GetValueAsObject();
			object converted = DataTypeUtils.Convert(value, dataType);

			switch (dataType)
			{
				case DataType.String:
				case DataType.Tag:
					_stringValue = (string)converted;
					break;
				case DataType.Integer:
				case DataType.Layer:
				// An enum value is stored as its number, and enumValue rebuilds it from the
				// recorded type.
				case DataType.Enum:
					_intValue = (int)converted;
					break;
				case DataType.Float:
					_floatValue = (float)converted;
					break;
				case DataType.Boolean:
				case DataType.Toggle:
					_boolValue = (bool)converted;
					break;
				case DataType.Vector2:
					_vector2Value = (Vector2)converted;
					break;
				case DataType.Vector3:
					_vector3Value = (Vector3)converted;
					break;
				case DataType.Rect:
					_rectValue = (Rect)converted;
					break;
				case DataType.Color:
					_colorValue = (Color)converted;
					break;
				case DataType.Object:
					_objectValue = (UnityEngine.Object)converted;
					break;
			}

			// The static Equals also handles a null before or after, as with an empty object slot.
			if (!Equals(before, GetValueAsObject()))
			{
				DispatchChangeEvent();
			}
		}

		public virtual string stringValue
		{
			get { return Is(DataType.String, DataType.Tag) ? _stringValue : (string)DataTypeUtils.Convert(GetValueAsObject(), DataType.String); }
			set { Store(value); }
		}

		public virtual int intValue
		{
			// An Enum variable reads as its raw number here, without conversion.
			get { return Is(DataType.Integer, DataType.Layer, DataType.Enum) ? _intValue : (int)DataTypeUtils.Convert(GetValueAsObject(), DataType.Integer); }
			set { Store(value); }
		}

		public virtual float floatValue
		{
			get { return Is(DataType.Float) ? _floatValue : (float)DataTypeUtils.Convert(GetValueAsObject(), DataType.Float); }
			set { Store(value); }
		}

		public virtual bool boolValue
		{
			get { return Is(DataType.Boolean, DataType.Toggle) ? _boolValue : (bool)DataTypeUtils.Convert(GetValueAsObject(), DataType.Boolean); }
			set { Store(value); }
		}

		public virtual Vector2 vector2Value
		{
			get { return Is(DataType.Vector2) ? _vector2Value : (Vector2)DataTypeUtils.Convert(GetValueAsObject(), DataType.Vector2); }
			set { Store(value); }
		}

		public virtual Vector3 vector3Value
		{
			get { return Is(DataType.Vector3) ? _vector3Value : (Vector3)DataTypeUtils.Convert(GetValueAsObject(), DataType.Vector3); }
			set { Store(value); }
		}

		public virtual Rect rectValue
		{
			get { return Is(DataType.Rect) ? _rectValue : (Rect)DataTypeUtils.Convert(GetValueAsObject(), DataType.Rect); }
			set { Store(value); }
		}

		public virtual Color colorValue
		{
			get { return Is(DataType.Color) ? _colorValue : (Color)DataTypeUtils.Convert(GetValueAsObject(), DataType.Color); }
			set { Store(value); }
		}

		public virtual UnityEngine.Object objectValue
		{
			// No conversion: any data type other than Object reads as null.
			get { return Is(DataType.Object) ? _objectValue : null; }
			set { Store(value); }
		}

		/// <summary>
		/// The stored number as a value of the variable's enum type; setting it also sets the type.
		/// </summary>
		public virtual Enum enumValue
		{
			get { return Is(DataType.Enum) && type != null && type.IsEnum ? (Enum)Enum.ToObject(type, _intValue) : null; }
			set
			{
				if (Is(DataType.Enum) && value != null)
				{
					// The type is set before Store, so the earlier value is also read with the new
					// enum type; replacing an enum type by another holding the same number sends
					// no event.
					type = value.GetType();
				}
				Store(value);
			}
		}

		public virtual string tagValue
		{
			// Tag, layer and toggle values are aliases that reuse the string, int and bool paths.
			get { return stringValue; }
			set { stringValue = value; }
		}

		public virtual int layerValue
		{
			get { return intValue; }
			set { intValue = value; }
		}

		public virtual bool toggleValue
		{
			get { return boolValue; }
			set { boolValue = value; }
		}

		public virtual void AddListener(IEventListener listener, Type eventType)
		{
			// Any other event type is ignored.
			if (eventType == typeof(VariableChangeEvent))
			{
				_changeListeners.AddOnlyOnce(listener as UnityEngine.Object);
			}
		}

		public virtual void AddListener(IEventListener listener)
		{
			AddListener(listener, typeof(VariableChangeEvent));
		}

		public virtual void RemoveListener(IEventListener listener, Type eventType)
		{
			if (eventType == typeof(VariableChangeEvent))
			{
				_changeListeners.Remove(listener as UnityEngine.Object);
			}
		}

		public virtual void RemoveListener(IEventListener listener)
		{
			RemoveListener(listener, typeof(VariableChangeEvent));
		}

		public virtual void DispatchChangeEvent()
		{
			// Public, so it can be sent without a change; it reaches only this variable's own
			// listeners.
			VariableChangeEvent changeEvent = new VariableChangeEvent();
			changeEvent.variable = this;
			changeEvent.DispatchTo(_changeListeners);
		}
	}
}
