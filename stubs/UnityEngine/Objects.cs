// Engine stand-in (not Unity): objects, components, the scene tree and Unity's Awake/Start/Update order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// This only marks the object: it stays in the frame loop, and its behaviours keep getting
		/// Update. Unity removes a destroyed object at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj != null) obj.destroyed = true;
		}

		public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine(routine);
			if (coroutine.Step()) coroutines.Add(coroutine);
			return coroutine;
		}

		public void StopAllCoroutines() => coroutines.Clear();

		public static void print(object message) => Console.WriteLine(message);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this, name = name };
			Serializer.Fill(component, 0);
			components.Add(component);
			if (activeInHierarchy) PlayerLoop.Awake(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value)
		{
			active = value;
			// Turning an object on only sends Awake to components not yet awoken; Unity also sends
			// OnEnable and OnDisable, which this stub never calls.
			if (activeInHierarchy) Wake(this);
		}

		static void Wake(GameObject go)
		{
			foreach (var component in go.components.ToArray()) PlayerLoop.Awake(component);
			foreach (var child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Wake(child.gameObject);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 eulerAngles;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);

		public void SetAsFirstSibling()
		{
			if (parentTransform == null) return;
			parentTransform.children.Remove(this);
			parentTransform.children.Insert(0, this);
		}

		public void Rotate(Vector3 eulers)
		{
			// Each angle is summed and wrapped with %, which keeps the sign, so -30 stays -30;
			// Unity composes the rotation as a quaternion and reads eulerAngles back within 0 to
			// 360.
			eulerAngles = new Vector3((eulerAngles.x + eulers.x) % 360, (eulerAngles.y + eulers.y) % 360, (eulerAngles.z + eulers.z) % 360);
		}
	}

	public sealed class Coroutine
	{
		readonly IEnumerator routine;
		float resumeAt;

		internal Coroutine(IEnumerator routine) { this.routine = routine; }

		/// <summary>
		/// Any other yielded value, a nested Coroutine included, resumes on the next frame; Unity
		/// waits for a nested coroutine to finish.
		/// </summary>
		internal bool Ready => routine.Current switch
		{
			WWW www => www.isDone,
			WaitForSeconds _ => Time.time >= resumeAt,
			_ => true,
		};

		// Runs the routine to its next yield; false once it has ended (or thrown, which is logged as Unity does).
		internal bool Step()
		{
			try
			{
				if (!routine.MoveNext()) return false;
			}
			catch (Exception e)
			{
				PlayerLoop.Log(e);
				return false;
			}
			if (routine.Current is WaitForSeconds wait) resumeAt = Time.time + wait.seconds;
			return true;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
	}

	/// <summary>The player's frame loop: one call to Frame runs one frame.</summary>
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

		/// <summary>A new start: the scene is gone and the clock starts at zero.</summary>
		public static void Reset()
		{
			objects.Clear();
			pressed.Clear();
			clock.Restart();
			Time.time = 0;
		}

		/// <summary>The key reads as down in the next frame only.</summary>
		public static void Press(KeyCode key) => pressed.Add(key);

		public static void Frame()
		{
			var now = (float)clock.Elapsed.TotalSeconds;
			Time.deltaTime = now - Time.time;
			Time.time = now;
			Input.down = new HashSet<KeyCode>(pressed);
			pressed.Clear();

			var behaviours = objects.ToArray().SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray();
			foreach (var behaviour in behaviours.Where(Running))
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
				if (Running(behaviour)) Call(behaviour, "Update");
			}
			foreach (var behaviour in behaviours.Where(Running))
				foreach (var coroutine in behaviour.coroutines.ToArray())
					if (coroutine.Ready && !coroutine.Step()) behaviour.coroutines.Remove(coroutine);
			Input.down.Clear();
		}

		static bool Running(MonoBehaviour behaviour) => behaviour.gameObject.activeInHierarchy;

		internal static void Awake(Component component)
		{
			if (component is MonoBehaviour behaviour && !behaviour.awoken)
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
		}

		static void Call(MonoBehaviour behaviour, string message)
		{
			var method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				method?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException);
			}
		}

		internal static void Log(Exception e) => Console.Error.WriteLine(e);
	}

	/// <summary>Like Unity's serializer, fills null public List, array and [Serializable] fields with empty ones.</summary>
	static class Serializer
	{
		internal static void Fill(object target, int depth)
		{
			if (depth > 7) return;
			foreach (var field in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				var type = field.FieldType;
				if (field.GetValue(target) != null) continue;
				if (type.IsArray) field.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
				else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) field.SetValue(target, Activator.CreateInstance(type));
				else if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type) && type != typeof(string) && type.GetConstructor(Type.EmptyTypes) != null)
				{
					var value = Activator.CreateInstance(type);
					Fill(value, depth + 1);
					field.SetValue(target, value);
				}
			}
		}
	}
}
