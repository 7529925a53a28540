// Stands in for the Unity engine (4.x API): not the engine, only what the game's scripts call.
// Nothing is drawn and no sound is played: these hold the state the scripts set and read.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;

		public void Play()
		{
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class GUIText : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		/// <summary>Host side: the state last played.</summary>
		public string state { get; private set; }

		public void Play(string stateName)
		{
			state = stateName;
		}
	}

	/// <summary>An orthographic camera, 5 units in half-height, centred on its position.</summary>
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject found = Host.scene.Find(o => o.active && o.camera != null);
				return found == null ? null : found.camera;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unitsPerPixel = 10f / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x - Screen.width / 2f) * unitsPerPixel,
				centre.y + (position.y - Screen.height / 2f) * unitsPerPixel, centre.z + position.z);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float gravityScale { get; set; } = 1;
		public float mass { get; set; } = 1;

		/// <summary>One fixed step of 0.02 s on a body of this mass.</summary>
		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * 0.02f / mass, velocity.y + force.y * 0.02f / mass);
		}
	}

	/// <summary>A box of the given size around its object, scaled by the object's lossyScale.</summary>
	public class Collider2D : Behaviour
	{
		/// <summary>Host side: the box's size and trigger flag, as the inspector sets them.</summary>
		public Vector2 size { get; set; } = new Vector2(1, 1);
		public bool isTrigger { get; set; }
	}

	public class Collision2D
	{
	}
}
