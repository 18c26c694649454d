/*
 * Field attribute that carries one Type, set by its constructor and only readable from outside.
 */
using System;

namespace GameFlow
{
	[AttributeUsage(AttributeTargets.Field)]
	public class ParameterType : Attribute
	{
		public ParameterType(Type type) 
		{
			this.type = type;
		}
	
		public Type type { get; private set; }
	};
}
