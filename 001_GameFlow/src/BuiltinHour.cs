using UnityEngine;
using System;

namespace GameFlow
{
	/// <summary>
	/// es@Una @GameFlow{Variable} integrada que devuelve la hora actual.
	/// en@A built-in @GameFlow{Variable} that returns the hour for the current time.
	/// </summary>
	[AddComponentMenu("GameFlow/Internal/Built-in Variables/Hour")]
	[Help("en", "A built-in @GameFlow{Variable} that returns the hour for the current time.", null)]
	[Help("es", "Una @GameFlow{Variable} integrada que devuelve la hora actual.", null)]
	public class BuiltinHour : BuiltinVariable
	{
		public override int intValue {
			// Local clock hour, 0 to 23, read again on every access.
			get { return DateTime.Now.Hour; }
		}

		public override string stringValue {
			// Padded to two digits, so 7 becomes "07"; both values read the clock separately and
			// can differ at the turn of an hour.
			get { return Convert.ToString(DateTime.Now.Hour).PadLeft(2, '0'); }
		}

		public override Type GetVariableType()
		{
			return typeof(int);
		}

		public override string GetVariableId()
		{
			// Identifier string for this built-in variable; changing it changes how the variable
			// is identified.
			return "Hour";
		}
	}
}
