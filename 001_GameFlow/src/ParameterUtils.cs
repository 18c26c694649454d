using System;

namespace GameFlow
{
	public static class ParameterUtils
	{
		/// <summary>
		/// Adds a parameter with the id to the program, unless it has one, as an event program does
		/// for the values its event carries.
		/// </summary>
		public static void AddParameter(Program program, string id, DataType dataType, Type type = null)
		{
			if (program.GetParameter(id) != null)
			{
				return;
			}

			BlockInsertion.target = program;
			Parameter parameter = program.gameObject.AddComponent<Parameter>();
			parameter.id = id;
			parameter.dataType = dataType;
			parameter.type = type;
		}
	}
}
