// Stand-in for Unity (UnityEngine): objects, components and the scene graph, with only the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original, copy = new GameObject(from.name);
			foreach (Component c in from.components.Where(c => !(c is Transform))) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// Takes the object out of the scene at the end of the frame, or t seconds later.
		public static void Destroy(Object obj, float t = 0) {
			Engine.destroys.Add((Engine.time + t, obj as GameObject));
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();

		/// A new object is in the scene at once, as in Unity.
		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public Collider2D collider2D => GetComponent<Collider2D>();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem>();

		/// Calls the method by name on each script of the object, as Unity's SendMessage and UnitySendMessage do.
		public void SendMessage(string methodName, object value) {
			bool received = false;
			foreach (MonoBehaviour b in GetComponents<MonoBehaviour>())
				received |= Engine.Call(b, methodName, value);
			if (!received)
				Engine.log.Add("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((Engine.time + time, this, methodName));
		}

		/// Runs the coroutine up to its first yield now, then a step each frame.
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				Engine.routines.Add((this, routine));
		}
	}

	/// Position is the parent's plus the local one; rotations are kept as set.
	public class Transform : Component {
		List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1), eulerAngles, localEulerAngles;
		public Quaternion rotation;

		public Transform parent {
			get => parentTransform;
			set { parentTransform = value; value.children.Add(this); }
		}

		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}
}
