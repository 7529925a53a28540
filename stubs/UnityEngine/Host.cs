// Stands in for the Unity engine (4.x API): not the engine. This is the part a host drives: it
// registers scene builders, loads a scene, feeds input and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, repeat;
			public long order;
		}

		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static string pendingLoad;
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly Dictionary<GameObject, float> doomed = new Dictionary<GameObject, float>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<string> nextKeys = new HashSet<string>();
		static List<Touch> nextTouches = new List<Touch>();
		static long invocationCount;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>The loaded scene's objects, in the order they were made.</summary>
		public static IEnumerable<GameObject> objects { get { return scene; } }

		public static void Register(string sceneName, Action build)
		{
			builders[sceneName] = build;
		}

		/// <summary>Drops the scene, clears pending Invokes and builds the named scene now.</summary>
		public static void Load(string sceneName)
		{
			Action build;
			pendingLoad = null;
			if (!builders.TryGetValue(sceneName, out build))
			{
				Console.WriteLine("Level '" + sceneName + "' could not be loaded: no scene of that name");
				return;
			}
			scene.Clear();
			invocations.Clear();
			doomed.Clear();
			touching.Clear();
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevelName = sceneName;
			Console.WriteLine("Loaded " + sceneName);
			build();
		}

		/// <summary>A prefab asset: an active object that the scene never starts, updates, finds or touches.</summary>
		public static void KeepOutOfScene(GameObject prefab)
		{
			foreach (GameObject gameObject in Hierarchy(prefab)) scene.Remove(gameObject);
		}

		public static void PressKey(string keyName)
		{
			nextKeys.Add(keyName);
		}

		/// <summary>Begins a touch in the next frame at a screen pixel.</summary>
		public static void BeginTouch(float x, float y)
		{
			nextTouches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
		}

		public static void HoldAxis(string axisName, float value)
		{
			Input.axes[axisName] = value;
		}

		/// <summary>Runs one frame of the given length in seconds.</summary>
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Time.realtimeSinceStartup += seconds;
			Input.keys = nextKeys;
			Input.touches = nextTouches;
			nextKeys = new HashSet<string>();
			nextTouches = new List<Touch>();

			foreach (GameObject gameObject in scene.ToArray())
				foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
					if (gameObject.active && behaviour.enabled && !behaviour.started)
					{
						behaviour.started = true;
						Call(behaviour, "Start");
					}
			// Only what was active, enabled and started when the pass began gets an Update.
			foreach (MonoBehaviour behaviour in scene.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled && b.started).ToArray())
				if (behaviour.gameObject.active && behaviour.enabled) Call(behaviour, "Update");
			RunInvocations();
			StepBodies();
			SendContacts();
			foreach (KeyValuePair<GameObject, float> entry in doomed.ToArray())
				if (entry.Value <= Time.timeSinceLevelLoad) Remove(entry.Key);
			if (pendingLoad != null) Load(pendingLoad);
		}

		internal static void Schedule(MonoBehaviour target, string method, float time, float repeat)
		{
			invocations.Add(new Invocation { target = target, method = method, due = Time.timeSinceLevelLoad + time, repeat = repeat, order = invocationCount++ });
		}

		internal static void Cancel(MonoBehaviour target, string method)
		{
			invocations.RemoveAll(i => i.target == target && i.method == method);
		}

		static void RunInvocations()
		{
			while (true)
			{
				Invocation next = invocations.Where(i => i.due <= Time.timeSinceLevelLoad).OrderBy(i => i.due).ThenBy(i => i.order).FirstOrDefault();
				if (next == null) return;
				invocations.Remove(next);
				if (next.repeat > 0) Schedule(next.target, next.method, next.due + next.repeat - Time.timeSinceLevelLoad, next.repeat);
				Call(next.target, next.method);
			}
		}

		static void StepBodies()
		{
			float dt = Time.deltaTime;
			if (dt == 0) return;
			foreach (GameObject gameObject in scene.ToArray())
			{
				Rigidbody2D body = gameObject.rigidbody2D;
				if (body == null || !gameObject.active) continue;
				body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * dt);
				if (body.velocity.x == 0 && body.velocity.y == 0) continue;
				Vector3 position = gameObject.transform.position;
				position.x += body.velocity.x * dt;
				position.y += body.velocity.y * dt;
				gameObject.transform.position = position;
			}
		}

		// A pair counts when a body, on either collider's object or above it, is on one side and
		// not shared; a new overlap sends OnTriggerEnter2D when either is a trigger, else
		// OnCollisionEnter2D.
		static void SendContacts()
		{
			Collider2D[] colliders = Colliders().Where(c => c.gameObject.components.OfType<MonoBehaviour>().All(b => b.started || !b.enabled)).ToArray();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<(Collider2D, Collider2D)> fresh = new List<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					Rigidbody2D bodyA = Body(a.transform), bodyB = Body(b.transform);
					if (bodyA == bodyB || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (!touching.Contains((a, b))) fresh.Add((a, b));
				}
			touching = now;
			foreach ((Collider2D a, Collider2D b) in fresh)
			{
				if (a.isTrigger || b.isTrigger)
				{
					Send(a.gameObject, "OnTriggerEnter2D", b);
					Send(b.gameObject, "OnTriggerEnter2D", a);
				}
				else
				{
					Send(a.gameObject, "OnCollisionEnter2D", new Collision2D());
					Send(b.gameObject, "OnCollisionEnter2D", new Collision2D());
				}
			}
		}

		internal static IEnumerable<Collider2D> Colliders()
		{
			return scene.Where(o => o.active).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();
		}

		internal static Vector2 HalfSize(Collider2D collider)
		{
			Vector3 scale = collider.transform.lossyScale;
			return new Vector2(Math.Abs(collider.size.x * scale.x) / 2, Math.Abs(collider.size.y * scale.y) / 2);
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector3 centreA = a.transform.position, centreB = b.transform.position;
			Vector2 halfA = HalfSize(a), halfB = HalfSize(b);
			return Math.Abs(centreA.x - centreB.x) < halfA.x + halfB.x && Math.Abs(centreA.y - centreB.y) < halfA.y + halfB.y;
		}

		static Rigidbody2D Body(Transform transform)
		{
			for (; transform != null; transform = transform.parent)
				if (transform.gameObject.rigidbody2D != null) return transform.gameObject.rigidbody2D;
			return null;
		}

		static void Send(GameObject gameObject, string message, object argument)
		{
			foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToArray())
				Call(behaviour, message, argument);
		}

		// Finds the script's own method by name, public or not, as the engine does; an exception
		// from a script is printed and the frame goes on.
		static void Call(MonoBehaviour target, string method, params object[] arguments)
		{
			MethodInfo info;
			(Type, string) key = (target.GetType(), method);
			if (!methods.TryGetValue(key, out info))
			{
				Type[] types = arguments.Select(a => a is Collider2D ? typeof(Collider2D) : a.GetType()).ToArray();
				methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
			}
			if (info == null) return;
			try
			{
				info.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}

		internal static void Destroy(GameObject gameObject, float delay)
		{
			float at = Time.timeSinceLevelLoad + delay;
			float earlier;
			if (!doomed.TryGetValue(gameObject, out earlier) || at < earlier) doomed[gameObject] = at;
		}

		// Removes the object and its children from the scene, with their pending Invokes.
		static void Remove(GameObject gameObject)
		{
			List<GameObject> gone = Hierarchy(gameObject);
			gameObject.transform.Attach(null);
			foreach (GameObject item in gone)
			{
				scene.Remove(item);
				doomed.Remove(item);
			}
			invocations.RemoveAll(i => gone.Contains(i.target.gameObject));
		}

		static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> all = new List<GameObject> { root };
			foreach (Transform child in root.transform.children) all.AddRange(Hierarchy(child.gameObject));
			return all;
		}
	}
}
