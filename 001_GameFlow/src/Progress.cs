using UnityEngine;
using System;

namespace GameFlow
{
	public class Progress
	{
		public static int minValue = 0;
		public static int maxValue = 0;
		public static int currentValue = 0;

		public static string info;

		public static float delta {
			get {
				// The fraction of the way from minValue to maxValue; when maxValue equals minValue
				// the float division gives infinity or NaN, not an exception.
				return ((float)(currentValue - minValue)) / ((float)(maxValue - minValue));
			}
		}
	}

}
