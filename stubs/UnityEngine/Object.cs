// Stand-in for the Unity engine (not rebuilt): its object model. Objects, the scene they live in,
// components, behaviours and transforms, with only the members that the scripts call.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed, dying;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		// The object leaves at the end of the frame.
		public static void Destroy(Object o) {
			if (o == null) return;
			o.dying = true;
			Application.dying.Add(o);
		}
		internal virtual void Remove() { destroyed = true; }

		// Clones a GameObject with its children and components; references inside the clone point
		// at the clone's own parts.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<Object, Object>();
			var copy = ((GameObject)original).Copy(null, map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.ContainsKey(o)) f.SetValue(c, map[o]);
			// The clone is always made active here, unlike Unity, where a clone of an inactive
			// object stays inactive. The rotation argument is also ignored here, while Unity
			// applies it.
			copy.SetActiveRecursively(true);
			copy.transform.position = position;
			return copy;
		}

		// The components of a type on active objects.
		public static Object[] FindObjectsOfType(System.Type type) {
			return GameObject.scene.Where(g => g.live).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public Transform transform;
		public string tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			scene.Add(this);
		}

		public Camera camera { get { return GetComponent<Camera>(); } }
		internal bool live { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.live); } }
		IEnumerable<GameObject> children { get { return scene.Where(g => (object)g.transform.parent == transform).ToList(); } }

		public static GameObject Find(string name) { return scene.FirstOrDefault(g => g.live && g.name == name); }

		/// <summary>
		/// No Awake or OnEnable is called here on adding, unlike Unity, which calls them at once on
		/// an active object. Start waits for the next RunFrame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public void SetActiveRecursively(bool state) {
			active = state;
			foreach (var child in children) child.SetActiveRecursively(state);
		}

		internal override void Remove() {
			foreach (var child in children) child.Remove();
			destroyed = transform.destroyed = true;
			foreach (var c in components) c.destroyed = true;
			scene.Remove(this);
		}

		internal GameObject Copy(Transform parent, Dictionary<Object, Object> map) {
			var g = new GameObject(name) { tag = tag, active = active };
			g.transform = (Transform)transform.MemberwiseClone();
			g.transform.gameObject = g;
			g.transform.parentTransform = parent;
			map[this] = g;
			map[transform] = g.transform;
			foreach (var c in components) {
				var k = (Component)c.MemberwiseClone();
				k.gameObject = g;
				g.components.Add(k);
				map[c] = k;
			}
			foreach (var child in children) child.Copy(g.transform, map);
			return g;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		internal override void Remove() {
			destroyed = true;
			gameObject.components.Remove(this);
		}
		internal new object MemberwiseClone() { return base.MemberwiseClone(); }
	}

	public class Behaviour : Component { }

	// The player loop calls Start, Update and LateUpdate by name, as Unity does.
	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal void Call(string message) {
			var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, System.Type.EmptyTypes);
			if (m != null) m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	// A child's position follows its parent's.
	public class Transform : Component {
		internal Transform parentTransform;
		internal Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public Vector3 position {
			// Only the parent's position is added here, unlike Unity, which also applies the
			// parent's rotation and scale to the local position.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}
		public Transform parent {
			get { return parentTransform; }
			set { var p = position; parentTransform = value; position = p; }
		}
		public Vector3 lossyScale {
			get {
				var s = parentTransform == null ? new Vector3(1, 1, 1) : parentTransform.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}
	}
}
