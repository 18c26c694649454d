using UnityEngine;

namespace GameFlow
{
	/// <summary>
	/// Base class for actions on a @GameFlow{List} and, where they need one, an index in it.
	/// </summary>
	public abstract class ListAction : ValueAction
	{
		[SerializeField]
		private List _list;

		[SerializeField]
		private Variable _listVar;

		[SerializeField]
		private int _index;

		[SerializeField]
		private Variable _indexVar;

		/// <summary>
		/// The list acted on: the one a list variable holds when set, else the list field.
		/// </summary>
		protected List GetList()
		{
			return _listVar.GetValue(_list) as List;
		}

		protected int GetIndex()
		{
			return _indexVar.GetValue(_index);
		}
	}
}
