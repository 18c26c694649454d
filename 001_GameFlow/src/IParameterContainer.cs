using System.Collections.Generic;

namespace GameFlow
{
	/// <summary>
	/// An object that holds parameters.
	/// </summary>
	public interface IParameterContainer
	{
		List<Parameter> GetParameters();
		void ParameterAdded(Parameter parameter);
		void SetDirty(bool dirty);
	}
}
