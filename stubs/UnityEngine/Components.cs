// A stand-in for the Unity engine: the built-in components and assets. Nothing is drawn and no sound
// is played; each keeps its fields and the last thing asked of it.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public int renderQueue = 2000;
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = { new Material() };
		public Material sharedMaterial { get { return sharedMaterials.FirstOrDefault(); } }
		/// <summary>
		/// material gives the shared material itself in this stub, so a change reaches every
		/// renderer sharing it; Unity instead gives each renderer its own copy on first use.
		/// </summary>
		public Material material { get { return sharedMaterial; } }
	}

	public class SpriteRenderer : Renderer { }

	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60, nearClipPlane = 0.3f;
		public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); } }
	}

	public class Animator : Behaviour
	{
		public string state;
		public void Play(string stateName) { state = stateName; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play(bool withChildren) { isPlaying = true; }
		public void Stop(bool withChildren) { isPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}
}
