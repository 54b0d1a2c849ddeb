// Stand-in for Unity's engine: the value types, maths and attributes that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	}

	// Holds euler angles; the scripts only pass rotations on.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public Quaternion(Vector3 eulerAngles) { this.eulerAngles = eulerAngles; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Mathf
	{
		// Halves round to even, as Unity's do.
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static int Abs(int i) { return Math.Abs(i); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		/// <summary>
		/// NextDouble stays below 1, so max is never returned, unlike Unity's float Range, which
		/// can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		// Leaves out max.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	// Evaluated linearly between its keys.
	[Serializable]
	public class AnimationCurve
	{
		[SerializeField] List<Vector2> keys = new List<Vector2>();

		public int AddKey(float time, float value)
		{
			// A key at a time that already has one is inserted after it, whereas Unity's AddKey
			// refuses such a key and returns -1.
			int i = keys.FindIndex(k => k.x > time);
			if (i < 0) i = keys.Count;
			keys.Insert(i, new Vector2(time, value));
			return i;
		}

		public float Evaluate(float time)
		{
			if (keys.Count == 0) return 0;
			if (time <= keys[0].x) return keys[0].y;
			for (int i = 1; i < keys.Count; i++)
			{
				if (time <= keys[i].x) return keys[i - 1].y + (keys[i].y - keys[i - 1].y) * (time - keys[i - 1].x) / (keys[i].x - keys[i - 1].x);
			}
			return keys[keys.Count - 1].y;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public enum KeyCode { Backspace = 8, Escape = 27 }

	public enum SystemLanguage { Chinese, English, Russian }

	public enum LogType { Error, Assert, Warning, Log, Exception }
}
