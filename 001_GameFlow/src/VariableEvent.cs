/*
 * An event object that carries a public reference to a Variable.
 */
using UnityEngine;

namespace GameFlow
{
	public class VariableEvent : EventObject
	{
		public Variable variable;
	}
}
