// Stand-in for UnityEngine.Random: a seedable xorshift128 generator (Unity engine is not available here).
using System;

namespace UnityEngine
{
	public static class Random
	{
		[Serializable]
		public struct State { [SerializeField] internal uint s0, s1, s2, s3; }

		/// <summary>
		/// This stub starts from seed 0, so each run draws the same sequence, unlike Unity, which
		/// seeds from a varying value at startup.
		/// </summary>
		static State st = Seeded(0);

		static State Seeded(int seed)
		{
			var s = new State();
			unchecked
			{
				s.s0 = (uint)seed;
				s.s1 = s.s0 * 1812433253u + 1u;
				s.s2 = s.s1 * 1812433253u + 1u;
				s.s3 = s.s2 * 1812433253u + 1u;
			}
			return s;
		}
		public static void InitState(int seed) => st = Seeded(seed);

		static uint Next()
		{
			uint t = st.s0 ^ (st.s0 << 11);
			st.s0 = st.s1; st.s1 = st.s2; st.s2 = st.s3;
			st.s3 = st.s3 ^ (st.s3 >> 19) ^ t ^ (t >> 8);
			return st.s3;
		}

		/// <summary>A float in [0, 1], both ends included.</summary>
		public static float value => (Next() & 0x7FFFFFu) / 8388607f;
		public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * value;
		public static int Range(int minInclusive, int maxExclusive)
		{
			if (minInclusive == maxExclusive) return minInclusive;
			if (minInclusive > maxExclusive) return maxExclusive + 1 + (int)(Next() % (uint)(minInclusive - maxExclusive));
			return minInclusive + (int)(Next() % (uint)(maxExclusive - minInclusive));
		}
	}
}
