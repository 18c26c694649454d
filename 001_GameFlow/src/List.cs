using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// A list of values of one data type. Values of another type are converted as they are stored.
	/// </summary>
	[AddComponentMenu("GameFlow/Data/List")]
	[Help("en", "Defines a list of values of the specified type.")]
	[Help("es", "Define una lista de valores del tipo especificado.")]
	public class List : DataItem
	{
		/// <summary>
		/// The index of the first item.
		/// </summary>
		public const int BASE_INDEX = 0;

		[SerializeField]
		private DataType _dataType;

		[SerializeField]
		private Type _type;

		[SerializeField]
		private List<string> _stringValues = new List<string>();
		[SerializeField]
		private List<int> _intValues = new List<int>();
		[SerializeField]
		private List<float> _floatValues = new List<float>();
		[SerializeField]
		private List<bool> _boolValues = new List<bool>();
		[SerializeField]
		private List<Vector2> _vector2Values = new List<Vector2>();
		[SerializeField]
		private List<Vector3> _vector3Values = new List<Vector3>();
		[SerializeField]
		private List<Rect> _rectValues = new List<Rect>();
		[SerializeField]
		private List<Color> _colorValues = new List<Color>();
		[SerializeField]
		private List<UnityEngine.Object> _objectValues = new List<UnityEngine.Object>();

		public DataType dataType
		{
			get { return _dataType; }
			set { _dataType = value; }
		}

		/// <summary>
		/// The type of the items; setting it also sets the data type, so a list of floats holds
		/// numbers and a list of colliders objects.
		/// </summary>
		public Type type
		{
			get { return _type; }
			set
			{
				_type = value;
				_dataType = value.ToDataType();
			}
		}

		/// <summary>
		/// The stored items of the list's data type.
		/// </summary>
		private IList items
		{
			get
			{
				switch (_dataType)
				{
					case DataType.String:
					case DataType.Tag:
						return _stringValues;
					case DataType.Integer:
					case DataType.Layer:
					case DataType.Enum:
						return _intValues;
					case DataType.Float:
						return _floatValues;
					case DataType.Boolean:
					case DataType.Toggle:
						return _boolValues;
					case DataType.Vector2:
						return _vector2Values;
					case DataType.Vector3:
						return _vector3Values;
					case DataType.Rect:
						return _rectValues;
					case DataType.Color:
						return _colorValues;
					default:
						return _objectValues;
				}
			}
		}

		public int Count
		{
			get { return items.Count; }
		}

		private object Stored(object value)
		{
			return DataTypeUtils.Convert(value, _dataType);
		}

		public bool IsIndexValid(int index)
		{
			return index >= BASE_INDEX && index < Count;
		}

		/// <summary>
		/// Adds an item with the data type's default value.
		/// </summary>
		public void AddItem()
		{
			items.Add(Stored(null));
		}

		public void Clear()
		{
			items.Clear();
		}

		/// <summary>
		/// Removes the items that are missing or destroyed objects.
		/// </summary>
		public void ClearNulls()
		{
			_objectValues.RemoveAll(o => o == null);
		}

		public void SwapValues(int a, int b)
		{
			IList list = items;
			object temp = list[a];
			list[a] = list[b];
			list[b] = temp;
		}

		public void RemoveValueAt(int index)
		{
			items.RemoveAt(index);
		}

		public void AddValue<T>(T value)
		{
			items.Add(Stored(value));
		}

		/// <summary>
		/// Inserts the value at the index, or adds it when the index is past the end.
		/// </summary>
		public void InsertValueAt<T>(T value, int index)
		{
			items.Insert(Math.Min(index, Count), Stored(value));
		}

		public void SetValueAt<T>(T value, int index)
		{
			items[index] = Stored(value);
		}

		public bool Contains<T>(T value)
		{
			return IndexOf(value) >= 0;
		}

		/// <summary>
		/// The index of the first equal item, or -1.
		/// </summary>
		public int IndexOf<T>(T value)
		{
			return items.IndexOf(Stored(value));
		}

		/// <summary>
		/// Removes the first equal item, or all of them.
		/// </summary>
		public void Remove<T>(T value, bool all)
		{
			object stored = Stored(value);
			do
			{
				items.Remove(stored);
			}
			while (all && items.Contains(stored));
		}

		private object GetAt(int index, DataType asType)
		{
			return DataTypeUtils.Convert(items[index], asType);
		}

		public string GetStringAt(int index) { return (string)GetAt(index, DataType.String); }
		public int GetIntAt(int index) { return (int)GetAt(index, DataType.Integer); }
		public float GetFloatAt(int index) { return (float)GetAt(index, DataType.Float); }
		public bool GetBoolAt(int index) { return (bool)GetAt(index, DataType.Boolean); }
		public Vector2 GetVector2At(int index) { return (Vector2)GetAt(index, DataType.Vector2); }
		public Vector3 GetVector3At(int index) { return (Vector3)GetAt(index, DataType.Vector3); }
		public Rect GetRectAt(int index) { return (Rect)GetAt(index, DataType.Rect); }
		public Color GetColorAt(int index) { return (Color)GetAt(index, DataType.Color); }
		public UnityEngine.Object GetObjectAt(int index) { return (UnityEngine.Object)GetAt(index, DataType.Object); }

		/// <summary>
		/// The stored number as a value of the list's enum type.
		/// </summary>
		public Enum GetEnumAt(int index)
		{
			return (Enum)Enum.ToObject(_type, GetIntAt(index));
		}
	}
}
