// Stand-in for the Unity engine, which is not on these machines: the seedable random numbers. NewScene
// reseeds with 0, so each scene draws the same numbers.

namespace UnityEngine
{
	public static class Random
	{
		private const int Steps = 1 << 24;
		private static int s_Seed;
		private static System.Random s_Rng = new System.Random(0);

		static Random()
		{
			Host.SceneCleared += () => seed = 0;
		}

		/// <summary>Setting it starts the sequence again from that seed.</summary>
		public static int seed
		{
			get { return s_Seed; }
			set
			{
				s_Seed = value;
				s_Rng = new System.Random(value);
			}
		}

		/// <summary>Between 0 and 1, both included.</summary>
		public static float value { get { return (float)(s_Rng.NextInt64(0, Steps + 1) / (double)Steps); } }

		/// <summary>Between min and max, both included.</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		/// <summary>From min included to max excluded (from max excluded to min included when max is less).</summary>
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return (int)s_Rng.NextInt64(min, max);
			return (int)s_Rng.NextInt64((long)max + 1, (long)min + 1);
		}

		/// <summary>A point inside the sphere of radius 1 centred at the origin, spread evenly.</summary>
		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (p.x * p.x + p.y * p.y + p.z * p.z <= 1) return p;
				}
			}
		}
	}
}
