// Stand-in for the Unity engine (not the engine): renderers, materials, colliders, sound, camera
// and the other built-in components that the game's scripts call. Nothing is drawn or heard;
// each keeps the state it is given.
using System;

namespace UnityEngine
{
	public class Texture : Object {}

	/// <summary>
	/// Holds the bytes it is given; no image is decoded.
	/// </summary>
	public class Texture2D : Texture
	{
		private byte[] _data = new byte[0];

		public int width { get; private set; }
		public int height { get; private set; }

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public static Texture2D whiteTexture { get; } = new Texture2D(4, 4);

		public bool LoadImage(byte[] data)
		{
			_data = data ?? new byte[0];
			return _data.Length > 0;
		}

		public byte[] GetRawTextureData() { return _data; }
	}

	public class Material : Object
	{
		internal Renderer owner;

		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public Color color { get; set; } = Color.white;

		public Material() {}

		public Material(Material source)
		{
			name = source.name;
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
			color = source.color;
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; } = new Material();

		/// <summary>
		/// Size of the sprite at scale 1, set by the host (the sprite's art in the engine).
		/// </summary>
		public Vector2 spriteSize { get; set; } = Vector2.one;

		// 初めて触れたときに、このレンダラー専用の複製になる
		public Material material {
			get {
				if (sharedMaterial.owner != this) {
					sharedMaterial = new Material(sharedMaterial) { owner = this };
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}

		public Bounds bounds {
			get {
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(spriteSize.x * Math.Abs(scale.x), spriteSize.y * Math.Abs(scale.y), 0f));
			}
		}
	}

	public class SpriteRenderer : Renderer {}

	/// <summary>
	/// Keeps the state and normalized time it is told to play.
	/// </summary>
	public class Animator : Behaviour
	{
		public int stateNameHash { get; private set; }
		public float normalizedTime { get; private set; }

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			this.stateNameHash = stateNameHash;
			this.normalizedTime = normalizedTime;
		}
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { isPlaying |= clip != null; }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1f;
	}

	/// <summary>
	/// A box around the object's position, used by the host for clicks.
	/// </summary>
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal bool Contains(Vector2 point)
		{
			Vector3 middle = transform.position + center;
			Vector3 box = Vector3.Scale(size, transform.lossyScale);
			return Math.Abs(point.x - middle.x) <= Math.Abs(box.x) / 2f
				&& Math.Abs(point.y - middle.y) <= Math.Abs(box.y) / 2f;
		}
	}

	public class BoxCollider : Collider {}

	public class Collider2D : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>
	/// An orthographic camera.
	/// </summary>
	public class Camera : Behaviour
	{
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public float orthographicSize { get; set; } = 5f;

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			float height = orthographicSize * 2f;
			float width = height * (Screen.width * rect.width) / (Screen.height * rect.height);
			Vector3 local = position - transform.position;
			return new Vector3(local.x / width + 0.5f, local.y / height + 0.5f, local.z);
		}
	}

	/// <summary>
	/// Alive for duration seconds of Time from its creation.
	/// </summary>
	public class ParticleSystem : Component
	{
		private readonly float _startTime = Time.time;

		public float duration { get; set; } = 1f;

		public bool IsAlive() { return Time.time - _startTime < duration; }
	}

	public class TextAsset : Object
	{
		public string text { get; private set; }

		public TextAsset(string text) { this.text = text; }
	}
}
