// Stand-in for Unity's Texture, Texture2D, TextureFormat, Sprite, TextAsset and Resources (pixels in memory, PNGs read with BigGustave).
using System;
using System.IO;
using BigGustave;

namespace UnityEngine
{
	public enum TextureFormat { RGB24 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	/// <summary>Pixels row by row from the bottom row up: pixel (x, y) sits at y * width + x. New pixels are Color.clear.</summary>
	public class Texture2D : Texture
	{
		Color[] pixels;

		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		int Index(int x, int y) { return Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1); }
		public Color GetPixel(int x, int y) { return pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			if (x < 0 || y < 0 || blockWidth < 0 || blockHeight < 0 || x + blockWidth > width || y + blockHeight > height)
				throw new ArgumentException("Texture rectangle is out of bounds");
			Color[] block = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++) Array.Copy(pixels, (y + j) * width + x, block, j * blockWidth, blockWidth);
			return block;
		}
		public Color32[] GetPixels32() { return Array.ConvertAll(pixels, c => (Color32)c); }

		public void SetPixels(Color[] colors) { Array.Copy(colors, pixels, pixels.Length); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			for (int j = 0; j < blockHeight; j++) Array.Copy(colors, j * blockWidth, pixels, (y + j) * width + x, blockWidth);
		}

		public void Apply() { }

		/// <summary>Copies a block of the screen; with no renderer the screen is blank, so the block turns opaque black.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			int w = (int)source.width, h = (int)source.height;
			Color[] black = new Color[w * h];
			Array.Fill(black, Color.black);
			SetPixels(destX, destY, w, h, black);
		}

		internal override Object Clone() { return new Texture2D(width, height) { pixels = GetPixels() }; }
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public float pixelsPerUnit { get { return 100f; } }
		public Bounds bounds { get; private set; }

		/// <summary>The pivot is a fraction of the rect and sits at the local origin; 100 pixels make one unit.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Vector3 size = new Vector3(rect.width / 100f, rect.height / 100f, 0.2f);
			return new Sprite { texture = texture, rect = rect, bounds = new Bounds(new Vector3((0.5f - pivot.x) * size.x, (0.5f - pivot.y) * size.y, 0f), size) };
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Resources/path.png beside the build output as a Texture2D, or Resources/path.txt as a TextAsset, else null.</summary>
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), name = Path.GetFileName(path);
			if (File.Exists(file + ".png"))
				using (FileStream stream = File.OpenRead(file + ".png"))
				{
					Png png = Png.Open(stream);
					Texture2D texture = new Texture2D(png.Width, png.Height) { name = name };
					for (int y = 0; y < png.Height; y++)
						for (int x = 0; x < png.Width; x++)
						{
							Pixel p = png.GetPixel(x, png.Height - 1 - y); // PNG rows run top down
							texture.SetPixel(x, y, new Color32(p.R, p.G, p.B, p.A));
						}
					return texture;
				}
			if (File.Exists(file + ".txt")) return new TextAsset { name = name, text = File.ReadAllText(file + ".txt") };
			return null;
		}

		public static void UnloadUnusedAssets() { }
	}
}
