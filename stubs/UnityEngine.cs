// A plain stand-in for the Unity engine, the host that loads the game's scripts; Unity is not rebuilt.
// It holds only the members the scripts call, and Engine: the frame step and scene reset the host uses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

// CharacterSelection's using names this namespace, which another assembly shows only through a type.
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}

namespace UnityEngine
{
	public enum KeyCode { Escape, S, Space, W, LeftArrow, RightArrow, UpArrow, DownArrow }
	public enum Space { World, Self }
	public enum TextAnchor { UpperLeft, UpperCenter, LowerLeft, LowerCenter, LowerRight }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static readonly Vector3 up = new(0, 1, 0), forward = new(0, 0, 1), back = new(0, 0, -1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static readonly Quaternion identity = new(0, 0, 0, 1);
		public static Quaternion operator *(Quaternion a, Quaternion b) => new(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var p = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new(p.x, p.y, p.z);
		}
		public static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);
		// Turns about z, then x, then y, in degrees.
		public static Quaternion Euler(Vector3 e) => Turn(0, 1, 0, e.y) * Turn(1, 0, 0, e.x) * Turn(0, 0, 1, e.z);
		static Quaternion Turn(float x, float y, float z, float degrees)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new(x * s, y * s, z * s, (float)Math.Cos(half));
		}
		public static Quaternion LookRotation(Vector3 f)
		{
			double length = Math.Sqrt(f.x * f.x + f.y * f.y + f.z * f.z);
			return Euler(new Vector3((float)(-Math.Asin(f.y / length) * 180 / Math.PI), (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI), 0));
		}
		internal Quaternion normalized
		{
			get { float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w); return new(x / n, y / n, z / n, w / n); }
		}
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Random
	{
		internal static System.Random generator = new();
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);

		// A critically damped spring toward target over about smoothTime seconds, taking the short way round.
		public static float SmoothDampAngle(float current, float target, ref float currentVelocity, float smoothTime)
		{
			float turn = target - current;
			turn -= 360 * (float)Math.Floor((turn + 180) / 360);
			// This uses Math.Exp and has no maxSpeed or overshoot check. Unity approximates the
			// exponential and stops at the target rather than passing it.
			float omega = 2 / smoothTime, dt = Time.deltaTime, fade = (float)Math.Exp(-omega * dt);
			float offset = -turn, pull = (currentVelocity + omega * offset) * dt;
			currentVelocity = (currentVelocity - omega * pull) * fade;
			return current + turn + (offset + pull) * fade;
		}
	}

	// What the host holds: key names and button names, and the touch stick's axes. A key is down the
	// first frame it is held.
	public static class Input
	{
		public static readonly HashSet<string> held = new();
		public static readonly Dictionary<string, float> axes = new();
		static HashSet<string> before = new();
		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());
		public static bool GetButtonDown(string name) => held.Contains(name) && !before.Contains(name);
		/// <summary>
		/// The stored value is returned as is, even beyond ±1. Unity keeps axes within -1 to 1 and
		/// smooths keyboard axes.
		/// </summary>
		public static float GetAxis(string name) => axes.GetValueOrDefault(name);
		internal static void EndFrame() => before = new(held);
	}

	public static class Debug
	{
		/// <summary>
		/// This writes to standard error, unlike Unity's own log; the tests capture it there.
		/// </summary>
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
	}

	public class Object
	{
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Copy(original, position, rotation);

		/// <summary>
		/// This takes only GameObjects, and with no delay it removes them at once. Unity also
		/// destroys components and defers destruction to the end of the frame.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			if (t > 0)
				Engine.destroys.Add(((GameObject)obj, Time.time + t));
			else
				Engine.Remove((GameObject)obj);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
	}

	public class GameObject : Object
	{
		public string name, tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		internal bool awake, destroyed;
		internal readonly List<Component> components = new();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Unity runs Awake at once when a script is added to an active object. Here Awake and
		/// OnEnable wait for the object's next waking.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T>() => components.OfType<T>().ToArray();

		/// <summary>
		/// Here OnEnable or OnDisable goes only to this object's own scripts, unlike Unity, which
		/// also notifies the children's scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			if (!awake)
				Engine.Wake(this);
			else
				Engine.Send(this, value ? "OnEnable" : "OnDisable");
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// This is a plain field, so setting it keeps localPosition. In Unity, assigning parent
		/// keeps the world position instead.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		Quaternion local = Quaternion.identity;

		public Quaternion localRotation { get => local; set => local = value.normalized; }

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? local : parent.rotation * local;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
			position += relativeTo == Space.World ? translation : rotation * translation;

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) =>
			rotation = relativeTo == Space.World ? Quaternion.Euler(eulers) * rotation : rotation * Quaternion.Euler(eulers);

		public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.calls.Add(new Engine.Call { behaviour = this, method = methodName, next = Time.time + time, rate = repeatRate });

		public void CancelInvoke() => Engine.calls.RemoveAll(call => call.behaviour == this);
	}

	public class Camera : Component
	{
		public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	// No audio: every clip lasts a second of game time, and what plays shows in the log.
	public class AudioSource
	{
		public string clip;
		public bool mute;
		float end = -1;
		public bool isPlaying => Time.time < end;

		public void Play()
		{
			end = Time.time + 1;
			Debug.Log("play " + clip + (mute ? " (muted)" : ""));
		}

		public void Pause()
		{
			if (isPlaying)
				Debug.Log("pause " + clip);
			end = -1;
		}
	}

	public class GUITexture { }

	// The host's part: the scene's objects, the frame step and a fresh scene.
	public static class Engine
	{
		internal class Call { public MonoBehaviour behaviour; public string method; public float next, rate; }

		internal static readonly List<GameObject> objects = new();
		internal static readonly List<Call> calls = new();
		internal static readonly List<(GameObject target, float at)> destroys = new();

		public static IEnumerable<GameObject> Scene => objects;

		public static void Reset()
		{
			objects.Clear();
			calls.Clear();
			destroys.Clear();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.held.Clear();
			Input.axes.Clear();
			Input.EndFrame();
		}

		// One frame: Awake and OnEnable of objects that have become live, Start before the first Update,
		// Update, due invokes, then due destroys.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var o in objects.ToList())
				Wake(o);
			List<MonoBehaviour> fresh;
			while ((fresh = Live().Where(b => !b.started).ToList()).Count > 0)
				foreach (var b in fresh)
				{
					b.started = true;
					Send(b, "Start");
				}
			foreach (var b in Live())
				if (b.gameObject.activeInHierarchy)
					Send(b, "Update");
			foreach (var call in calls.ToList())
				while (calls.Contains(call) && call.next <= Time.time)
				{
					call.next += call.rate;
					Send(call.behaviour, call.method);
				}
			foreach (var due in destroys.Where(d => d.at <= Time.time).ToList())
				Remove(due.target);
			destroys.RemoveAll(d => d.target.destroyed);
			Input.EndFrame();
		}

		static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		// Calls a message method by name, public or not, on each script of the object.
		public static void Send(GameObject target, string message, params object[] args)
		{
			foreach (var component in target.components.ToList())
				Send(component, message, args);
		}

		static void Send(Component component, string message, params object[] args) =>
			component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);

		internal static void Wake(GameObject target)
		{
			if (target.awake || !target.activeInHierarchy)
				return;
			target.awake = true;
			foreach (var component in target.components.ToList())
			{
				Send(component, "Awake");
				Send(component, "OnEnable");
			}
		}

		internal static void Remove(GameObject target)
		{
			if (target.destroyed)
				return;
			Send(target, "OnDestroy");
			target.destroyed = true;
			objects.Remove(target);
			calls.RemoveAll(call => call.behaviour.gameObject == target);
		}

		// Copies the object and its scripts; a field that points at the original's own parts points at the copy's.
		internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
		{
			var from = original as GameObject ?? ((Component)original).gameObject;
			// Unlike Unity's Instantiate, the copy keeps the name without "(Clone)", children are
			// not copied, and non-serialized private fields are copied as well.
			var copy = new GameObject(from.name) { tag = from.tag, activeSelf = from.activeSelf };
			var parts = new Dictionary<Object, Object> { [from] = copy, [from.transform] = copy.transform };
			foreach (var component in from.components)
			{
				var part = (Component)Activator.CreateInstance(component.GetType());
				part.gameObject = copy;
				copy.components.Add(part);
				parts[component] = part;
			}
			foreach (var component in from.components)
				for (var type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(component);
						field.SetValue(parts[component], value is Object part && parts.TryGetValue(part, out var own) ? own : value);
					}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Wake(copy);
			return parts[original];
		}
	}
}
