// Stand-in for the Unity engine, which can't be had here: objects, components and behaviours,
// with only the members that the game's scripts and the host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// False for null or destroyed, as in grounded = Physics2D.OverlapCircle(...).
		public static implicit operator bool(Object o) {
			return (object)o != null && !o.destroyed;
		}

		// Clones a GameObject with its tag, layer, scale and components, their fields copied.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				copy.components.Add(c.CopyTo(copy));
			return copy;
		}

		// Removes a GameObject and its children at once: finds no longer return them and their
		// behaviours get no more calls.
		public static void Destroy(Object obj) {
			GameObject go = (GameObject)obj;
			go.destroyed = true;
			Engine.objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (GameObject child in Engine.objects.FindAll(o => o.transform.parent == go.transform))
				Destroy(child);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		// Live objects in creation order.
		public static GameObject FindGameObjectWithTag(string tag) {
			return Engine.objects.Find(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(o => o.tag == tag).ToArray();
		}

		// Calls the method on each live behaviour of the object that has it, private ones too.
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed)
					((MonoBehaviour)c).Call(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component CopyTo(GameObject go) {
			Component c = (Component)MemberwiseClone();
			c.gameObject = go;
			if (c is MonoBehaviour)
				((MonoBehaviour)c).started = false;
			return c;
		}
	}

	// Position is relative to the parent's position; no rotation and no parent scale.
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(this, routine);
		}

		public static void print(object message) {
			Console.WriteLine(message);
		}

		internal void Call(string method, params object[] args) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
