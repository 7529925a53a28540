// Stands in for the Unity engine (4.x API): not the engine, only what the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;

		/// <summary>A new object joins the loaded scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public Transform transform { get; }
		public Renderer renderer { get { return GetComponent(typeof(Renderer)) as Renderer; } }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }
		public Camera camera { get { return GetComponent(typeof(Camera)) as Camera; } }
		public GUIText guiText { get { return GetComponent(typeof(GUIText)) as GUIText; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent(typeof(Rigidbody2D)) as Rigidbody2D; } }
		public Collider2D collider2D { get { return GetComponent(typeof(Collider2D)) as Collider2D; } }

		/// <summary>Whether the object and all its parents are active.</summary>
		public bool active
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable on the
			// object's scripts when their activeness changes.
			activeSelf = value;
		}

		/// <summary>Host side: what the editor's inspector does.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			// Calls no Awake or OnEnable on the new component, unlike Unity, which calls them when
			// the component is added to an active object.
			T component = new T();
			Add(component);
			return component;
		}

		internal void Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public Component GetComponentInChildren(Type type)
		{
			Component[] found = GetComponentsInChildren(type);
			return found.Length > 0 ? found[0] : null;
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			Collect(type, includeInactive, found);
			return found.ToArray();
		}

		void Collect(Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !active) return;
			found.AddRange(components.FindAll(type.IsInstanceOfType));
			foreach (Transform child in transform.children) child.gameObject.Collect(type, includeInactive, found);
		}

		/// <summary>Finds an active object of the loaded scene by name.</summary>
		public static GameObject Find(string name)
		{
			return Host.scene.Find(o => o.name == name && o.active);
		}
	}
}
