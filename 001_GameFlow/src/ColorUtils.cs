using UnityEngine;

namespace GameFlow
{
	public static class ColorUtils
	{
		/// <summary>
		/// A colour from channels in the range 0 to 255.
		/// </summary>
		public static Color CreateColor(int r, int g, int b, int a)
		{
			return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
		}

		public static Color CreateColor(Color color, float alpha)
		{
			return new Color(color.r, color.g, color.b, alpha);
		}
	}
}
