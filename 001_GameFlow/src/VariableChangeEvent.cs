/*
 * A subclass of VariableEvent whose only member is a parameterless constructor calling the base
 * one.
 */
using UnityEngine;

namespace GameFlow
{
	public class VariableChangeEvent : VariableEvent
	{
		public VariableChangeEvent() : base() {}
	}
}
