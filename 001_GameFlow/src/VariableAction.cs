/*
 * Abstract base for value actions that hold one serialized Variable, exposed read-only to
 * subclasses.
 */
using UnityEngine;

namespace GameFlow
{
	public abstract class VariableAction : ValueAction, IExecutableInEditor
	{
		#region Serialized

		[SerializeField]
		Variable _variable;

		#endregion

		#region Properties

		public Variable variable { get { return _variable; }}
		
		#endregion
	}
}
