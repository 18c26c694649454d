/*
 * Walks a List one element per loop test, copying each element into an output variable. FirstStep
 * resolves the list once and caches it. It sets the start and end indices from the chosen order
 * and then hands over to the base loop start. Each Evaluate call writes the element at the current
 * index through the setter for the list's data type. It then steps the index and reports that the
 * body should run.
 */
using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Executes the contained actions for each item of the specified @GameFlow{List}.
	/// </summary>
	[HelpAttribute("en", "Executes the contained actions for each item of the specified @GameFlow{List}.")]
	/// <summary>
	/// Ejecuta las acciones contenidas para cada elemento de la @GameFlow{List} especificada.
	/// </summary>
	[HelpAttribute("es", "Ejecuta las acciones contenidas para cada elemento de la @GameFlow{List} especificada.")]
	[AddComponentMenu("GameFlow/Flow Control/For Each")]
	public class ForEach: While
	{
		public enum Order
		{
			FromFirstToLast,
			FromLastToFirst
		}

		[SerializeField]
		private List _list;

		[SerializeField]
		private Variable _listVar;

		[SerializeField]
		private Order _order;

		[SerializeField]
		private Variable _output;

		[SerializeField]
		private int _index;

		[SerializeField]
		private int _endIndex;

		/// <summary>
		/// Resolved once per loop in FirstStep, so every Evaluate of that loop reads the same list.
		/// </summary>
		private List _cachedList;

		protected List list
		{
			get
			{
				return _listVar.GetValue(_list) as List;
			}
		}

		public override void FirstStep()
		{
			_cachedList = this.list;

			if(_cachedList != null)
			{
				if(_order == Order.FromFirstToLast)
				{
					_index = 0;
					_endIndex = _cachedList.Count - 1;
				} 
				else 
				{
					_index = _cachedList.Count - 1;
					_endIndex = 0;
				}
			}

			base.FirstStep();
		}

		public override bool Evaluate(bool defaultResult) 
		{
			if(_cachedList == null) return defaultResult;
			// When the list is missing or IsIndexValid rejects the current index, the caller's
			// default result is returned instead of an explicit false.
			if(!_cachedList.IsIndexValid(_index)) return defaultResult;

			// With three items, indices 0, 1 and 2 are written going forwards; going backwards the
			// walk runs 2, 1, 0.
			bool end = _order == Order.FromFirstToLast ? _index > _endIndex : _index < _endIndex;

			if(end)
				return false;

			switch(_cachedList.dataType)
			{
			case DataType.String:
				_output.SetValue(_cachedList.GetStringAt(_index));
				break;
			case DataType.Tag:
				_output.SetTagValue(_cachedList.GetStringAt(_index));
				break;
			case DataType.Integer:
				_output.SetValue(_cachedList.GetIntAt(_index));
				break;
			case DataType.Layer:
				_output.SetLayerValue(_cachedList.GetIntAt(_index));
				break;
			case DataType.Float:
				_output.SetValue(_cachedList.GetFloatAt(_index));
				break;

			case DataType.Boolean:
				_output.SetValue(_cachedList.GetBoolAt(_index));
				break;
			case DataType.Toggle:
				_output.SetToggleValue(_cachedList.GetBoolAt(_index));
				break;

			case DataType.Vector2:
				_output.SetValue(_cachedList.GetVector2At(_index));
				break;
			case DataType.Vector3:
				_output.SetValue(_cachedList.GetVector3At(_index));
				break;

			case DataType.Rect:
				_output.SetValue(_cachedList.GetRectAt(_index));
				break;

			case DataType.Color:
				_output.SetValue(_cachedList.GetColorAt(_index));
				break;
				
			case DataType.Object:
				_output.SetValue(_cachedList.GetObjectAt(_index));
				break;
				
			case DataType.Enum:
				_output.SetValue(_cachedList.GetEnumAt(_index));
				break;
			}

			// The index steps after the write, so the next Evaluate reads the following element.
			_index += _order == Order.FromFirstToLast ? 1 : -1;

			return true;
		}
	}
}
