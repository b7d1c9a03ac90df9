/*
 * Keeps one scene-persistent copy of a set of source textures, makes editable working copies of
 * them at start-up, and answers lookups for their original pixels so painted areas can be restored
 * or cleared. Awake enforces a single instance and then builds the copies and cached colour grids
 * through createAlphaTexture. The restore methods pick a source texture by comparing a texture's
 * name with fixed strings, so a working texture must carry one of those exact names to get
 * original pixels back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using System;

	public class DefaultTexture : MonoBehaviour {

	public Texture2D originalDustTexture;
	public Texture2D originalWheeloneDustTexture;
	public Texture2D originalWheeltwoDustTexture;
	public Texture2D originalGreenPatchTexture;
	public Texture2D originalSoapTexture;
	public Texture2D originalCarTexture;
	public Texture2D originalTattoTexture;

	[HideInInspector]
	public Texture2D dustTexture;
	[HideInInspector]
	public Texture2D wheelonedustTexture;
	[HideInInspector]
	public Texture2D wheeltwodustTexture;
	[HideInInspector]
	public Texture2D greenPatchTexture;
	[HideInInspector]
	public Texture2D soapTexture;
	[HideInInspector]
	public Texture2D carTexture;
	[HideInInspector]
	public Texture2D TattoTexture;

	[HideInInspector]
	public Color [] originalDustColors;
	[HideInInspector]
	public Color [] originalWheeloneColors;
	[HideInInspector]
	public Color [] originalWheeltwoColors;
	[HideInInspector]
	public Color [] originalGreenPatchColors;

	public Color[] originalSoapColors;
	public Color[] originalcarColors;
	public Color[] originaltattoColors;

	public Color[,] originalDustColorsArray;
	public Color[,] originalWheeloneColorsArray;
	public Color[,] originalWheeltwoColorsArray;
	public Color[,] originalSoapColorsArray;
	public Color[,] originalGreenPatchColorsArray;

	public Color[,] originalcarColorArray;
	public Color[,] originaltattoColorArray;

	ArrayList list = new ArrayList ();

	/// <summary>
	/// Empty constructor; set-up happens in Awake, because Unity creates MonoBehaviours itself.
	/// </summary>
	public DefaultTexture()
	{
	}

	
	// GET Instance
	private static DefaultTexture instance=null;
	/// <summary>
	/// Holds the first instance that ran Awake, or null before any has.
	/// </summary>
	public static DefaultTexture Instance
	{
		get
		{
			return instance;
		}
	}

	// Code Executed When GameObject Is Created
	void Awake () 
	{
		// Check For Instance Value
		if (instance != null) 
		{
			// Destroy Duplicated Copies
			Destroy(gameObject);
			// Returning here means a duplicate never rebuilds the copies or replaces the cached
			// arrays.
			return;
		} 

		else
		{
			instance = this;
			// Keeps the textures and caches alive across scene loads, such as the one PlayClick
			// starts.
			DontDestroyOnLoad(gameObject);
		}

		createAlphaTexture ();
	
	}

	/// <summary>
	/// Clones every original so painting changes only the clones, then caches each original's
	/// pixels as a flat array and as an [x,y] grid.
	/// </summary>
	void createAlphaTexture()
	{
		// Only the dust original is checked; the other originals are used unchecked, so all of
		// them must be assigned together.
		if (originalDustTexture != null) {
			dustTexture = (Texture2D)Instantiate (originalDustTexture);
			wheelonedustTexture = (Texture2D)Instantiate (originalWheeloneDustTexture);
			wheeltwodustTexture = (Texture2D)Instantiate (originalWheeltwoDustTexture);
			greenPatchTexture = (Texture2D)Instantiate (originalGreenPatchTexture);
			soapTexture = (Texture2D)Instantiate (originalSoapTexture);
			carTexture = (Texture2D)Instantiate (originalCarTexture); 
			TattoTexture = (Texture2D)Instantiate (originalTattoTexture);

			originalDustColors = originalDustTexture.GetPixels();
			originalWheeloneColors = originalWheeloneDustTexture.GetPixels ();
			originalWheeltwoColors = originalWheeltwoDustTexture.GetPixels ();
			originalGreenPatchColors = originalGreenPatchTexture.GetPixels ();
			originalSoapColors = originalSoapTexture.GetPixels();
			originalcarColors = originalCarTexture.GetPixels();
			originaltattoColors = originalTattoTexture.GetPixels();

			originalDustColorsArray = GetColorsArray(dustTexture,originalDustColors);
			originalWheeloneColorsArray = GetColorsArray (wheelonedustTexture, originalWheeloneColors);
			originalWheeltwoColorsArray = GetColorsArray (wheeltwodustTexture, originalWheeltwoColors);
			originalGreenPatchColorsArray =  GetColorsArray (originalGreenPatchTexture, originalGreenPatchColors);
			originalSoapColorsArray = GetColorsArray (originalSoapTexture, originalSoapColors);

			originalcarColorArray = GetColorsArray (originalCarTexture, originalcarColors);
			originaltattoColorArray = GetColorsArray (originalTattoTexture, originaltattoColors);
		}
		
		print ("Generated"); 
	}

	public void PlayClick()
	{
		Application.LoadLevel ("Game");
	}

	/// <summary>
	/// Looks up one original pixel by a texture name; an unknown name gives Color.clear.
	/// </summary>
	public Color originalColor(string textureName,int _x,int _y)
	{
		if(textureName.Equals("dustTexture"))
		{
			return originalDustTexture.GetPixel (_x, _y);
		}
		if (textureName.Equals ("wheelonedustTexture")) {
			return originalWheeloneDustTexture.GetPixel (_x, _y);
		}
		if (textureName.Equals ("wheeltwodustTexture")) {
			return originalWheeltwoDustTexture.GetPixel (_x, _y);
		}
		if (textureName.Equals ("greenPatchTexture")) {
			return originalGreenPatchTexture.GetPixel (_x, _y);
		}
		if (textureName.Equals ("soapTexture")) {
			return originalSoapTexture.GetPixel (_x, _y);
		}
		if (textureName.Equals ("carTexture")) {
			return originalCarTexture.GetPixel (_x, _y);
		}
		if (textureName.Equals ("TattoTexture")) {
			return originalTattoTexture.GetPixel (_x, _y);
		}
		return Color.clear;
	}

	public Color alphaColor()
	{
		return Color.clear;
	}


	/// <summary>
	/// Returns the original pixel block for a texture chosen by tex.name; only the rectangle
	/// arguments are used. For a name not listed, the result is a zeroed array of lengthX*lengthY
	/// entries, which is all transparent black.
	/// </summary>
	public Color[] GetOriginalPixels( float sqrRad2, Vector2 from, Vector2 to, float rad, float hardness, Texture2D tex,int startX,int startY,int lengthX,int lengthY,Color[] pixels)
	{
		Color[] color = new Color[lengthX * lengthY];
		Vector2 point = new Vector2(startX, startY);

		if(tex.name.Equals("dustTexture"))
		{
			return originalDustTexture.GetPixels(startX,startY,lengthX,lengthY);
		}
		if (tex.name.Equals ("wheelonedustTexture")) {
			return originalWheeloneDustTexture.GetPixels(startX,startY,lengthX,lengthY);
		}
		if (tex.name.Equals ("wheeltwodustTexture")) {
			return originalWheeltwoDustTexture.GetPixels(startX,startY,lengthX,lengthY);
		}
		if (tex.name.Equals ("greenPatchTexture")) {
			return originalGreenPatchTexture.GetPixels(startX,startY,lengthX,lengthY);
		}
		if (tex.name.Equals ("soapTexture")) {
			return originalSoapTexture.GetPixels(startX,startY,lengthX,lengthY);
		}

		if (tex.name.Equals ("carTexture")) {
			return originalCarTexture.GetPixels(startX,startY,lengthX,lengthY);
		}

		if (tex.name.Equals ("TattoTexture")) {
			return originalTattoTexture.GetPixels(startX,startY,lengthX,lengthY);
		}
		return color;
	}

	/// <summary>
	/// Returns lengthX*lengthY clear colours; tex and the start position do not affect the result,
	/// and the default zero lengths give an empty array.
	/// </summary>
	public Color[] GetAlphaPixels(Texture2D tex,int startX=0, int startY=0, int lengthX=0, int lengthY=0)
	{
		Color[] color = new Color[lengthX * lengthY];
		for (int y = 0; y < lengthY; y++)
		{
			for (int x = 0; x < lengthX; x++)
			{

					color [y * lengthX + x] = Color.clear;


			}
		}
		return color;

	}

	/// <summary>
	/// Converts the row-by-row array from GetPixels into a grid indexed [x,y]. With width 4, the
	/// pixel at x=1, y=2 is colors[2*4+1], which is colors[9]. The colour array must hold at least
	/// width*height entries.
	/// </summary>
	private Color[,] GetColorsArray(Texture2D tex,Color[] colors)
	{
		Color[,] colorArray = new Color[tex.width,tex.height];
		list = new ArrayList ();
		for (int y = 0; y < tex.height; y++)
		{
			for (int x = 0; x < tex.width; x++)
			{
				colorArray [x,y] =colors[y * tex.width + x];
				list.Add (colors[y * tex.width + x]);
			}
		}

		return colorArray;
	}

	public Color[] GetStripPixels(Texture2D tex,int startX, int startY, int lengthX, int lengthY)
	{
		Color[] color = new Color[lengthX * lengthY];
		for (int y = 0; y < lengthX; y++)
		{
			for (int x = 0; x < lengthY; x++)
			{

					color [x * lengthX + y] = Color.clear;

			}
		}
		return color;
	}

	/// <summary>
	/// Only the dust, green patch and soap names are handled: draw true returns the original block
	/// to repaint it, false returns a clear block to erase it. Any other name gets a zeroed, fully
	/// transparent array.
	/// </summary>
	public Color[] GetOriginalColors(Texture2D texture,int startX,int startY,int lengthX,int lengthY,bool draw)
	{
		Color[] colors = new Color[lengthX * lengthY];
		if (texture.name.Equals ("dustTexture")) {
			if (draw) {
				colors = originalDustTexture.GetPixels (startX, startY, lengthX, lengthY);
			} else {
				colors = GetAlphaPixels (texture, startX, startY, lengthX, lengthY);
			}
		} else if (texture.name.Equals ("greenPatchTexture")) {
			if (draw) {
				colors = originalGreenPatchTexture.GetPixels (startX, startY, lengthX, lengthY);
			} else {
				colors = GetAlphaPixels (texture, startX, startY, lengthX, lengthY);
			}

		} else if (texture.name.Equals ("soapTexture")) {
			if (draw) {
				colors = originalSoapTexture.GetPixels (startX, startY, lengthX, lengthY);
			} else {
				colors = GetAlphaPixels (texture, startX, startY, lengthX, lengthY);
			}

		}
		return colors;
	}

	public void ReinstantiateTattooTexture()
	{				
			// Drops the painted tattoo copy and makes a fresh one from the original; code still
			// holding the old reference keeps a destroyed texture.
			Destroy (TattoTexture);
			TattoTexture = (Texture2D)Instantiate (originalTattoTexture);
	}
		
}
