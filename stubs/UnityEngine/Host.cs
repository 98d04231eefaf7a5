// Stand-in for the Unity engine (not Unity): the host's part of it, which plays frames, loads the
// scenes that the host registered and resets everything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation { public MonoBehaviour owner; public string method; public float at; }

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; public int frame; public bool endOfFrame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static string pendingLevel;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static bool loading;

		/// <summary>Registers what builds a scene's objects when it is loaded.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		/// <summary>An object kept outside the scene, as a prefab asset is, for Instantiate.</summary>
		public static GameObject Prefab(string name) { return new GameObject(name, false); }

		/// <summary>Plays one frame that lasts the given seconds of real time.</summary>
		public static void Frame(float seconds)
		{
			Time.Step(seconds);
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				if (Running(b))
				{
					b.started = true;
					Message(b, "Start");
				}
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
			{
				if (Running(b))
				{
					Message(b, "Update");
				}
			}
			foreach (Invocation due in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (!due.owner.Dead)
				{
					Message(due.owner, due.method);
				}
			}
			Resume(r => !r.endOfFrame && r.frame < Time.frameCount && r.until <= Time.time);
			// Bodies move once per frame by velocity times frame time, after Update, with no
			// gravity or collisions; Unity moves them in fixed physics steps, applies gravity and
			// reports contacts.
			foreach (Rigidbody2D body in Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody2D>().ToList())
			{
				body.transform.position += (Vector3)body.velocity * Time.deltaTime;
			}
			Resume(r => r.endOfFrame);
			foreach (KeyValuePair<Object, float> due in destroys.Where(d => d.Value <= Time.time).ToList())
			{
				destroys.Remove(due);
				DestroyNow(due.Key);
			}
			if (pendingLevel != null)
			{
				Load(pendingLevel);
			}
			Input.Clear();
		}

		/// <summary>Ends every object and clears PlayerPrefs and the engine's statics.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
			}
			objects.Clear();
			destroys.Clear();
			invokes.Clear();
			routines.Clear();
			scenes.Clear();
			pendingLevel = null;
			Time.Reset();
			Input.Clear();
			Input.mousePosition = Vector3.zero;
			Application.Reset();
			PlayerPrefs.DeleteAll();
			AudioListener.pause = false;
			Social.Active = new SocialPlatforms.Impl.Local();
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed).ToList(); }

		static List<MonoBehaviour> Behaviours() { return Live().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

		static bool Running(MonoBehaviour b) { return !b.Dead && b.enabled && b.gameObject.activeInHierarchy; }

		static void Resume(Func<Routine, bool> due)
		{
			foreach (Routine r in routines.ToList())
			{
				if (r.owner.Dead || !r.owner.gameObject.activeInHierarchy)
				{
					routines.Remove(r);
				}
				else if (due(r))
				{
					Advance(r);
				}
			}
		}

		internal static void Advance(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
			r.until = Time.time + (wait == null ? 0f : wait.seconds);
			r.frame = Time.frameCount;
		}

		static void Load(string name)
		{
			pendingLevel = null;
			foreach (GameObject go in Live().Where(g => (object)g.transform.parent == null && !g.kept))
			{
				DestroyNow(go);
			}
			Application.loadedLevelName = name;
			int first = objects.Count;
			loading = true;
			Action build;
			if (scenes.TryGetValue(name, out build))
			{
				// A name with no registered builder still clears the scene and loads an empty one;
				// Unity logs an error and keeps the current scene.
				build();
			}
			loading = false;
			foreach (GameObject go in objects.Skip(first).ToList())
			{
				Wake(go);
			}
		}

		internal static void Wake(GameObject go)
		{
			foreach (GameObject g in go.Tree())
			{
				foreach (Component c in g.components.ToList())
				{
					Wake(c);
				}
			}
		}

		/// <summary>Awake, then OnEnable, as a component meets an active object.</summary>
		internal static void Wake(Component c)
		{
			if (loading || c.Dead || !c.gameObject.activeInHierarchy)
			{
				return;
			}
			if (!c.awoken)
			{
				c.awoken = true;
				Message(c, "Awake");
			}
			if (c is Behaviour && ((Behaviour)c).enabled)
			{
				Message(c, "OnEnable");
			}
		}

		static void DestroyNow(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null)
			{
				if (target != null)
				{
					Component c = (Component)target;
					Disable(c);
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
				return;
			}
			foreach (GameObject g in go.Tree())
			{
				g.components.ForEach(Disable);
				g.destroyed = true;
				objects.Remove(g);
			}
			go.transform.parent = null;
		}

		static void Disable(Component c)
		{
			if (c.awoken && c is Behaviour && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy)
			{
				Message(c, "OnDisable");
			}
		}

		/// <summary>A copy of the object with copies of its components and children; links within it point to the copies.</summary>
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject copy = Copy(original, null, copies, original.name + "(Clone)");
			foreach (Component c in copies.Values.OfType<Component>())
			{
				foreach (FieldInfo f in Fields(c.GetType()))
				{
					Object linked = f.GetValue(c) as Object;
					if ((object)linked != null && copies.ContainsKey(linked))
					{
						f.SetValue(c, copies[linked]);
					}
				}
			}
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies, string name)
		{
			GameObject copy = new GameObject(name, true);
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			copy.transform.localScale = original.transform.localScale;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
			{
				Component made = (Component)Activator.CreateInstance(c.GetType());
				// Every instance field, private ones included, is copied; Unity's Instantiate
				// copies only serialized fields.
				foreach (FieldInfo f in Fields(c.GetType()))
				{
					f.SetValue(made, f.GetValue(c));
				}
				copy.Attach(made);
				copies[c] = made;
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, copy.transform, copies, child.name);
			}
			return copy;
		}

		// The fields that a component's own type and its types below Component declare.
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					yield return f;
				}
			}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
				if (m != null)
				{
					return m;
				}
			}
			return null;
		}

		/// <summary>Calls the named method, public or not, if the component has it; a value goes to a method that takes one.</summary>
		internal static bool Message(Component target, string name, object value = null)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null)
			{
				return false;
			}
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
