// Stand-in for UnityEngine's rendering types (Renderer, Material, Texture2D, Sprite, TextMesh...): they hold their values; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mat;

		/// <summary>The renderer's material, the same instance each time; a blank one when it has none.</summary>
		public Material material
		{
			get { if (mat == null) mat = new Material(); return mat; }
			set { mat = value; }
		}

		public Material sharedMaterial { get { return mat; } set { mat = value; } }
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
		public bool isVisible { get { return gameObject.activeInHierarchy; } }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class Shader : Object { }

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;
		public int renderQueue { get; set; } = 2000;
		public Shader shader { get; set; }
	}

	public enum TextureFormat { ARGB32 = 5 }

	public class Texture : Object
	{
		/// <summary>Set inside the stand-ins (LoadImage, TextureScale).</summary>
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }

		public Texture2D (int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		/// <summary>Takes the size from PNG bytes (the IHDR chunk). Other bytes: false, and the texture becomes 8x8, as in Unity.</summary>
		public bool LoadImage (byte[] data)
		{
			byte[] png = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			bool ok = data != null && data.Length >= 24 && data[12] == 'I' && data[13] == 'H' && data[14] == 'D' && data[15] == 'R';
			for (int i = 0; ok && i < png.Length; i++) ok = data[i] == png[i];
			if (!ok) { width = 8; height = 8; return false; }
			width = BigEndian(data, 16);
			height = BigEndian(data, 20);
			return true;
		}

		static int BigEndian (byte[] b, int at) { return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3]; }

		public void Apply () { }
		public void Apply (bool updateMipmaps, bool makeNoLongerReadable) { }
		public void ReadPixels (Rect source, int destX, int destY) { }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			return new Sprite { texture = texture };
		}
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public int fontSize { get; set; }
		public float lineSpacing { get; set; } = 1f;
	}
}
