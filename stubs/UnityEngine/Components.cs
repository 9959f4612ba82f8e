// Stand-in for the Unity engine, which can't be had here: camera, GUI, sound, animation and 2D
// physics queries, with no rendering, no sound and no physics simulation.
using System.Collections.Generic;

namespace UnityEngine {

	public class Camera : Component {
		public float orthographicSize = 5;

		// The camera on the object tagged MainCamera.
		public static Camera main {
			get {
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o ? o.GetComponent<Camera>() : null;
			}
		}

		// Orthographic: the view is 2 * size high and as wide as the screen's aspect gives.
		public Vector3 ViewportToWorldPoint(Vector3 p) {
			float aspect = (float)Screen.width / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (2 * p.x - 1) * orthographicSize * aspect, c.y + (2 * p.y - 1) * orthographicSize, c.z + p.z);
		}
	}

	public class Texture : Object {
		public int width, height;
	}

	public class GUIText : Component {
		public string text;
	}

	public enum FontStyle { Normal, BoldAndItalic }

	public class GUIStyle {
		public FontStyle fontStyle;
	}

	// Immediate mode GUI in GUI coordinates (top left origin); the host reads what was drawn.
	public static class GUI {
		public static readonly List<(string text, Rect rect)> buttons = new List<(string, Rect)>();
		public static readonly List<(string text, Rect rect)> labels = new List<(string, Rect)>();
		static bool tapUsed;

		internal static void Begin() {
			buttons.Clear();
			labels.Clear();
			tapUsed = false;
		}

		public static bool Button(Rect position, Texture image) {
			return Button(position, image.name);
		}

		// True when the frame's tap falls in the rect; the first button that takes it uses it up.
		public static bool Button(Rect position, string text) {
			buttons.Add((text, position));
			if (tapUsed || Input.touchCount == 0)
				return false;
			Vector2 tap = Input.GetTouch(0).position;
			tapUsed = position.Contains(new Vector2(tap.x, Screen.height - tap.y));
			return tapUsed;
		}

		public static void Label(Rect position, string text, GUIStyle style) {
			labels.Add((text, position));
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public bool mute;

		// No sound is played.
		public void Play() {
		}
	}

	public class Animator : Component {
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

		public void SetBool(string name, bool value) {
			parameters[name] = value;
		}

		public void SetFloat(string name, float value) {
			parameters[name] = value;
		}
	}

	// No simulation: nothing moves by its velocity, and a force changes the velocity as one fixed
	// step of a body of mass 1 would.
	public class Rigidbody2D : Component {
		public Vector2 velocity;

		public void AddForce(Vector2 force) {
			velocity.x += force.x * Time.deltaTime;
			velocity.y += force.y * Time.deltaTime;
		}
	}

	// A box of the object's scale around its position.
	public class Collider2D : Component {
		public bool isTrigger;
	}

	public struct ContactPoint2D {
		public Vector2 point;
	}

	public class Collision2D {
		public Collider2D collider;
		public ContactPoint2D[] contacts;
	}

	public struct LayerMask {
		public int value;
	}

	public static class Physics2D {
		// The first collider on the mask's layers that the circle touches.
		public static Collider2D OverlapCircle(Vector2 point, float radius, LayerMask layerMask) {
			foreach (GameObject o in Engine.objects) {
				Collider2D c = o.collider2D;
				if (c == null || (layerMask.value & 1 << o.layer) == 0)
					continue;
				Vector3 p = o.transform.position, s = o.transform.localScale;
				float dx = System.Math.Max(Mathf.Abs(point.x - p.x) - Mathf.Abs(s.x) / 2, 0);
				float dy = System.Math.Max(Mathf.Abs(point.y - p.y) - Mathf.Abs(s.y) / 2, 0);
				if (dx * dx + dy * dy <= radius * radius)
					return c;
			}
			return null;
		}
	}
}
