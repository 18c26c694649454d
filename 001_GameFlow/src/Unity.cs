using UnityEngine;

namespace GameFlow
{
	public static class Unity
	{
		/// <summary>
		/// The major part of the running engine's version, such as 5 for "5.3.4f1".
		/// </summary>
		public static int versionMajor
		{
			get { return VersionUtils.VersionStringToNumbers(Application.unityVersion)[0]; }
		}
	}
}
