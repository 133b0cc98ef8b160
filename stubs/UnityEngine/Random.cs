// Stand-in for Unity's Random: a shared pseudo-random source.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random sRandom = new System.Random();

		/// <summary>0 to 1, both ends included.</summary>
		public static float value
		{
			get { return (float)(sRandom.Next(0, 16777217) / 16777216.0); }
		}

		/// <summary>Both ends included.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		/// <summary>A point inside the sphere of radius 1, evenly spread.</summary>
		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (p.x * p.x + p.y * p.y + p.z * p.z <= 1f)
					{
						return p;
					}
				}
			}
		}

		/// <summary>max excluded; min when the range is empty.</summary>
		public static int Range(int min, int max)
		{
			return max > min ? sRandom.Next(min, max) : min;
		}
	}
}
