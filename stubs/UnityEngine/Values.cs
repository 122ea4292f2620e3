// Plain stand-in for the Unity engine's value types and math helpers that the scripts use.
namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x=x; this.y=y; }

		/// <summary>
		/// Unity rounds each component to a few decimals, but this stub prints each float in full.
		/// </summary>
		public override string ToString() { return "("+x+", "+y+")"; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x=x; this.y=y; this.z=z; }

		public static Vector3 operator+(Vector3 a, Vector3 b) { return new Vector3(a.x+b.x, a.y+b.y, a.z+b.z); }
		public static Vector3 operator-(Vector3 a, Vector3 b) { return new Vector3(a.x-b.x, a.y-b.y, a.z-b.z); }

		public override string ToString() { return "("+x+", "+y+", "+z+")"; }
	}

	public struct Quaternion {
		public static readonly Quaternion identity=new Quaternion();
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r=r; this.g=g; this.b=b; this.a=a; }

		public override string ToString() { return "RGBA("+r+", "+g+", "+b+", "+a+")"; }
	}

	public static class Mathf {
		public static float Pow(float f, float p) { return (float)System.Math.Pow(f, p); }
		public static float Abs(float f) { return System.Math.Abs(f); }
	}
}
