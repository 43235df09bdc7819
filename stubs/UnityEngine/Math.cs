// Stand-in of Unity's engine: Mathf, Color, Ray, Bounds, Resolution and Random.
using System;

namespace UnityEngine
{
	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;

		public static float Min(float a, float b) => a < b ? a : b;
		public static float Max(float a, float b) => a > b ? a : b;
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static float Sin(float f) => (float)Math.Sin(f);
	}

	public struct Color : IEquatable<Color>
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public Color(float r, float g, float b) : this(r, g, b, 1f) { }

		public static Color red => new Color(1f, 0f, 0f);
		public static Color green => new Color(0f, 1f, 0f);
		public static Color blue => new Color(0f, 0f, 1f);
		public static Color white => new Color(1f, 1f, 1f);

		public bool Equals(Color o) => r.Equals(o.r) && g.Equals(o.g) && b.Equals(o.b) && a.Equals(o.a);
		public override bool Equals(object o) => o is Color c && Equals(c);
		/// <summary>
		/// No == is defined here; Unity's Color == allows a tiny difference, while Equals, as here,
		/// is exact.
		/// </summary>
		public override int GetHashCode() => HashCode.Combine(r, g, b, a);
	}

	public struct Ray
	{
		Vector3 m_Origin, m_Direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			m_Origin = origin;
			m_Direction = direction.normalized;
		}

		public Vector3 origin => m_Origin;
		public Vector3 direction { get => m_Direction; set => m_Direction = value.normalized; }
		public Vector3 GetPoint(float distance) => m_Origin + m_Direction * distance;
	}

	public struct Bounds
	{
		Vector3 m_Center, m_Extents;

		public Bounds(Vector3 center, Vector3 size)
		{
			m_Center = center;
			m_Extents = size * 0.5f;
		}

		public Vector3 center => m_Center;
		public Vector3 extents => m_Extents;
		public Vector3 size => m_Extents * 2f;
		public Vector3 min => m_Center - m_Extents;
		public Vector3 max => m_Center + m_Extents;
	}

	public struct Resolution
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public static class Random
	{
		/// <summary>
		/// Numbers come from System.Random, so a seed gives other values than in Unity.
		/// </summary>
		static System.Random rng = new System.Random(0);

		public static void InitState(int seed) => rng = new System.Random(seed);
		// Next() gives 0..int.MaxValue-1, so value reaches 1 too, as Unity's does.
		public static float value => (float)(rng.Next() / (double)(int.MaxValue - 1));
		public static float Range(float min, float max) => min + (max - min) * value;
		public static int Range(int min, int max) => max > min ? rng.Next(min, max) : min;
	}
}
