// Stand-in for the Unity engine, a host these machines lack: its objects, components and transforms,
// with only the members that the scripts call. Engine plays them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// Calls OnDestroy on the object's behaviours and takes it out of the scene at once.
		/// </summary>
		public static void Destroy(Object obj) {
			GameObject gameObject = (GameObject) obj;
			if(Engine.scene.Remove(gameObject)) {
				foreach(Component component in gameObject.GetComponents<Component>()) {
					component.Send("OnDestroy");
				}
			}
		}

		public static T[] FindObjectsOfType<T>() {
			return Engine.scene.SelectMany(g => g.GetComponents<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		private readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		/// <summary>
		/// Public List fields left null get empty lists, as the engine's serializer gives them.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			foreach(FieldInfo field in typeof(T).GetFields()) {
				if(field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>) && field.GetValue(component) == null) {
					field.SetValue(component, Activator.CreateInstance(field.FieldType));
				}
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() {
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// The object's own components, then those of its children, depth first.
		/// </summary>
		public T[] GetComponentsInChildren<T>() {
			return GetComponents<T>().Concat(Engine.scene.Where(g => g.transform.parent == transform).SelectMany(g => g.GetComponentsInChildren<T>())).ToArray();
		}

		public static GameObject FindWithTag(string tag) {
			return Engine.scene.FirstOrDefault(g => g.tag == tag);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() {
			return gameObject.GetComponents<T>();
		}

		/// <summary>
		/// Calls the message by name, as the engine does: private and inherited methods too.
		/// </summary>
		internal void Send(string message) {
			for(Type type = GetType(); type != null; type = type.BaseType) {
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if(method != null) {
					method.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class Behaviour : Component {
		private bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				bool disabling = isEnabled && !value;
				isEnabled = value;
				if(disabling) {
					Send("OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	/// <summary>
	/// Nothing turns an object here, so position and scale make the whole matrix.
	/// </summary>
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		public Transform parent;

		public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, localScale); } }

		public Vector3 InverseTransformPoint(Vector3 position) {
			Vector3 offset = position - this.position;
			return new Vector3(offset.x / localScale.x, offset.y / localScale.y, offset.z / localScale.z);
		}
	}
}
