// Stand-in for the Unity engine's runtime, which can't be had here: the live scene, the frame with its
// messages (sent by reflection, as Unity does), physics with gravity and collisions, Destroy and LoadLevel
// at the end of the frame. The host (example/) registers a builder for each level and runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static List<GameObject> scene = new List<GameObject>();
		public static bool quit;
		internal static List<Object> doomed = new List<Object>();
		internal static int? next;
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		public static void Load(int level) {
			scene.Clear();
			Application.loadedLevel = level;
			levels[level]();
		}

		public static void Frame() {
			List<MonoBehaviour> behaviours = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in behaviours) {
				if (!b.started) {
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours) Send(b, "Update");
			Physics();
			GUI.drawn.Clear();
			foreach (MonoBehaviour b in behaviours) Send(b, "OnGUI");
			scene.RemoveAll(g => doomed.Contains(g));
			doomed.Clear();
			if (next is int level) {
				next = null;
				Load(level);
			}
			Input.mouseDown = false;
			Input.keyDown = GUI.pressed = GUI.typed = null;
		}

		static void Physics() {
			foreach (GameObject g in scene) {
				if (Moves(g)) {
					if (g.rigidbody.useGravity) g.rigidbody.velocity.y -= 9.81f * Time.deltaTime;
					g.transform.position += g.rigidbody.velocity * Time.deltaTime;
				}
			}
			HashSet<(GameObject, GameObject)> now = new HashSet<(GameObject, GameObject)>();
			for (int i = 0; i < scene.Count; i++) {
				for (int j = i + 1; j < scene.Count; j++) {
					GameObject a = scene[i], b = scene[j];
					Vector3 pa = a.transform.position, pb = b.transform.position;
					if ((Moves(a) || Moves(b)) && Overlap(pa.x, a.size.x, pb.x, b.size.x, out float x) && Overlap(pa.y, a.size.y, pb.y, b.size.y, out float y)) {
						now.Add((a, b));
						if (!touching.Contains((a, b))) {
							ContactPoint[] contacts = { new ContactPoint { point = new Vector3(x, y, pa.z) } };
							Collide(a, new Collision { gameObject = b, contacts = contacts });
							Collide(b, new Collision { gameObject = a, contacts = contacts });
						}
					}
				}
			}
			touching = now;
		}

		static bool Moves(GameObject g) => g.rigidbody != null && !g.rigidbody.isKinematic;

		// Whether two boxes overlap along one axis, and the middle of the overlap
		static bool Overlap(float a, float sizeA, float b, float sizeB, out float middle) {
			float low = Math.Max(a - sizeA / 2, b - sizeB / 2), high = Math.Min(a + sizeA / 2, b + sizeB / 2);
			middle = (low + high) / 2;
			return low < high;
		}

		static void Collide(GameObject g, Collision collision) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, "OnCollisionEnter", collision);
		}

		static void Send(MonoBehaviour b, string message, params object[] args) {
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				method?.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}
	}
}
