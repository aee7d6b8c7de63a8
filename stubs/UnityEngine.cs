// Stand-in for the Unity engine's API (UnityEngine), which can't be had here: the members that the
// scripts call, each doing its real work on the scene that Engine runs.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		// Copies the original's GameObject and its components into the scene, and returns the copy's match
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(from.name + "(Clone)") { tag = from.tag, size = from.size };
			copy.components.Clear();
			foreach (Component c in from.components) {
				// MemberwiseClone copies fields shallowly, so reference fields stay shared with
				// the original and no child objects are copied, unlike Unity, which clones the
				// whole hierarchy.
				Component component = (Component)c.MemberwiseClone();
				component.gameObject = copy;
				copy.components.Add(component);
			}
			// Only the position is set; the rotation argument is ignored, unlike Unity, which
			// applies it.
			copy.transform.position = position;
			Engine.scene.Add(copy);
			return original is GameObject ? copy : copy.components[from.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj) {
			// Engine removes only scene GameObjects that are in this list, so destroying a
			// component or material removes nothing here, unlike Unity.
			Engine.doomed.Add(obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Vector3 size;
		public List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public GameObject gameObject => this;
		public Transform transform => GetComponent<Transform>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();

		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component {
		public Vector3 position;

		public void Translate(Vector3 translation, Space relativeTo) {
			// The Space argument is ignored and the move is always along world axes, unlike Unity,
			// where Space.Self uses the object's own axes.
			position += translation;
		}
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;

		public void AddRelativeForce(Vector3 force) {
			// Changes velocity at once by force times 0.02, ignoring mass and rotation, unlike
			// Unity, which scales by mass and uses local axes.
			velocity += force * 0.02f;
		}
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Material : Object {
		public Material(string name) {
			this.name = name;
		}
	}

	// Orthographic, looking along z
	public class Camera : Behaviour {
		public float orthographicSize = 7.5f;
		/// <summary>
		/// Picks the first camera in the scene whatever its tag, unlike Unity, which looks for a
		/// camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.scene.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		public static Camera mainCamera => main;
		float pixelsPerUnit => Screen.height / 2f / orthographicSize;

		public Vector3 ScreenToWorldPoint(Vector3 p) {
			return transform.position + new Vector3((p.x - Screen.width / 2f) / pixelsPerUnit, (p.y - Screen.height / 2f) / pixelsPerUnit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 d = p - transform.position;
			return new Vector3(d.x * pixelsPerUnit + Screen.width / 2f, d.y * pixelsPerUnit + Screen.height / 2f, d.z);
		}
	}

	public class Collision {
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	public struct Vector2 {
		public float x, y;
	}

	public struct Color {
		public float r, g, b, a;
	}

	public struct Quaternion {
		public float x, y, z, w;
		public static Quaternion identity => new Quaternion { w = 1 };
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum Space {
		World,
		Self
	}

	public static class Screen {
		public static int width = 800;
		public static int height = 600;
		public static bool showCursor = true;
	}

	public static class Random {
		static System.Random generator = new System.Random();
		public static int seed { set { generator = new System.Random(value); } }
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime => 0.02f * timeScale;
	}

	// The host sets the mouse, and a click or a key for one frame
	public static class Input {
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static string keyDown;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetKeyDown(string key) => key == keyDown;
	}

	public class GUISkin {
	}

	// Records what is drawn in the frame; the host presses a button or types into the field for one frame
	public static class GUI {
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();
		public static string pressed, typed;

		public static void Label(Rect position, string text) {
			drawn.Add("label \"" + text + "\"");
		}

		public static bool Button(Rect position, string text) {
			drawn.Add("button \"" + text + "\"");
			return text == pressed;
		}

		public static string TextField(Rect position, string text) {
			text += typed;
			drawn.Add("field \"" + text + "\"");
			return text;
		}
	}

	public static class Application {
		public static int loadedLevel;

		public static void LoadLevel(int index) {
			Engine.next = index;
		}

		public static void Quit() {
			Engine.quit = true;
		}
	}

	// Kept in a text file, a key and its value on each line
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Read() {
			Dictionary<string, string> prefs = new Dictionary<string, string>();
			if (File.Exists(path)) {
				foreach (string line in File.ReadAllLines(path)) {
					int tab = line.LastIndexOf('\t');
					prefs[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			}
			return prefs;
		}

		public static void SetString(string key, string value) {
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(path, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static string GetString(string key) => Read().TryGetValue(key, out string value) ? value : "";
		public static bool HasKey(string key) => Read().ContainsKey(key);
	}
}
