// Stand-in for UnityEngine's colours: Color, Color32, Gradient (Unity engine is not available here).
using System;
using System.Globalization;

namespace UnityEngine
{
	[Serializable]
	public struct Color : IEquatable<Color>, IFormattable
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color white => new Color(1f, 1f, 1f, 1f);
		public static Color black => new Color(0f, 0f, 0f, 1f);

		public static Color LerpUnclamped(Color x, Color y, float t) => new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		public static implicit operator Vector4(Color c) => new Vector4(c.r, c.g, c.b, c.a);

		public bool Equals(Color o) => r.Equals(o.r) && g.Equals(o.g) && b.Equals(o.b) && a.Equals(o.a);
		public override bool Equals(object o) => o is Color c && Equals(c);
		public override int GetHashCode() => ((Vector4)this).GetHashCode();
		public override string ToString() => ToString(null, null);
		public string ToString(string format, IFormatProvider p)
		{
			if (string.IsNullOrEmpty(format)) format = "F3";
			p ??= CultureInfo.InvariantCulture.NumberFormat;
			return string.Format("RGBA({0}, {1}, {2}, {3})", r.ToString(format, p), g.ToString(format, p), b.ToString(format, p), a.ToString(format, p));
		}
	}

	[Serializable]
	public struct Color32 : IEquatable<Color32>, IFormattable
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public bool Equals(Color32 o) => r == o.r && g == o.g && b == o.b && a == o.a;
		public override bool Equals(object o) => o is Color32 c && Equals(c);
		public override int GetHashCode() => r | g << 8 | b << 16 | a << 24;
		public override string ToString() => ToString(null, null);
		public string ToString(string format, IFormatProvider p)
		{
			p ??= CultureInfo.InvariantCulture.NumberFormat;
			return string.Format("RGBA({0}, {1}, {2}, {3})", r.ToString(format, p), g.ToString(format, p), b.ToString(format, p), a.ToString(format, p));
		}
	}

	public enum GradientMode { Blend, Fixed, PerceptualBlend }

	[Serializable]
	public struct GradientColorKey
	{
		public Color color; public float time;
		public GradientColorKey(Color col, float time) { color = col; this.time = time; }
	}

	[Serializable]
	public struct GradientAlphaKey
	{
		public float alpha; public float time;
		public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
	}

	[Serializable]
	public class Gradient
	{
		/// <summary>
		/// Unity's colorKeys and alphaKeys getters return copies, but these return the stored
		/// arrays, so writing into an element changes the gradient.
		/// </summary>
		public GradientColorKey[] colorKeys { get; set; } = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
		public GradientAlphaKey[] alphaKeys { get; set; } = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
		public GradientMode mode { get; set; }

		public Color Evaluate(float time)
		{
			Color c = Sample(colorKeys, k => k.time, k => k.color, time, Color.white, (x, y, t) => Color.LerpUnclamped(x, y, t));
			c.a = Sample(alphaKeys, k => k.time, k => k.alpha, time, 1f, (x, y, t) => x + (y - x) * t);
			return c;
		}

		T Sample<K, T>(K[] keys, Func<K, float> at, Func<K, T> val, float time, T none, Func<T, T, float, T> lerp)
		{
			if (keys == null || keys.Length == 0) return none;
			K[] s = (K[])keys.Clone();
			Array.Sort(s, (p, q) => at(p).CompareTo(at(q)));
			if (time <= at(s[0])) return val(s[0]);
			for (int i = 1; i < s.Length; i++)
				if (time <= at(s[i]))
				{
					// Only Fixed is told apart: PerceptualBlend gets the same linear RGB blend as
					// Blend here, while Unity blends that mode in a perceptual colour space.
					if (mode == GradientMode.Fixed) return val(s[i]);
					float span = at(s[i]) - at(s[i - 1]);
					return lerp(val(s[i - 1]), val(s[i]), span > 0f ? (time - at(s[i - 1])) / span : 1f);
				}
			return val(s[s.Length - 1]);
		}
	}
}
