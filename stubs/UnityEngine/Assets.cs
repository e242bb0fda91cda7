// Stand-in for the Unity engine: assets (textures, materials, text, clips), Resources and the plain engine components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	// No pixels: a texture is its name.
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class TextAsset : Object
	{
		string _text;
		internal TextAsset(string text) { _text = text; }
		public string text { get { return _text; } }
	}

	public class AnimationClip : Object
	{
		// Seconds; set by the scene that builds the object.
		public float length { get; set; }
	}

	public class AnimationState
	{
		public float normalizedTime;
	}

	// Plays its default clip by itself once, from the first frame: normalizedTime moves by the
	// frame's time over the clip's length, and at the end the clip stops and rewinds.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		bool played;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		internal void Advance(float seconds)
		{
			if (played || !isActiveAndEnabled || clip == null || clip.length <= 0f) return;
			AnimationState s = this[clip.name];
			s.normalizedTime += seconds / clip.length;
			if (s.normalizedTime >= 1f) { s.normalizedTime = 0f; played = true; }
		}
		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState();
				return s;
			}
		}
	}

	public class Renderer : Component
	{
		bool _enabled = true;
		Material _material;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public Material material { get { return _material ?? (_material = new Material { name = name }); } set { _material = value; } }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	// The camera maps world points to screen points one to one.
	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject g in Host.objects.ToList())
					if (!g.destroyed && g.tag == "MainCamera" && g.activeInHierarchy && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
	}

	public class CharacterController : Component { }

	public class ParticleEmitter : Component
	{
		public float maxSize { get; set; }
	}

	public class ParticleAnimator : Component
	{
		public float sizeGrow { get; set; }
	}

	public static class Physics
	{
		public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
	}

	public static class Resources
	{
		// The host's prefab for the path, else a blank placeholder (see Host.Placeholder).
		public static Object Load(string path) { return Host.LoadAsset(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Host.LoadAsset(path, typeof(T)); }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text { get; set; } = "";
	}
}
