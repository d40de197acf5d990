// A plain stand-in for the Unity engine, which is not rebuilt here: no rendering, physics or sound
// device. It holds only the members that the scripts in src/ call, and the few that the example and
// the tests use to do the engine's part (the scene, the frame loop, keys, contacts and clicks).
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => $"({x}, {y}, {z})";
	}

	// Keeps the Euler angles in degrees.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color(1, 0, 0);
		public static Color green => new Color(0, 1, 0);
		public static Color blue => new Color(0, 0, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
		public static Color white => new Color(1, 1, 1);
		public static bool operator ==(Color x, Color y) => x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a;
		public static bool operator !=(Color x, Color y) => !(x == y);
		public override bool Equals(object other) => other is Color c && this == c;
		public override int GetHashCode() => (r, g, b, a).GetHashCode();
	}

	public class Object
	{
		public string name;

		// A copy of the object, its tag and its components, their fields copied as they are.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var c in original.components.Where(c => !(c is Transform)))
				copy.components.Add(c.CopyTo(copy));
			return copy;
		}

		// Components of the active objects in the scene.
		public static T[] FindObjectsOfType<T>() where T : Component =>
			GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();

		public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		// The scene: every GameObject made, in the order it was made.
		public static readonly List<GameObject> all = new List<GameObject>();
		public readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive(bool value) { activeSelf = value; }
		public bool CompareTag(string tag) => this.tag == tag;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeSelf && g.CompareTag(tag)).ToArray();

		// Calls the method of that name, private ones too, on each script of this object.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToArray())
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(c, value == null ? null : new[] { value });
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject owner)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class MonoBehaviour : Component { }

	// Moves along the world axes.
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
		public void Rotate(float x, float y, float z) { rotation.eulerAngles += new Vector3(x, y, z); }
	}

	public enum ForceMode { Impulse }

	// Nothing moves the body by itself.
	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force * (1 / mass); }
	}

	public class Collider : Component { }

	public class Shader
	{
		public string name;
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Shader shader;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { color = source.color; shader = source.shader; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;
		bool instanced;

		// The renderer's own copy of the shared material, made on first use.
		public Material material
		{
			get
			{
				if (!instanced)
					sharedMaterial = new Material(sharedMaterial);
				instanced = true;
				return sharedMaterial;
			}
		}
	}

	public class Light : Component
	{
		public Color color = Color.white;
	}

	// There is no clip: a sound plays from the call until the host ends the frame.
	public class AudioSource : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void PlayDelayed(float delay) { isPlaying = true; }
	}

	public enum KeyCode { A, D, E, Q, W, Space, Escape }

	public static class Input
	{
		// The key the host pressed in this frame.
		public static KeyCode? keyDown;
		public static bool GetKeyDown(KeyCode key) => keyDown == key;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random(2);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Application
	{
		// The scene asked for last: its name, or its build index.
		public static string loadedLevelName;
		public static event System.Action quitting;
		public static void LoadLevel(int index) { loadedLevelName = index.ToString(); }
		public static void LoadLevel(string name) { loadedLevelName = name; }
		public static void Quit() { quitting?.Invoke(); }
	}
}
