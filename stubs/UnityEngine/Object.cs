// Stand-in for the Unity engine: objects, components and coroutines, as the game's scripts use them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		// A destroyed object reads as null, as in the engine.
		internal virtual bool isDestroyed => destroyed;
		static bool isNull(Object o) => ReferenceEquals(o, null) || o.isDestroyed;
		public static bool operator ==(Object a, Object b) => isNull(a) ? isNull(b) : !isNull(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static GameObject Instantiate(GameObject original) =>
			Instantiate(original, original.transform.position, original.transform.rotation);

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent = null) {
			var copy = clone(original);
			copy.name = original.name + "(Clone)";
			copy.transform.parent = parent;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var b in Engine.behaviours(Engine.tree(copy)))
				Engine.awake(b);
			return copy;
		}

		static GameObject clone(GameObject original) {
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.rotation = original.transform.rotation;
			foreach (var c in original.components.Skip(1))
				copy.components.Add(c.copy(copy));
			foreach (var child in original.transform.children)
				clone(child.gameObject).transform.parent = copy.transform;
			return copy;
		}

		public static void Destroy(GameObject obj, float t = 0f) {
			var due = Engine.time + t;
			if (!Engine.dying.TryGetValue(obj, out var old) || due < old)
				Engine.dying[obj] = due;
		}

		public static void DontDestroyOnLoad(GameObject obj) => obj.kept = true;

		public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();

		public static T[] FindObjectsOfType<T>() =>
			Engine.objects.SelectMany(o => o.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		internal bool awoken, started;

		internal override bool isDestroyed => gameObject.destroyed;

		internal Component copy(GameObject owner) {
			var c = (Component)MemberwiseClone();
			c.gameObject = owner;
			c.awoken = c.started = false;
			return c;
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInChildren<T>() {
			var c = GetComponent<T>();
			for (var i = 0; c == null && i < transform.children.Count; i++)
				c = transform.children[i].GetComponentInChildren<T>();
			return c;
		}

		public T GetComponentInParent<T>() {
			var c = GetComponent<T>();
			return c == null && transform.parent != null ? transform.parent.GetComponentInParent<T>() : c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.step();
			return c;
		}

		public void StopCoroutine(Coroutine routine) => routine.done = true;
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		// Setting the parent keeps the local position, so children move with their parent.
		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}

		// Rotation is stored only, so up is always world up.
		public Vector3 up => Vector3.up;

		public Transform GetChild(int index) => children[index];

		public void Translate(Vector3 translation) => position += translation;
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		int frame;
		double due;

		internal bool ready => Engine.frame > frame && Engine.reached(due);

		internal void step() {
			done = !routine.MoveNext();
			frame = Engine.frame;
			due = routine.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class UnityException : Exception {
		public UnityException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}
}
