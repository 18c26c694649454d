using System.Linq;

namespace GameFlow
{
	public static class VersionUtils
	{
		/// <summary>
		/// Reads the leading digits of each dot-separated part, so "0.9.1b" gives 0, 9 and 1.
		/// </summary>
		public static int[] VersionStringToNumbers(string version)
		{
			return version.Split('.').Select(part =>
			{
				string digits = new string(part.TakeWhile(char.IsDigit).ToArray());
				return digits.Length > 0 ? int.Parse(digits) : 0;
			}).ToArray();
		}
	}
}
