/*
 * Joins the string values of two Variables and writes the result into a third.
 */
using UnityEngine;

namespace GameFlow
{
	[Help("en", "Concatenates two strings and saves the result in the specified output @GameFlow{Variable}.")]
	[Help("es", "Concatena dos cadenas y guarda el resultado en la @GameFlow{Variable} de salida especificada.")]
	[AddComponentMenu("GameFlow/Actions/Concatenate Strings")]
	
	public class ConcatenateStrings : Action, IExecutableInEditor
	{
		#region Serialized fields
		
		[SerializeField] private Variable		_string1;
		[SerializeField] private Variable		_string2;
		[SerializeField] private Variable		_output;
		
		#endregion
		#region Execution

		public override void Execute()
		{
			// All three Variables are required; if any is missing, the output is left untouched.
			if(_string1 == null ||_string2 == null || _output == null)
				return;
			
			string s1 = _string1.GetValue(string.Empty);
			string s2 = _string2.GetValue(string.Empty);
			// For example, "ab" and "cd" store "abcd".
			_output.SetValue(s1 + s2);
		}

		#endregion
	}
}
