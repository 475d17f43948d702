// Stand-in for the engine's value types and small static helpers (Vector2/3/4, Color, ColorUtility, Mathf, Random,
// Debug), written from the callers in src/. Debug writes to standard error.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	}

	public struct Vector4
	{
		public float x, y, z, w;
		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0); } }
	}

	public static class ColorUtility
	{
		// "RRGGBB" with no '#'.
		public static string ToHtmlStringRGB(Color c)
		{
			return string.Format("{0:X2}{1:X2}{2:X2}", byteOf(c.r), byteOf(c.g), byteOf(c.b));
		}

		private static int byteOf(float f) { return (int)Math.Round(Math.Clamp(f, 0f, 1f) * 255); }
	}

	public static class Mathf
	{
		// Halves round to the even neighbour, as the engine's does.
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp01(float f) { return Math.Clamp(f, 0f, 1f); }
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();
		// maxExclusive is never returned.
		public static int Range(int min, int maxExclusive) { return maxExclusive <= min ? min : random.Next(min, maxExclusive); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
