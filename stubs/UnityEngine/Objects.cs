// Stand-in for the Unity engine (not the engine): objects, game objects, components and the scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null reference tests false here, unlike Unity, where an object that has been
		/// destroyed also tests false.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null); }

		// Puts a copy of the original into the scene, named the original's name + "(Clone)", with copies
		// of its components and children, and returns the copy of what it was given.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			Object given = original;
			GameObject source = given is Component ? ((Component)given).gameObject : (GameObject)given;
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = source.Copy(copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object made in copies.Values)
				if (made is Component && !(made is Transform)) ((Component)made).Remap(copies);
			return (T)copies[original];
		}
	}

	public class GameObject : Object
	{
		// Every object that is in the scene or kept as a prefab, in the order they were made.
		internal static List<GameObject> all = new List<GameObject>();

		internal bool prefab;
		internal bool gone;
		internal List<Component> components = new List<Component>();
		readonly Transform myTransform;

		/// <summary>
		/// Any string can be set as a tag here, unlike Unity, which throws when the tag is not
		/// defined in the project's tag list.
		/// </summary>
		public string tag = "Untagged";

		// An object made by the host is in the current scene.
		public GameObject(string name)
		{
			this.name = name;
			myTransform = new Transform();
			myTransform.Attach(this);
			components.Add(myTransform);
			all.Add(this);
		}

		public Transform transform { get { return myTransform; } }

		// A prefab stays out of the scene: it is not found and never runs.
		public static GameObject Prefab(string name)
		{
			GameObject made = new GameObject(name);
			made.prefab = true;
			return made;
		}

		internal bool inScene
		{
			get
			{
				if (gone) return false;
				Transform root = myTransform;
				while (root.parent != null) root = root.parent;
				return !root.gameObject.prefab && !root.gameObject.gone;
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject o in all)
				if (o.name == name && o.inScene) return o;
			return null;
		}

		// The components of type T on the objects in the scene, in the order the objects were made.
		internal static List<T> InScene<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject o in all.ToArray())
				if (o.inScene)
					foreach (Component c in o.components.ToArray())
						if (c is T) found.Add((T)c);
			return found;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject o in all)
				if (o.tag == tag && o.inScene) found.Add(o);
			return found.ToArray();
		}

		/// <summary>
		/// The new component only gets Awake and Start at the next Host.Frame, unlike Unity, which
		/// calls Awake on an added MonoBehaviour during AddComponent.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.Attach(this);
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component[] GetComponents(Type type)
		{
			return components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
		}

		internal GameObject Copy(Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copies[this] = copy;
			copies[myTransform] = copy.myTransform;
			copy.myTransform.localPosition = myTransform.localPosition;
			copy.myTransform.localRotation = myTransform.localRotation;
			copy.myTransform.localScale = myTransform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform) continue;
				Component made = c.Clone();
				made.Attach(copy);
				copy.components.Add(made);
				copies[c] = made;
			}
			foreach (Transform child in myTransform.children.ToArray())
			{
				GameObject childCopy = child.gameObject.Copy(copies);
				Vector3 local = child.localPosition;
				Quaternion localRotation = child.localRotation;
				childCopy.transform.parent = copy.myTransform;
				childCopy.transform.localPosition = local;
				childCopy.transform.localRotation = localRotation;
			}
			return copy;
		}
	}

	public class Component : Object
	{
		GameObject owner;
		internal bool awoken, started;

		internal void Attach(GameObject gameObject) { owner = gameObject; }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public bool CompareTag(string tag) { return owner.tag == tag; }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component[] GetComponents(Type type) { return owner.GetComponents(type); }

		internal virtual Component Clone()
		{
			// MemberwiseClone leaves arrays, lists and other references shared with the original,
			// and Remap later redirects only fields holding an Object of the copied hierarchy;
			// Unity's Instantiate gives the copy its own serialized arrays and lists.
			Component made = (Component)MemberwiseClone();
			made.awoken = false;
			made.started = false;
			return made;
		}

		// Fields that pointed into the original's hierarchy point into the copy's.
		internal void Remap(Dictionary<Object, Object> copies)
		{
			for (Type t = GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					Object value = f.GetValue(this) as Object;
					if (value != null && copies.ContainsKey(value)) f.SetValue(this, copies[value]);
				}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		Quaternion local = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Quaternion localRotation
		{
			get { return local; }
			set
			{
				float m = (float)Math.Sqrt(value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w);
				local = m > 0 ? new Quaternion(value.x / m, value.y / m, value.z / m, value.w / m) : Quaternion.identity;
			}
		}

		Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform == null) { localPosition = value; return; }
				Vector3 inParent = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3(s.x == 0 ? 0 : inParent.x / s.x, s.y == 0 ? 0 : inParent.y / s.y, s.z == 0 ? 0 : inParent.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? local : parentTransform.rotation * local; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		// Setting the parent keeps the world position and rotation.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		/// <summary>
		/// Only direct children are matched, by exact name, unlike Unity, which also takes a path
		/// such as "a/b" to reach deeper children.
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate(float x, float y, float z) { Translate(x, y, z, Space.Self); }

		public void Translate(float x, float y, float z, Space relativeTo)
		{
			Vector3 move = new Vector3(x, y, z);
			position = position + (relativeTo == Space.Self ? rotation * move : move);
		}

		public void Rotate(float x, float y, float z) { localRotation = local * Quaternion.Euler(x, y, z); }

		public void LookAt(Vector3 worldPosition)
		{
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 1e-6f) rotation = Quaternion.LookRotation(forward, Vector3.up);
		}
	}
}
