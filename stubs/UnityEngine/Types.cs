// Stands in for Unity's engine (UnityEngine): value types, assets (blank placeholders that carry a
// name), attributes and enums, with only the members that the game scripts and the example use.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color gray { get { return new Color(0.5f, 0.5f, 0.5f, 1); } }
		/// <summary>
		/// Compares the four channels exactly, whereas Unity's Color equality also treats colours
		/// within a tiny distance of each other as equal.
		/// </summary>
		public static bool operator ==(Color p, Color q) { return p.r == q.r && p.g == q.g && p.b == q.b && p.a == q.a; }
		public static bool operator !=(Color p, Color q) { return !(p == q); }
		public override bool Equals(object other) { return other is Color c && this == c; }
		public override int GetHashCode() { return (r, g, b, a).GetHashCode(); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		internal RaycastHit(Collider collider) { this.collider = collider; }
		public Collider collider { get; }
		public Transform transform { get { return collider.transform; } }
	}

	public struct Touch
	{
		public TouchPhase phase { get; internal set; }
		public Vector2 position { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A blank placeholder with a name, 1 x 1 world units.</summary>
	public sealed class Sprite : Object
	{
		internal Vector2 size = new Vector2(1, 1);
	}

	public sealed class AudioClip : Object { }
	public class Texture : Object { }
	public sealed class Texture2D : Texture { }
	public sealed class Shader : Object { }

	public sealed class Material : Object
	{
		/// <summary>
		/// The shader argument is ignored in this stub, whereas Unity builds the material from it.
		/// </summary>
		public Material(Shader shader) { }
		public Color color { get; set; } = Color.white;
	}

	public sealed class GUISkin : Object
	{
		public GUIStyle label { get; } = new GUIStyle();
	}

	public sealed class GUIStyle
	{
		public TextAnchor alignment { get; set; }
	}

	public sealed class RangeAttribute : Attribute
	{
		/// <summary>
		/// Drops min and max, unlike Unity, which keeps them in the attribute's public min and max
		/// fields.
		/// </summary>
		public RangeAttribute(float min, float max) { }
	}

	public sealed class HideInInspector : Attribute { }
	public sealed class ExecuteInEditMode : Attribute { }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { Escape = 27 }
	public enum TextAnchor { MiddleLeft = 3, MiddleCenter = 4 }
	public enum AudioRolloffMode { Logarithmic, Linear }
}
