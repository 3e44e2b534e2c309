// Stand-in for the Unity engine's scene objects (UnityEngine.Object, GameObject, Component, Behaviour, Transform).
// Unity cannot run here; these keep the hierarchy, components and active state that the game's scripts use.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal Object Clone() { return (Object)MemberwiseClone(); }

		public static void Destroy(Object obj) {
			if (obj != null && !obj.destroyed) Engine.Destroy(obj);
		}

		public static void DontDestroyOnLoad(Object target) {
			var go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.keep = true;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// Accepts only a GameObject: a component fails the cast, whereas Unity clones the
			// component's object and returns the matching component.
			var copy = Engine.Copy((GameObject)original, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object {
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity rejects a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform.gameObject = this;
			components.Add(transform);
			Engine.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public void SetActive(bool value) {
			active = value;
			Engine.Wake(this);
		}

		public T GetComponent<T>() {
			foreach (var c in components) if (c is T found) return found;
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T();
			Attach(c);
			return c;
		}

		internal void Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb) Engine.Behaviours.Add(mb);
			Engine.Wake(this);
		}

		// Calls the named method, public or private, on every script of this object, as Unity's messages do.
		public void SendMessage(string methodName, object value = null) {
			foreach (var mb in components.OfType<MonoBehaviour>().ToArray()) Engine.Send(mb, methodName, value);
		}

		// Finds an active object by name, or by a "parent/child" path.
		public static GameObject Find(string name) {
			var path = name.Split('/');
			return Engine.Objects.FirstOrDefault(go => go.activeInHierarchy && Named(go.transform, path, path.Length - 1));
		}

		static bool Named(Transform t, string[] path, int i) {
			return t != null && t.name == path[i] && (i == 0 || Named(t.parent, path, i - 1));
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			// Keeps localPosition, so the world position follows the new parent, whereas Unity's
			// parent setter keeps the world position.
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set {
				if (parent == null) { localPosition = value; return; }
				Vector3 s = parent.lossyScale, p = Quaternion.Inverse(parent.rotation) * (value - parent.position);
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
	}
}
