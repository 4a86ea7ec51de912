// Stand-in for the Unity engine: objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		public static Object Instantiate(Object original) {
			Transform from = ((GameObject)original).transform;
			return Instantiate(original, from.position, from.rotation);
		}

		/// <summary>A new object in the scene with the original's scale and a field-by-field copy of each of its
		/// components, bound to the copy and not yet started.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject go = new GameObject(from.name + "(Clone)");
			go.transform.position = position;
			go.transform.rotation = rotation;
			go.transform.localScale = from.transform.localScale;
			foreach (Component component in from.components) {
				if (!(component is Transform)) go.Add(component.Copy());
			}
			return go;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Engine.Destroy((GameObject)obj);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}

		internal Component Copy() {
			return (Component)MemberwiseClone();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) {
			Debug.Log(message);
		}

		/// <summary>Runs the routine to its first yield at once, then once a frame.</summary>
		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext()) Engine.coroutines.Add(new KeyValuePair<IEnumerator, MonoBehaviour>(routine, this));
		}
	}

	public class GameObject : Object {
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		/// <summary>A new object in the current scene.</summary>
		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = (Transform)Add(new Transform());
			if (inScene) Engine.objects.Add(this);
		}

		/// <summary>The first object of that name in the scene, or null.</summary>
		public static GameObject Find(string name) {
			return Engine.objects.Find(go => go.name == name);
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)Add(new T());
		}

		/// <summary>The component type is resolved by its name among the loaded assemblies.</summary>
		public Component AddComponent(string className) {
			Type type;
			if (!types.TryGetValue(className, out type)) {
				type = AppDomain.CurrentDomain.GetAssemblies()
					.Where(a => a == typeof(Component).Assembly || a.GetReferencedAssemblies().Any(r => r.Name == "UnityEngine"))
					.SelectMany(a => a.GetTypes())
					.FirstOrDefault(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
				types[className] = type;
			}
			return Add((Component)Activator.CreateInstance(type));
		}

		internal Component Add(Component component) {
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				behaviour.started = false;
				if (Engine.objects.Contains(this)) Engine.behaviours.Add(behaviour);
			}
			return component;
		}

		public Component GetComponent(string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>This object's components and its children's, Transform included.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		/// <summary>Calls the method, whatever its access, on this object's behaviours.</summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(behaviour, methodName, value);
		}

		/// <summary>Calls the method on this object's behaviours and on its parents'.</summary>
		public void SendMessageUpwards(string methodName, object value) {
			for (Transform t = transform; t != null; t = t.parent) t.gameObject.SendMessage(methodName, value);
		}
	}

	/// <summary>Position and rotation are kept relative to the parent: a child keeps its local offset and
	/// turns with its parent.</summary>
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : parent.rotation.Inverse() * value; }
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation) {
			position += TransformDirection(translation);
		}

		/// <summary>Turns about the object's own axes, in degrees.</summary>
		public void Rotate(Vector3 eulerAngles) {
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public Vector3 TransformDirection(Vector3 direction) {
			return rotation * direction;
		}
	}
}
