// Stand-in for the Unity engine (rendering, audio and gizmos: no-ops that keep their state); not the real library.
using System;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here, unlike Unity, which returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
		public bool isSupported { get { return true; } }
	}

	public class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; }
		public Shader shader { get; set; }
		public Vector2 mainTextureOffset { get; set; }
	}

	public class Texture : Object { }

	public class RenderTexture : Texture { }

	public static class Graphics
	{
		/// <summary>
		/// Copies nothing here, unlike Unity's Blit.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest) { }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { }
	}

	public static class SystemInfo
	{
		public static bool supportsImageEffects { get { return true; } }
	}

	public class Renderer : Component
	{
		Material material;
		public bool enabled { get; set; } = true;
		public Material sharedMaterial
		{
			get { return material ?? (material = new Material(null)); }
			set { material = value; }
		}
	}

	public class TrailRenderer : Renderer { }

	public static class Gizmos
	{
		public static Color color { get; set; }
		public static Matrix4x4 matrix { get; set; }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
	}

	public class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
