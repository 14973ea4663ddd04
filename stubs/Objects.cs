// Stand-in for the Unity engine (not the engine itself): the scene's objects and components that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public string name;

		/// <summary>False for null and for what was destroyed.</summary>
		public static implicit operator bool (Object exists) => exists is not null && !exists.destroyed;

		/// <summary>A GameObject leaves the scene with its children; a component leaves its object.</summary>
		public static void Destroy (Object obj) {
			if (obj is Component c) {
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject o = (GameObject) obj;
			o.destroyed = true;
			Engine.objects.Remove(o);
			o.components.ForEach(x => x.destroyed = true);
			o.transform.parent?.children.Remove(o.transform);
			foreach (Transform child in o.transform.children.ToList())
				Destroy(child.gameObject);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform { get; }
		public string tag = "Untagged";
		public int layer;
		public bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		/// <summary>In the scene, active and under active parents: only then it gets messages and is found.</summary>
		internal bool live => !destroyed && active && (transform.parent == null || transform.parent.gameObject.live);

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T> () where T : Component => components.OfType<T>().ToArray();

		public void SendMessage (string methodName) {
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName);
		}

		/// <summary>A '/'-separated path of names; with a leading '/' the first is a root object.</summary>
		public static GameObject Find (string name) {
			string[] names = name.TrimStart('/').Split('/');
			foreach (GameObject o in Engine.objects) {
				if (!o.live || o.name != names[0] || (name.StartsWith("/") && o.transform.parent != null))
					continue;
				Transform t = o.transform;
				foreach (string n in names.Skip(1))
					t = t?.children.FirstOrDefault(c => c.gameObject.name == n && c.gameObject.live);
				if (t != null)
					return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();
		public Renderer renderer => gameObject.GetComponent<Renderer>();
		public Camera camera => gameObject.GetComponent<Camera>();
	}

	/// <summary>Holds local values; the world ones compose with the parent's.</summary>
	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>Keeps the world position and rotation.</summary>
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get => parent ? parent.position + parent.rotation * localPosition : localPosition;
			set => localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value;
		}

		public Quaternion rotation {
			get => parent ? parent.rotation * localRotation : localRotation;
			set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
		}

		public Vector3 forward => rotation * Vector3.forward;
		public void Rotate (Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		public void LookAt (Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position);
	}

	/// <summary>Mass 1, no gravity: the engine moves its object by velocity each frame.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce (Vector3 force) => velocity = velocity + force * Time.deltaTime;
	}

	/// <summary>A box: the unit cube scaled by localScale around the object's position.</summary>
	public class Collider : Component {
		public Bounds bounds => new Bounds(transform.position, transform.localScale);
	}

	public class Renderer : Component {
		public Bounds bounds => new Bounds(transform.position, transform.localScale);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>Looks along its forward.</summary>
	public class Camera : Behaviour {
		public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;
		public float aspect => (float) Screen.width / Screen.height;
	}

	public class Light : Behaviour {
	}

	/// <summary>Art is a blank placeholder: only its place on screen and whether it shows.</summary>
	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	/// <summary>Resumes a coroutine once that much Time.time has passed.</summary>
	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		class Routine {
			public IEnumerator steps;
			public float until;
			public int frame;
		}

		internal bool started;
		List<Routine> routines = new List<Routine>();

		/// <summary>Runs to the first yield at once; the engine goes on with it each frame.</summary>
		public void StartCoroutine (IEnumerator routine) {
			Routine r = new Routine { steps = routine };
			routines.Add(r);
			Advance(r);
		}

		public void StartCoroutine_Auto (IEnumerator routine) => StartCoroutine(routine);

		/// <summary>A built game's log lies apart from its screen.</summary>
		public static void print (object message) => Console.Error.WriteLine(message);

		void Advance (Routine r) {
			if (!r.steps.MoveNext()) {
				routines.Remove(r);
				return;
			}
			r.until = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			r.frame = Engine.frame;
		}

		/// <summary>Goes on with every coroutine that did not yield this frame and whose wait is over.</summary>
		internal void StepCoroutines () {
			foreach (Routine r in routines.ToList())
				if (r.frame < Engine.frame && Time.time >= r.until && gameObject.live)
					Advance(r);
		}

		internal object Call (string method) => GetType()
			.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
			?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
}
