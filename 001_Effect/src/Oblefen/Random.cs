using Solleren.Network.Protocols.Structure;

namespace Oblefen
{
	/// <summary>
	/// The game's own random source, seeded once by GameMainObject.Awake.
	/// GetRandomInt(max) gives 0 to max-1 (an index); GetRandomInt(min, max) includes both ends.
	/// </summary>
	public static class Random
	{
		static System.Random m_Random = new System.Random();

		public static void Initialize()
		{
			m_Random = new System.Random(System.Environment.TickCount);
		}

		public static int GetRandomInt(int nMax)
		{
			return m_Random.Next(nMax);
		}

		public static int GetRandomInt(int nMin, int nMax)
		{
			return m_Random.Next(nMin, nMax + 1);
		}

		public static float GetRandomFloat()
		{
			return (float)m_Random.NextDouble();
		}

		public static float GetRandomFloat(float fMin, float fMax)
		{
			return fMin + (fMax - fMin) * GetRandomFloat();
		}

		/// <summary>
		/// A ground-plane offset no longer than fRange, in a random direction.
		/// </summary>
		public static Vector2D GetRandomVector(float fRange)
		{
			double l_dAngle = m_Random.NextDouble() * 2.0 * System.Math.PI;
			float l_fLength = fRange * GetRandomFloat();
			return new Vector2D((float)System.Math.Cos(l_dAngle) * l_fLength, (float)System.Math.Sin(l_dAngle) * l_fLength);
		}
	}
}
