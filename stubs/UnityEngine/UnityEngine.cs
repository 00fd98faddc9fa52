// A plain stand-in for the Unity engine: the members that src/ calls, and in Engine a frame loop doing Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object { public string name; }
	public class Sprite : Object {}
	public class AudioClip : Object { public float length; }

	public class GameObject : Object {
		public Transform transform = new();
		public bool activeSelf = true;
		internal List<Component> components = new();
		public GameObject(string name) { this.name = name; Engine.objects.Add(this); }
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() { T c = new T { gameObject = this }; components.Add(c); return c; }
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
	}

	public class Component {
		public GameObject gameObject;
		public string name => gameObject.name;
		public Transform transform => gameObject.transform;
		public AudioSource audio => gameObject.GetComponent<AudioSource>();
	}
	public class MonoBehaviour : Component {
		internal bool started;
		public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
	}
	public class Transform { public Vector3 position, localScale = new Vector3(1, 1); }
	public class SpriteRenderer : Component { public Sprite sprite; }
	public class Collider2D : Component {}
	public class AudioSource : Component {
		public AudioClip clip, playing;
		public float volume = 1;
		/// <summary>
		/// Stays true after Play until clip changes, while Unity's isPlaying becomes false when the
		/// clip ends.
		/// </summary>
		public bool isPlaying => clip != null && clip == playing;
		public void Play() => playing = clip;
	}

	public struct Vector2 {
		public float x, y;
		public static Vector2 zero;
		public static implicit operator Vector2(Vector3 v) => new Vector2 { x = v.x, y = v.y };
	}
	public struct Vector3 {
		public float x, y;
		public Vector3(float x, float y) { this.x = x; this.y = y; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d);
	}
	public static class Mathf {
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Sin(float f) => (float)Math.Sin(f);
	}
	/// <summary>
	/// deltaTime is fixed here, while in Unity it varies from frame to frame.
	/// </summary>
	public static class Time { public static float deltaTime = 1 / 64f, time; public static int frameCount; }

	public enum TouchPhase { Ended }
	public struct Touch { public TouchPhase phase; }
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static int touchCount;
		/// <summary>
		/// The button number is ignored here, unlike in Unity.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => mouseDown;
		public static bool GetMouseButtonUp(int button) => mouseUp;
		public static Touch GetTouch(int index) => default;
	}

	public class Camera {
		public static Camera main = new();
		/// <summary>
		/// Returns the position unchanged, while Unity converts screen coordinates to world
		/// coordinates.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) => position;
	}
	public struct RaycastHit2D { public Collider2D collider; }
	public static class Physics2D {
		/// <summary>
		/// Hits only an active object whose position equals the origin exactly and ignores the
		/// direction, while Unity tests collider shapes.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D { collider = Engine.objects
			.Where(o => o.activeSelf && origin.Equals((Vector2)o.transform.position)).Select(o => o.GetComponent<Collider2D>()).FirstOrDefault(c => c != null) };
	}

	public class WaitForSeconds { public float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame {}

	public static class Application {
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Engine.next = name;
		public static void Quit() => Engine.quit = true;
	}

	public static class Engine {
		public static Dictionary<string, Action> levels = new(StringComparer.OrdinalIgnoreCase);
		public static List<GameObject> objects = new();
		public static string next;
		public static bool quit;
		static List<(IEnumerator steps, int frame, float at)> routines = new();

		internal static void Step(IEnumerator steps) {
			if (steps.MoveNext())
				routines.Add((steps, Time.frameCount, Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Frame() {
			Time.frameCount++;
			Time.time += Time.deltaTime;
			if (next != null)
			{
				objects.Clear();
				routines.Clear();
				levels[Application.loadedLevelName = next]();
				next = null;
			}
			var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started))
			{
				script.started = true;
				Call(script, "Start");
			}
			Collider2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
			if (hit != null)
				foreach (MonoBehaviour script in hit.gameObject.components.OfType<MonoBehaviour>())
					Call(script, "OnMouseOver");
			foreach (MonoBehaviour script in scripts)
				Call(script, "Update");
			foreach (var routine in routines.Where(r => r.frame < Time.frameCount && r.at <= Time.time).ToList())
			{
				routines.Remove(routine);
				Step(routine.steps);
			}
		}

		public static void Run(float seconds) {
			for (float end = Time.time + seconds; Time.time < end && !quit; )
				Frame();
		}

		/// <summary>
		/// Only non-public methods are found, while Unity also calls public Start and Update.
		/// </summary>
		static void Call(MonoBehaviour script, string message) =>
			script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(script, null);
	}
}

namespace UnityEngine.UI {
	public class Slider : Component { public float value; }
}
