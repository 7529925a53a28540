// Stands in for the Unity engine (4.x API): not the engine, only what the game's scripts call.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static implicit operator Vector2(Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}

		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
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

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}
	}

	public struct Quaternion
	{
		/// <summary>
		/// Holds only z and w, unlike Unity's Quaternion, which has x, y, z and w.
		/// </summary>
		public float z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }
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

	public struct Bounds
	{
		public Vector3 size;
	}

	/// <summary>A blank sprite: a name and a size.</summary>
	public class Sprite : Object
	{
		public Bounds bounds { get; }

		/// <summary>Host side: a placeholder sprite of the given size in world units.</summary>
		public Sprite(string name, float width, float height)
		{
			this.name = name;
			bounds = new Bounds { size = new Vector3(width, height, 0) };
		}
	}

	public class AudioClip : Object
	{
	}

	public enum KeyCode
	{
		/// <summary>
		/// Numbered from zero, unlike Unity's KeyCode values.
		/// </summary>
		C, M, P, Q, R, S, W, Return, Escape, Space, LeftControl
	}

	public enum TouchPhase
	{
		/// <summary>
		/// Only Began, unlike Unity, which also has Moved, Stationary, Ended and Canceled.
		/// </summary>
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public struct RaycastHit2D
	{
		public Transform transform;

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.transform != null;
		}
	}
}
