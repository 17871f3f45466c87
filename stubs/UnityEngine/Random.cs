// Stand-in for UnityEngine.Random: the engine's shared random number source.
namespace UnityEngine
{
	public static class Random
	{
		private static readonly System.Random s_Random = new System.Random();

		/// <summary>A float from 0 to 1, both included.</summary>
		private static float value { get { return (float)(s_Random.Next(0x1000001) / (double)0x1000000); } }

		/// <summary>A float between min and max, both included (either may be the larger).</summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }

		/// <summary>An int from min (included) to max (excluded); min when the two are equal.</summary>
		public static int Range(int min, int max)
		{
			if (min == max)
				return min;
			return min < max ? s_Random.Next(min, max) : min - s_Random.Next(min - max);
		}
	}
}
