// Stand-in for the Unity engine (not Unity): objects, components and the scene, each doing the plain
// thing Unity does with it, so that the game's scripts run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Dead { get { return destroyed; } }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.Dead;
			bool bNull = (object)b == null || b.Dead;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return this == other as Object; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The cast throws InvalidCastException when a component is passed, whereas Unity
			// clones the component's whole object and returns the new component.
			GameObject copy = Host.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Wake(copy);
			return copy;
		}

		public static void Destroy(Object obj) { Destroy(obj, 0f); }

		public static void Destroy(Object obj, float t) { Host.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			(go ?? ((Component)target).gameObject).kept = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return Host.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(c => type.IsInstanceOfType(c));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal readonly bool inScene;
		internal bool kept;
		bool active = true;

		public string tag = "Untagged";

		public Transform transform { get; private set; }

		/// <summary>HOST: a new object in the scene.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			this.inScene = inScene;
			transform = new Transform();
			Attach(transform);
			if (inScene)
			{
				Host.objects.Add(this);
			}
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return inScene && !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			List<GameObject> tree = Tree();
			List<bool> before = tree.Select(g => g.activeInHierarchy).ToList();
			active = value;
			for (int i = 0; i < tree.Count; i++)
			{
				if (before[i] == tree[i].activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in tree[i].components.ToList())
				{
					if (value)
					{
						Host.Wake(c);
					}
					else if (c.awoken && c is Behaviour && ((Behaviour)c).enabled)
					{
						Host.Message(c, "OnDisable");
					}
				}
			}
		}

		internal List<GameObject> Tree()
		{
			List<GameObject> tree = new List<GameObject> { this };
			foreach (Transform child in transform.children)
			{
				tree.AddRange(child.gameObject.Tree());
			}
			return tree;
		}

		public bool CompareTag(string tag) { return this.tag == tag; }

		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>HOST: adds a component; on an active object it wakes at once.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Attach(component);
			Host.Wake(component);
			return component;
		}

		internal void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
			{
				received |= Host.Message(behaviour, methodName, value);
			}
			if (!received)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.activeInHierarchy && g.name == name); }

		public static GameObject[] FindGameObjectsWithTag(string tag) { return Host.Live().Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }

		internal override bool Dead { get { return destroyed || gameObject.destroyed; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Component GetComponent(string type) { return gameObject.GetComponent(type); }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		public T[] GetComponents<T>() where T : Component { return gameObject.components.OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>() where T : Component
		{
			return gameObject.Tree().Where(g => g == gameObject || g.activeInHierarchy).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
		}

		public Animation animation { get { return GetComponent<Animation>(); } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value == isEnabled)
				{
					return;
				}
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy)
				{
					Host.Message(this, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls the named method after time seconds of scaled time.</summary>
		public void Invoke(string methodName, float time)
		{
			Host.invokes.Add(new Host.Invocation { owner = this, method = methodName, at = Time.time + time });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.Routine running = new Host.Routine { owner = this, body = routine };
			Host.routines.Add(running);
			Host.Advance(running);
			return new Coroutine();
		}

		/// <summary>The form a scene's button calls to start a coroutine by its method's name.</summary>
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position { get; set; }

		public Quaternion rotation { get; set; } = Quaternion.identity;

		// Positions are stored as set, with no parent maths, so local and world rotation are one.
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if ((object)parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if ((object)value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }

		public Transform FindChild(string name) { return children.FirstOrDefault(c => c.name == name); }
	}
}
