// Stand-in for the Unity engine (not Unity): the built-in components that the game's scripts use, each
// holding its values and doing the plain thing Unity does with them. Nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		/// <summary>The active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Host.Live().Where(g => g.activeInHierarchy && g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material ownMaterial;

		public Material material { get { return ownMaterial ?? (ownMaterial = new Material()); } set { ownMaterial = value; } }

		public string sortingLayerName = "Default";

		public int sortingOrder;

		public Bounds bounds;
	}

	public class SpriteRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		/// <summary>A force acting on a body of mass 1 for one physics step of 0.02 s.</summary>
		public void AddForce(Vector2 force) { velocity += force * 0.02f; }
	}

	public class Collider : Component { }

	public class Collider2D : Behaviour { }

	public class Collision2D
	{
		/// <summary>HOST: the contact with the other object.</summary>
		public Collision2D(GameObject other) { gameObject = other; }

		public GameObject gameObject { get; private set; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AnimationClip : Object { }

	public class AnimationState
	{
		public float time;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationClip clip;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
				{
					states[name] = new AnimationState();
				}
				return states[name];
			}
		}

		public bool Play(string animation)
		{
			playing = animation;
			this[animation].time = 0f;
			return true;
		}

		public bool IsPlaying(string name) { return playing == name; }
	}

	public class CanvasGroup : Component
	{
		float value = 1f;

		/// <summary>Kept between 0 and 1, as Unity keeps it.</summary>
		public float alpha { get { return value; } set { this.value = Mathf.Clamp(value, 0f, 1f); } }
	}

	public class Sprite : Object { }
}
