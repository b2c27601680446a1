// A plain stand-in for the Unity engine, which is not rebuilt: only the members that the code uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object t_original)
		{
			GameObject original = (GameObject)t_original;
			GameObject copy = new GameObject(original.name + "(Clone)");
			// The clone's transform starts at the origin and the clone gets no Awake, unlike in
			// Unity.
			foreach (Component c in original.components.Skip(1))
				copy.Add((Component)c.MemberwiseClone());
			return copy;
		}

		// The delay is ignored: the object leaves the scene at once.
		public static void Destroy(Object t_obj, float t_time) => GameObject.scene.Remove(t_obj as GameObject);
		public static void DontDestroyOnLoad(Object t_obj) { }
		public static T[] FindObjectsOfType<T>() where T : Object => GameObject.scene.OfType<T>().ToArray();
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string t_name)
		{
			name = t_name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool CompareTag(string t_tag) => tag == t_tag;

		public T AddComponent<T>() where T : Component, new()
		{
			T c = Add(new T());
			Call(c, "Awake", null);
			return c;
		}

		internal T Add<T>(T t_component) where T : Component
		{
			t_component.gameObject = this;
			components.Add(t_component);
			return t_component;
		}

		/// <summary>
		/// Searches only this object's own components, not its children as Unity does.
		/// </summary>
		public T GetComponentInChildren<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string t_name) => scene.Find(g => g.name == t_name);

		// Calls the method, private ones too, on each script, as the engine and the page do.
		public void SendMessage(string t_methodName, object t_value = null)
		{
			// Having no receiver is no error here, whereas Unity's default SendMessage logs one.
			foreach (Component c in components.ToArray())
				Call(c, t_methodName, t_value);
		}

		static void Call(Component t_component, string t_methodName, object t_value)
		{
			MethodInfo method = t_component.GetType().GetMethod(t_methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(t_component, method.GetParameters().Length == 0 ? null : new[] { t_value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
	}

	/// <summary>
	/// Moving a parent leaves its children in place here, unlike Unity's transforms.
	/// </summary>
	public class Transform : Component { public Vector3 position; public Transform parent; }

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the routine to its end at once, so yielded waits take no time, whereas Unity
		/// resumes a coroutine over later frames.
		/// </summary>
		public void StartCoroutine(IEnumerator t_routine) { while (t_routine.MoveNext()) { } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero = new Vector3();
		public Vector3(float t_x, float t_y, float t_z) { x = t_x; y = t_y; z = t_z; }
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public class Collider : Component { }
	public class Collision { public Collider collider; }
	public class Rigidbody : Component { public Vector3 velocity; }
	public class Renderer : Component { public Material material = new Material(); }
	public class Material : Object { public Texture mainTexture; }
	public class Texture : Object { }

	public class AudioSource : Behaviour { public float volume = 1f; public bool isPlaying; public void Play() => isPlaying = true; }

	public class WaitForSeconds { public WaitForSeconds(float t_seconds) { } }

	public static class Time { public static float timeScale = 1f; }

	// Set by the host. No page is here: ExternalEval prints the script.
	public static class Application
	{
		public static bool isWebPlayer;
		public static string srcValue = "", absoluteURL = "";
		public static void ExternalEval(string t_script) => Console.WriteLine("ExternalEval:" + t_script);
	}

	public class WWW { public static string UnEscapeURL(string t_s) => System.Net.WebUtility.UrlDecode(t_s); }

	public static class Debug { public static void Log(object t_message) => Console.WriteLine(t_message); }

	// The prefabs are art that no file holds: each is a blank placeholder, out of the scene.
	public static class Resources
	{
		public static Object Load(string t_path)
		{
			GameObject prefab = new GameObject(t_path);
			GameObject.scene.Remove(prefab);
			prefab.AddComponent<Renderer>();
			return prefab;
		}
	}
}
