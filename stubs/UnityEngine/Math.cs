// Stand-in for Unity 4's UnityEngine: the value types and maths the scripts use.
using System;

namespace UnityEngine;

public struct Vector3 {
	
	public float x;
	public float y;
	public float z;
	
	public Vector3 (float x, float y, float z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}
	
	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	
	public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
	
	/// <summary>
	/// Any index other than 0 or 1 gives z here, where Unity throws IndexOutOfRangeException.
	/// </summary>
	public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }
	
	public static Vector3 operator + (Vector3 a, Vector3 b) {
		return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}
	
	public static Vector3 operator - (Vector3 a, Vector3 b) {
		return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
	}
	
	public static Vector3 operator * (Vector3 a, float d) {
		return new Vector3(a.x * d, a.y * d, a.z * d);
	}
	
	public static Vector3 operator / (Vector3 a, float d) {
		return new Vector3(a.x / d, a.y / d, a.z / d);
	}
	
	public static implicit operator Vector2 (Vector3 v) {
		return new Vector2(v.x, v.y);
	}
	
	public static Vector3 Normalize (Vector3 value) {
		float length = value.magnitude;
		return length > 1E-05f ? value / length : zero;
	}
	
	/// <summary>
	/// Turns a towards b through the angle between them, by t, while the length goes from a's to b's.
	/// </summary>
	public static Vector3 Slerp (Vector3 a, Vector3 b, float t) {
		t = Mathf.Clamp(t, 0, 1);
		Vector3 from = Normalize(a);
		Vector3 to = Normalize(b);
		float cos = Mathf.Clamp(from.x * to.x + from.y * to.y + from.z * to.z, -1, 1);
		float angle = MathF.Acos(cos) * t;
		Vector3 across = Normalize(to - from * cos);
		Vector3 dir = from * MathF.Cos(angle) + across * MathF.Sin(angle);
		return dir * (a.magnitude + (b.magnitude - a.magnitude) * t);
	}
	
	public override string ToString () {
		return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}
}

public struct Vector2 {
	
	public float x;
	public float y;
	
	public Vector2 (float x, float y) {
		this.x = x;
		this.y = y;
	}
	
	public static float Distance (Vector2 a, Vector2 b) {
		return MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}
	
	public override string ToString () {
		return string.Format("({0:F2}, {1:F2})", x, y);
	}
}

public struct Quaternion {
	/// <summary>
	/// An all-zero quaternion here, where Unity's identity has w 1.
	/// </summary>
	public static Quaternion identity { get { return new Quaternion(); } }
}

public struct Color {
	
	public float r;
	public float g;
	public float b;
	public float a;
	
	public Color (float r, float g, float b, float a) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}
	
	public override string ToString () {
		return string.Format("RGBA({0:F2}, {1:F2}, {2:F2}, {3:F2})", r, g, b, a);
	}
}

public struct Rect {
	
	public float x;
	public float y;
	public float width;
	public float height;
	
	public Rect (float x, float y, float width, float height) {
		this.x = x;
		this.y = y;
		this.width = width;
		this.height = height;
	}
	
	public bool Contains (Vector2 point) {
		return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}
	
	public override string ToString () {
		return string.Format("({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", x, y, width, height);
	}
}

public static class Mathf {
	
	public static int FloorToInt (float f) {
		return (int)MathF.Floor(f);
	}
	
	public static float Clamp (float value, float min, float max) {
		// Math.Clamp throws when min is above max, where Unity's Mathf.Clamp does not.
		return Math.Clamp(value, min, max);
	}
	
	public static int Clamp (int value, int min, int max) {
		return Math.Clamp(value, min, max);
	}
	
	public static float Abs (float f) {
		return MathF.Abs(f);
	}
}

public struct Ray {
	
	public Vector3 origin;
	public Vector3 direction;
	
	public Ray (Vector3 origin, Vector3 direction) {
		this.origin = origin;
		this.direction = Vector3.Normalize(direction);
	}
}

public struct RaycastHit {
	public Collider collider;
}
