// Stand-in for the Unity engine (not the engine): renderers, sprites, sound, particles and the camera.
// Nothing is drawn or heard: each keeps the state that the scripts read and write.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }

		public Vector2 GetTextureOffset(string name)
		{
			Vector2 offset;
			return offsets.TryGetValue(name, out offset) ? offset : Vector2.zero;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		Material myMaterial;

		public Material material
		{
			get { if (myMaterial == null) myMaterial = new Material(); return myMaterial; }
			set { myMaterial = value; }
		}

		internal override Component Clone()
		{
			Renderer made = (Renderer)base.Clone();
			made.myMaterial = null;
			if (myMaterial != null) made.material.color = myMaterial.color;
			return made;
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class AudioClip : Object
	{
		// Seconds.
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	// A source plays from Play until Stop or Pause, or until its clip's length has passed unless it loops.
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;
		float startedAt;

		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startedAt < clip.length); } }

		public void Play() { playing = true; startedAt = Time.time; }
		public void Pause() { playing = false; }
		public void Stop() { playing = false; }
	}

	public class ParticleSystem : Component
	{
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play() { playing = true; }
		public void Stop() { playing = false; }
		public void Pause() { playing = false; }
		public void Clear() { }
	}

	// An orthographic camera; the main one is the scene's camera tagged "MainCamera".
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			get
			{
				foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (o.GetComponent<Camera>()) return o.GetComponent<Camera>();
				return null;
			}
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		// Pixels to the world, through the camera's position, rotation and orthographic size.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 view = new Vector3((position.x / Screen.width * 2 - 1) * orthographicSize * aspect, (position.y / Screen.height * 2 - 1) * orthographicSize, position.z);
			return transform.position + transform.rotation * view;
		}
	}
}
