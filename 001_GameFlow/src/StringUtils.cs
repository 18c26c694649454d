using System.Linq;
using System.Text.RegularExpressions;

namespace GameFlow
{
	public static class StringUtils
	{
		/// <summary>
		/// Replaces each <c>{id}</c> or <c>#{id}</c> of a public variable with its value; an id that
		/// names no variable is left as it is.
		/// </summary>
		public static string Expanded(this string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return s;
			}

			return Regex.Replace(s, @"#?\{([^{}]+)\}", match =>
			{
				Variable variable = Variables.GetVariableById(match.Groups[1].Value);
				return variable != null ? variable.stringValue : match.Value;
			});
		}

		/// <summary>
		/// Separates the words of a camel-case name, so "OnUpdate" gives "On Update".
		/// </summary>
		public static string SplitCamelCase(string s)
		{
			return Regex.Replace(s, @"(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
		}

		public static string Inverted(string s)
		{
			return new string(s.Reverse().ToArray());
		}
	}
}
