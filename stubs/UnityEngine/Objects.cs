// Stand-in for Unity (the scripts' host engine), not the engine itself: its objects, components and
// behaviours, with only the members the scripts call and the few the example needs to build scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool alive => !destroyed;

		// False when null or destroyed, as in Unity.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && o.alive;

		// A GameObject comes back as a copy with copies of its components, at that position.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Only a GameObject can be copied here, since the cast throws for a component, and
			// only its own components are cloned, not its child objects. Unity also accepts
			// components and copies the whole hierarchy. The rotation argument is ignored.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components) {
				Component clone = (Component)c.MemberwiseClone();
				if (clone is Behaviour b) b.awoken = b.started = false;
				copy.Attach(clone);
			}
			return copy;
		}

		// Gone at the end of the frame.
		public static void Destroy(Object o) => Engine.destroyQueue.Add(o);
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public GUIText guiText => GetComponent<GUIText>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

		internal Component Attach(Component c) {
			foreach (RequireComponent r in c.GetType().GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) Attach((Component)Activator.CreateInstance(r.type));
			c.gameObject = this;
			components.Add(c);
			if (!Engine.loading && activeInHierarchy) Engine.Awake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		// The object and its children, in the order they were made.
		internal List<GameObject> Tree() => Engine.objects.Where(o => {
			for (Transform t = o.transform; t != null; t = t.parent) if (t.gameObject == this) return true;
			return false;
		}).ToList();

		public void SetActive(bool value) {
			if (active == value) return;
			List<GameObject> tree = Tree();
			List<GameObject> wasActive = tree.Where(o => o.activeInHierarchy).ToList();
			active = value;
			foreach (GameObject o in tree) {
				bool was = wasActive.Contains(o), now = o.activeInHierarchy;
				foreach (Component c in o.components.ToList()) {
					if (was && !now && c is Behaviour b) Engine.Deactivated(b);
					if (!was && now && !Engine.loading) Engine.Awake(c);
				}
			}
		}

		// Calls the method on each MonoBehaviour of the object that has it.
		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) {
				var method = Engine.Method(b.GetType(), methodName, 1) ?? Engine.Method(b.GetType(), methodName, 0);
				if (method == null) continue;
				received = true;
				object[] args = null;
				if (method.GetParameters().Length == 1) {
					Type type = method.GetParameters()[0].ParameterType;
					args = new[] { value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture) };
				}
				Engine.Invoke(b, method, args);
			}
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool alive => !destroyed && gameObject.alive;
		public GUIText guiText => gameObject.guiText;
		public GUITexture guiTexture => gameObject.guiTexture;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	// World position = parent's world position + local position; setting parent keeps the world position.
	public class Transform : Component {
		Vector3 local;
		Transform parentTransform;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position {
			// Unlike Unity, which also applies the parent's rotation and scale, this stub only
			// adds positions.
			get => parentTransform == null ? local : parentTransform.position + local;
			set => local = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent {
			get => parentTransform;
			set { Vector3 world = position; parentTransform = value; position = world; }
		}
	}

	public class Behaviour : Component {
		bool on = true;
		internal bool awoken, started;

		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				// Turning a behaviour back on calls no OnEnable here, while Unity calls it when
				// the object is active.
				if (!value && awoken && gameObject.activeInHierarchy) Engine.Call(this, "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public void StopAllCoroutines() => Engine.StopCoroutines(this);
		public static void print(object message) => Debug.Log(message);
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute {
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
