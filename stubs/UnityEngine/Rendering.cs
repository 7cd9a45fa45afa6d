// Stand-in for Unity's engine: assets (Sprite, Texture2D, AudioClip, Font, TextAsset, Material) and the rendering and
// sound components (Renderer, SpriteRenderer, TextMesh, Camera, AudioSource, AudioListener); they keep state only.
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class Texture : Object { public int width, height; }
	public enum TextureFormat { Alpha8 = 1, ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		/// <summary>
		/// Writes straight into the array, so a coordinate outside the texture indexes the wrong
		/// pixel or throws; Unity instead clamps or repeats it by the texture's wrap mode.
		/// </summary>
		public void SetPixel(int x, int y, Color c) => pixels[y * width + x] = c;
		public void Apply() { }
	}
	public class Sprite : Object
	{
		public Texture2D texture { get; internal set; }
		public Rect rect => new Rect(0, 0, texture?.width ?? 1, texture?.height ?? 1);
	}
	public class AudioClip : Object { public float length { get; internal set; } }
	public class Font : Object { }
	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
		public string text => Encoding.UTF8.GetString(bytes);
		public TextAsset() { }
		public TextAsset(string text) { bytes = Encoding.UTF8.GetBytes(text); }
	}
	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;
		public Material(Material source) { if (source != null) { mainTexture = source.mainTexture; color = source.color; name = source.name; } }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material material { get; set; } = new Material(null);
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
	}
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public bool flipX { get; set; }
		public bool flipY { get; set; }
	}
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public int fontSize { get; set; }
		public TextAnchor anchor { get; set; }
	}

	// An orthographic camera looking down -z; screen (0,0) is the bottom-left corner.
	public class Camera : Behaviour
	{
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
		public float orthographicSize { get; set; } = 5f;
		float UnitsPerPixel => orthographicSize * 2f / Screen.height;
		/// <summary>
		/// Always treats the camera as orthographic and unrotated, unlike Unity, which honours its
		/// projection and rotation.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3((p.x - c.x) / UnitsPerPixel + Screen.width / 2f, (p.y - c.y) / UnitsPerPixel + Screen.height / 2f, p.z - c.z);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// The stub never clears isPlaying when the clip runs out; Unity does so once a non-looping
		/// clip ends.
		/// </summary>
		public void Play() => isPlaying = clip != null;
		public void Stop() => isPlaying = false;
		void Awake() { if (playOnAwake && clip != null) Play(); }
	}
	public class AudioListener : Behaviour { }
}
