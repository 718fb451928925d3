// Stand-in for UnityEngine's rendering types (Renderer, Material, textures, movie textures): state only, nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }

	/// A movie plays for its placeholder duration (game time) and then stops.
	public class MovieTexture : Texture
	{
		bool playing;
		float startAt;

		/// Placeholder duration in seconds, set on the asset.
		public float duration { get; set; } = 2f;
		public AudioClip audioClip { get; set; }
		public bool isPlaying
		{
			get
			{
				if (playing && Time.time - startAt >= duration) playing = false;
				return playing;
			}
		}
		public void Play() { if (!isPlaying) { playing = true; startAt = Time.time; } }
		public void Stop() { playing = false; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture { get; set; }
		public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0); }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial { get; set; }
		/// The renderer's material (a blank one is made on first use when none is set).
		public Material material
		{
			get { return sharedMaterial ?? (sharedMaterial = new Material { name = name }); }
			set { sharedMaterial = value; }
		}
	}
}
