// Stand-in for Unity's value types and small helpers (UnityEngine): plain, only the members that src/ calls.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	// keeps the euler angles only
	public struct Quaternion
	{
		public Vector3 eulerAngles { get; private set; }
		public static Quaternion identity { get { return new Quaternion(); } }
		public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
	}

	public struct Bounds
	{
		internal readonly Vector3 min, max;
		public Bounds(Vector3 center, Vector3 size)
		{
			min = center - size * 0.5f;
			max = center + size * 0.5f;
		}
		// overlap or touch
		public bool Intersects(Bounds other)
		{
			return min.x <= other.max.x && max.x >= other.min.x && min.y <= other.max.y && max.y >= other.min.y && min.z <= other.max.z && max.z >= other.min.z;
		}
	}

	public struct Ray
	{
		internal readonly Vector3 origin;
		public Ray(Vector3 origin) { this.origin = origin; }
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		// the nearest enabled BoxCollider on an active object whose bounds hold the ray's x and y
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			BoxCollider hit = Engine.ColliderAt(ray.origin);
			hitInfo = new RaycastHit { transform = hit == null ? null : hit.transform };
			return hit != null;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
	}

	// play time, for the stand-ins
	internal static class Time
	{
		internal static float time { get; set; }
		internal static float deltaTime { get; set; }
	}
}
