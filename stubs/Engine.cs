// Stand-in for the Unity engine (not the engine itself): its clocks, input, physics queries, GUI and
// the frame loop that the host (example/) drives.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Time {
		internal static double clock, real;
		public static float timeScale = 1;
		/// <summary>The frame step times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		public static float time => (float) clock;
		/// <summary>The engine's own unscaled frame clock, so runs repeat exactly.</summary>
		public static float realtimeSinceStartup => (float) real;
	}

	public static class Screen {
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static bool lockCursor, showCursor;
	}

	public static class Input {
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		/// <summary>True in the one frame after the host pressed the key.</summary>
		public static bool GetKeyDown (KeyCode key) => down.Contains(key);
	}

	public static class Application {
		/// <summary>Level scenes are not part of the project: the current scene ends and the name is kept.</summary>
		public static void LoadLevel (string name) {
			Engine.level = name;
			foreach (GameObject o in Engine.objects.ToList())
				Object.Destroy(o);
			Console.WriteLine("Loaded level " + name);
		}

		public static void Quit () {
			Engine.quit = true;
			Console.WriteLine("The game quits");
		}
	}

	public static class Physics {
		/// <summary>
		/// The nearest active collider on a layer in layerMask (all layers when none is given) within
		/// maxDistance; a collider that holds the origin is not hit.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1) {
			hitInfo = new RaycastHit();
			Vector3 unit = direction.normalized;
			foreach (Collider c in Engine.Live().SelectMany(o => o.components.OfType<Collider>())) {
				Bounds b = c.bounds;
				if (unit.magnitude > 0 && (layerMask & 1 << c.gameObject.layer) != 0 && !b.Contains(origin)
						&& b.IntersectRay(origin, unit, out float d) && d <= maxDistance && !(hitInfo.collider && hitInfo.distance <= d))
					hitInfo = new RaycastHit { distance = d, collider = c };
			}
			return hitInfo.collider;
		}

		public static bool Linecast (Vector3 start, Vector3 end, int layerMask = -1) => Raycast(start, end - start, out _, Vector3.Distance(start, end), layerMask);
	}

	public static class GeometryUtility {
		/// <summary>Left, right, bottom, top, near and far, each facing inward.</summary>
		public static Plane[] CalculateFrustumPlanes (Camera camera) {
			Transform t = camera.transform;
			Vector3 p = t.position, f = t.forward, up = t.rotation * Vector3.up, right = t.rotation * new Vector3(1, 0, 0);
			float v = MathF.Tan(camera.fieldOfView * MathF.PI / 360), h = v * camera.aspect;
			Plane Through (Vector3 n) => new Plane(n.normalized, -Vector3.Dot(n.normalized, p));
			return new[] {
				Through(right + f * h), Through(f * h - right), Through(up + f * v), Through(f * v - up),
				new Plane(f, -Vector3.Dot(f, p + f * camera.nearClipPlane)), new Plane(-f, Vector3.Dot(f, p + f * camera.farClipPlane))
			};
		}

		/// <summary>False when the box lies wholly behind one plane.</summary>
		public static bool TestPlanesAABB (Plane[] planes, Bounds bounds) {
			foreach (Plane plane in planes) {
				Vector3 n = plane.normal, e = bounds.extents;
				if (Vector3.Dot(n, bounds.center) + plane.distance + Math.Abs(n.x) * e.x + Math.Abs(n.y) * e.y + Math.Abs(n.z) * e.z < 0)
					return false;
			}
			return true;
		}
	}

	public static class GUI {
		/// <summary>Shows its text: a label that was not on screen last frame is written out.</summary>
		public static void Label (Rect position, string text) => Engine.labels.Add(text);

		/// <summary>True in the frame in which the host clicks the button with this text.</summary>
		public static bool Button (Rect position, string text) => text == Engine.clicked;
	}

	/// <summary>
	/// The host's part: the scene's objects and a frame loop of 1/60 s. Per frame Start once for each
	/// new script, then Update, then coroutines, then OnGUI, then the rigidbodies move.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static int frame;
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static string clicked;
		static string click;
		internal static List<string> labels = new List<string>();
		/// <summary>The GUI labels on screen in the last frame.</summary>
		public static List<string> shown = new List<string>();
		/// <summary>The last level loaded, null before any.</summary>
		public static string level;
		public static bool quit;

		/// <summary>An empty scene with the clocks at zero, for a new start.</summary>
		public static void Reset () {
			objects.Clear();
			frame = 0;
			Time.clock = Time.real = 0;
			Time.timeScale = 1;
			Screen.width = 800;
			Screen.height = 600;
			Screen.lockCursor = false;
			Screen.showCursor = true;
			pressed.Clear();
			click = null;
			shown.Clear();
			level = null;
			quit = false;
		}

		public static void Press (KeyCode key) => pressed.Add(key);
		public static void Click (string buttonText) => click = buttonText;

		public static void SetWindow (int width, int height) {
			Screen.width = width;
			Screen.height = height;
		}

		/// <summary>Runs frames for that long, or until the game quits.</summary>
		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round(seconds * 60) && !quit; i++)
				Frame();
		}

		internal static List<GameObject> Live () => objects.Where(o => o.live).ToList();

		static List<MonoBehaviour> Scripts () => Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		/// <summary>Calls the method on each enabled script that is still in the scene.</summary>
		static void Send (string method) {
			foreach (MonoBehaviour s in Scripts())
				if (s.enabled && !s.destroyed && s.gameObject.live)
					s.Call(method);
		}

		static void Frame () {
			frame++;
			Time.real += 1 / 60.0;
			Time.deltaTime = Time.timeScale / 60;
			Time.clock += Time.deltaTime;
			Input.down = pressed;
			pressed = new HashSet<KeyCode>();
			clicked = click;
			click = null;
			foreach (MonoBehaviour s in Scripts().Where(s => !s.started)) {
				s.started = true;
				if (s.Call("Start") is System.Collections.IEnumerator routine)
					s.StartCoroutine(routine);
			}
			Send("Update");
			foreach (MonoBehaviour s in Scripts())
				s.StepCoroutines();
			labels.Clear();
			Send("OnGUI");
			foreach (string text in labels.Except(shown))
				Console.WriteLine(text);
			shown = labels.ToList();
			foreach (Rigidbody body in Live().SelectMany(o => o.components.OfType<Rigidbody>()))
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
		}
	}
}
