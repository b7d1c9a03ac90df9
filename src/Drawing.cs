using UnityEngine;

/// <summary>
/// Paints brush strokes into textures. Points are texture pixels; a stroke is a brush swept from
/// one point to the other. Only the stroke's box is read and written; Apply is left to the caller.
/// </summary>
public class Drawing
{
	// Anti-aliasing: points taken over a pixel that lies across the brush edge (a square grid).
	public enum Samples
	{
		None = 0, Samples4 = 4, Samples9 = 9, Samples16 = 16
	}

	public static Samples NumSamples = Samples.Samples4;

	/// <summary>
	/// A round brush of radius rad. draw false blends color in (Color.clear erases); draw true
	/// brings back the texture's original pixels, found by its name in DefaultTexture.
	/// </summary>
	public static void PaintLine(Vector2 from, Vector2 to, float rad, Color color, float hardness, Texture2D tex, bool draw)
	{
		int x, y, w, h;
		float[] strength = Stroke (from, to, rad, rad, true, hardness, tex, out x, out y, out w, out h);
		Color[] pixels = tex.GetPixels (x, y, w, h);
		Color[] original = draw ? DefaultTexture.Instance.GetOriginalPixels (rad * rad, from, to, rad, hardness, tex, x, y, w, h, pixels) : null;
		for (int i = 0; i < pixels.Length; i++)
			pixels [i] = Color.Lerp (pixels [i], draw ? original [i] : color, strength [i]);
		tex.SetPixels (x, y, w, h, pixels);
	}

	/// <summary>
	/// A width x height block centred on the point, swept along the line: it lays the strip pixels
	/// (clear), or the original pixels when draw is true. color and flag change nothing here.
	/// </summary>
	public static void PaintAsBlock(Vector2 from, Vector2 to, float width, float height, Color color, float hardness, Texture2D tex, bool draw, bool flag)
	{
		int x, y, w, h;
		float[] strength = Stroke (from, to, width / 2, height / 2, false, hardness, tex, out x, out y, out w, out h);
		Color[] pixels = tex.GetPixels (x, y, w, h);
		Color[] block = draw ? DefaultTexture.Instance.GetOriginalColors (tex, x, y, w, h, true) : DefaultTexture.Instance.GetStripPixels (tex, x, y, w, h);
		for (int i = 0; i < pixels.Length; i++)
			pixels [i] = Color.Lerp (pixels [i], block [i], strength [i]);
		tex.SetPixels (x, y, w, h, pixels);
	}

	/// <summary>
	/// Copies the stamp's pixels at the same place onto tex under a round brush; where the stamp is
	/// see-through tex shows through.
	/// </summary>
	public static void PaintTattoo(Vector2 from, Vector2 to, float size, Color color, float hardness, Texture2D tex, Texture2D stamp)
	{
		int x, y, w, h;
		float[] strength = Stroke (from, to, size, size, true, hardness, tex, out x, out y, out w, out h);
		Color[] pixels = tex.GetPixels (x, y, w, h);
		Color[] design = stamp.GetPixels (x, y, w, h);
		for (int i = 0; i < pixels.Length; i++) {
			Color c = design [i];
			pixels [i] = Color.Lerp (pixels [i], new Color (c.r, c.g, c.b, 1), strength [i] * c.a);
		}
		tex.SetPixels (x, y, w, h, pixels);
	}

	/// <summary>
	/// Paints color under a round brush but keeps each pixel's alpha, so the paint stays on the car
	/// and off its see-through surround.
	/// </summary>
	public static void PaintLinedraw(Vector2 from, Vector2 to, float size, Color color, float hardness, Texture2D tex)
	{
		int x, y, w, h;
		float[] strength = Stroke (from, to, size, size, true, hardness, tex, out x, out y, out w, out h);
		Color[] pixels = tex.GetPixels (x, y, w, h);
		for (int i = 0; i < pixels.Length; i++) {
			Color c = Color.Lerp (pixels [i], color, strength [i]);
			c.a = pixels [i].a;
			pixels [i] = c;
		}
		tex.SetPixels (x, y, w, h, pixels);
	}

	/// <summary>
	/// Brush strength (0..1) of each pixel in the stroke's box x, y, w, h (clamped to tex), rows from
	/// the bottom. The brush has radii rx, ry: round (a disc) or not (a block). It is full inside and
	/// falls to 0 over its outer 1 / hardness, e.g. 35 with hardness 35 over 1 px, with 15 over 2.3 px.
	/// </summary>
	static float[] Stroke(Vector2 from, Vector2 to, float rx, float ry, bool round, float hardness, Texture2D tex, out int x, out int y, out int w, out int h)
	{
		x = Mathf.Max (0, Mathf.FloorToInt (Mathf.Min (from.x, to.x) - rx - 1));
		y = Mathf.Max (0, Mathf.FloorToInt (Mathf.Min (from.y, to.y) - ry - 1));
		w = Mathf.Min (tex.width, Mathf.CeilToInt (Mathf.Max (from.x, to.x) + rx + 2)) - x;
		h = Mathf.Min (tex.height, Mathf.CeilToInt (Mathf.Max (from.y, to.y) + ry + 2)) - y;
		// Distances are in brush radii; across a pixel they change by at most span.
		float du = (to.x - from.x) / rx, dv = (to.y - from.y) / ry;
		float span = 0.71f / Mathf.Min (rx, ry), full = 1 - 1 / hardness;
		int n = (int)Mathf.Sqrt ((int)NumSamples);
		float[] strength = new float[w * h];
		for (int j = 0; j < h; j++) {
			for (int i = 0; i < w; i++) {
				float u = (x + i - from.x) / rx, v = (y + j - from.y) / ry;
				float d = Distance (u, v, du, dv, round);
				float s = Mathf.Clamp01 ((1 - d) * hardness);
				if (n > 1 && d + span > full && d - span < 1) {
					// A pixel across the soft edge takes the mean of n x n points over it.
					s = 0;
					for (int a = 0; a < n; a++)
						for (int b = 0; b < n; b++)
							s += Mathf.Clamp01 ((1 - Distance (u + ((a + 0.5f) / n - 0.5f) / rx, v + ((b + 0.5f) / n - 0.5f) / ry, du, dv, round)) * hardness) / (n * n);
				}
				strength [j * w + i] = s;
			}
		}
		return strength;
	}

	// Distance from (u, v) to the segment (0, 0)-(du, dv): straight-line for a round brush, else the
	// larger of the two axes (a block).
	static float Distance(float u, float v, float du, float dv, bool round)
	{
		if (round) {
			float l = du * du + dv * dv;
			float t = l > 0 ? Mathf.Clamp01 ((u * du + v * dv) / l) : 0;
			return Mathf.Sqrt ((u - t * du) * (u - t * du) + (v - t * dv) * (v - t * dv));
		}
		// Along the segment this distance is convex and piecewise straight, so it is least at an
		// end, where one axis reaches 0 or where the two axes meet.
		float d = Mathf.Min (BlockAt (u, v, du, dv, 0), BlockAt (u, v, du, dv, 1));
		d = Mathf.Min (d, BlockAt (u, v, du, dv, u / du));
		d = Mathf.Min (d, BlockAt (u, v, du, dv, v / dv));
		d = Mathf.Min (d, BlockAt (u, v, du, dv, (u - v) / (du - dv)));
		return Mathf.Min (d, BlockAt (u, v, du, dv, (u + v) / (du + dv)));
	}

	static float BlockAt(float u, float v, float du, float dv, float t)
	{
		// t off the segment (or not a number, from a zero division) does not count.
		if (!(t >= 0 && t <= 1))
			return float.MaxValue;
		return Mathf.Max (Mathf.Abs (u - t * du), Mathf.Abs (v - t * dv));
	}
}
