// Stands in for the Unity engine (4.x API): not the engine, only what the game's scripts call.
using System;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Clones the whole hierarchy with its components into the loaded scene, named original name + "(Clone)".</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = Clone((GameObject) original, null);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			Host.Destroy((GameObject) obj, t);
		}

		static GameObject Clone(GameObject source, Transform parent)
		{
			GameObject copy = new GameObject(source.name);
			copy.activeSelf = source.activeSelf;
			copy.transform.Attach(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component component in source.components)
				if (!(component is Transform)) copy.Add(CopyComponent(component));
			foreach (Transform child in source.transform.children.ToArray()) Clone(child.gameObject, copy.transform);
			return copy;
		}

		// Copies the engine's own state and the scripts' public fields, as the engine serialises them;
		// arrays are copied, so a clone's array can change without touching the original's.
		static Component CopyComponent(Component source)
		{
			Component copy = (Component) Activator.CreateInstance(source.GetType(), true);
			for (Type type = source.GetType(); type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!field.IsPublic && type.Assembly != typeof(Component).Assembly) continue;
					object value = field.GetValue(source);
					field.SetValue(copy, value is Array array ? array.Clone() : value);
				}
			}
			if (copy is MonoBehaviour behaviour) behaviour.started = false;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
		public Collider2D collider2D { get { return gameObject.collider2D; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>
	/// Declares no Start, Update or contact methods: the engine finds the scripts' own by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Host.Schedule(this, methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.Schedule(this, methodName, time, repeatRate);
		}

		public void CancelInvoke(string methodName)
		{
			Host.Cancel(this, methodName);
		}
	}
}
