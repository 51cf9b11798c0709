// A stand-in for the Unity engine, not the engine: the vectors, rotations, colours, rects and random numbers the scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public static readonly Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Addition is the only operator this stub gives Vector3; Unity's Vector3 also subtracts,
		/// scales and compares.
		/// </summary>
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z);
		}
	}

	public struct Quaternion
	{
		internal System.Numerics.Quaternion value;
		public static readonly Quaternion identity = new Quaternion { value = System.Numerics.Quaternion.Identity };
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Sin(float f)
		{
			return (float)Math.Sin(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		// The top is left out.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		// Both ends are in.
		public static float Range(float min, float max)
		{
			return min + (max - min) * random.Next(16777217) / 16777216f;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
}
