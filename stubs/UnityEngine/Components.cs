// Stands in for Unity's engine (UnityEngine): the built-in components that the game scripts use.
// Nothing is drawn or heard: what they are given is kept for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>An orthographic camera: its view is orthographicSize * 2 high, centred on its position.</summary>
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5;

		float WorldPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		/// <summary>A ray from the camera along +z through the screen point.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (position.x - Screen.width / 2f) * WorldPerPixel, c.y + (position.y - Screen.height / 2f) * WorldPerPixel, c.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / WorldPerPixel + Screen.width / 2f, (position.y - c.y) / WorldPerPixel + Screen.height / 2f, position.z - c.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material(null);
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}

	public sealed class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		/// <summary>The sprite's size times the scale, around the position.</summary>
		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.localScale;
				Vector2 size = sprite == null ? new Vector2(0, 0) : sprite.size;
				return new Bounds(transform.position, new Vector3(size.x * scale.x, size.y * scale.y, 0));
			}
		}
	}

	public sealed class LineRenderer : Renderer
	{
		public Vector3[] positions { get; } = new Vector3[2];
		public float width { get; private set; }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetWidth(float start, float end) { width = start; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	/// <summary>A box the size of the object's scale, around its position.</summary>
	public sealed class BoxCollider : Collider { }

	public sealed class TextMesh : Component
	{
		public string text { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		public bool playOnAwake { get; set; } = true;
		public AudioRolloffMode rolloffMode { get; set; }
		public float panLevel { get; set; } = 1;
		/// <summary>The clips played with PlayOneShot, in turn.</summary>
		public List<AudioClip> oneShots { get; } = new List<AudioClip>();
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShots.Add(clip); }
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public sealed class Animator : Behaviour
	{
		public string state { get; private set; }
		public void Play(string stateName) { state = stateName; }
	}

	public sealed class Animation : Behaviour
	{
		public string state { get; private set; }
		public void Play(string animation) { state = animation; }
	}

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;
	}
}
