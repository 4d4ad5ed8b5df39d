// Stand-in for the Unity engine: scene objects, their components and the behaviours' coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// The rotation argument is ignored, while Unity gives the clone that rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject)original;
			var g = new GameObject(o.name + "(Clone)");
			g.SetActive(o.active);
			g.transform.position = position;
			g.transform.localScale = o.transform.localScale;
			foreach (var c in o.components.Skip(1)) {
				var k = c.copy();
				k.gameObject = g;
				g.components.Add(k);
			}
			return g;
		}

		/// <summary>
		/// Only GameObjects are destroyed here, at once and with their children, while Unity also
		/// destroys components and waits until the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			var g = obj as GameObject;
			if (g == null) return;
			g.destroyed = true;
			Engine.objects.Remove(g);
			foreach (var child in g.transform.children) Destroy(child);
		}
	}

	public class GameObject : Object {
		internal bool active = true, destroyed;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool visible => active && !destroyed && (transform.parent == null || transform.parent.gameObject.visible);

		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(System.Type type) {
			var c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) Engine.behaviours.Add(b);
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.visible);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		internal virtual Component copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles, localScale = new Vector3(1, 1, 1);
		public Transform parent;
		internal List<GameObject> children => Engine.objects.Where(c => c.transform.parent == this).ToList();

		public void Translate(Vector3 v) { Translate(v.x, v.y, v.z); }
		public void Translate(float x, float y, float z) { position = new Vector3(position.x + x, position.y + y, position.z + z); }
		public void Rotate(Vector3 axis, float angle) { turn(axis, angle, position); }

		// Turns the object and its children, their places about y around the pivot.
		void turn(Vector3 axis, float angle, Vector3 pivot) {
			eulerAngles = new Vector3(eulerAngles.x + axis.x * angle, eulerAngles.y + axis.y * angle, eulerAngles.z + axis.z * angle);
			double a = axis.y * angle * System.Math.PI / 180, x = position.x - pivot.x, z = position.z - pivot.z;
			position = new Vector3(pivot.x + (float)(x * System.Math.Cos(a) + z * System.Math.Sin(a)), position.y, pivot.z + (float)(z * System.Math.Cos(a) - x * System.Math.Sin(a)));
			foreach (var child in children) child.transform.turn(axis, angle, pivot);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) { Engine.resume(routine); }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Collider : Component {
	}

	public class Camera : Component {
		/// <summary>
		/// Here the first visible object with a Camera is the main camera, while Unity picks an
		/// enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main => Engine.objects.Where(g => g.visible).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 point) => new Ray(new Vector3(point.x, point.y, transform.position.z), new Vector3(0, 0, 1));
	}

	public class Texture : Object {
	}

	public class AudioClip : Object {
	}

	public class Material : Object {
		public Texture mainTexture;
		public Vector2 mainTextureOffset;

		internal Material copy() => (Material)MemberwiseClone();
		/// <summary>
		/// The property name is ignored and any name sets mainTexture, while Unity sets the named
		/// property.
		/// </summary>
		public void SetTexture(string property, Texture texture) { mainTexture = texture; }
		public void SetTextureOffset(string property, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class MeshRenderer : Component {
		public bool enabled = true;
		public Material[] materials = new Material[0];
		public Material material { get => materials[0]; set => materials[0] = value; }

		internal override Component copy() {
			var r = (MeshRenderer)base.copy();
			r.materials = materials.Select(m => m.copy()).ToArray();
			return r;
		}
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color;
		public int fontSize;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;

		public void Play() { if (volume > 0) System.Console.WriteLine("sound " + clip.name); }
	}
}
