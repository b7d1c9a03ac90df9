using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start reads the SpriteRenderer, so this attribute keeps one on the object.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class Masking : MonoBehaviour {

    public Texture2D spriteTexture;
    public int diameter = 50;
    public Texture2D maskedTexture;
    public List<bool> mask;
    float _width;
    float _height;
    Sprite _image;
    SpriteRenderer _spriteRenderer;

    Color[] tempColors;
    Color[] maskColors;

    private Vector2 dragStart;
    private Vector2 dragEnd;
    private Vector2 preDrag;

    float[,] pixelAlpha;


    // Use this for initialization
    void Start() {

        _spriteRenderer = GetComponent<SpriteRenderer>();
        // The mask pixels are copied once and then edited in place. ChangePixels writes into this
        // copy and every rebuild reads it, so it must be filled before GetMaskedSpriteStart runs.
        maskColors = maskedTexture.GetPixels();
        _image = GetMaskedSpriteStart(spriteTexture, maskedTexture);
        _spriteRenderer.sprite = _image;
        // Bounds size in units times pixels per unit gives the size in texture pixels. For
        // example, 5 units at 100 ppu is 500 px. These limits clip the brush in ChangePixels.
        _width = _image.bounds.size.x * _image.pixelsPerUnit;
        _height = _image.bounds.size.y * _image.pixelsPerUnit;

        // This erases a disc of diameter 350 centred at pixel (10,10). Only the part that falls
        // inside the texture is cleared.
        ChangePixels(10, 10, 350, Color.white);

    }

    void LateUpdate() {



    }

    /// <summary>
    /// Each call builds a new texture and sprite from the whole mask. The mask and sprite must have
    /// the same size, because one index addresses both arrays.
    /// </summary>
    private Sprite GetMaskedSprite(Texture2D spriteTexture, Texture2D maskTexture, int centerX, int centerY)
{
// Create a new texture to store the masked sprite
Texture2D maskedTexture = new Texture2D(spriteTexture.width, spriteTexture.height);

// Get the pixels of the sprite texture
Color[] spritePixels = spriteTexture.GetPixels();

tempColors = new Color[spriteTexture.width * spriteTexture.height];
// Loop through each pixel of the mask texture
for (int y = 0; y < maskTexture.height; y++)
{
    for (int x = 0; x < maskTexture.width; x++)
    {
        // Check if the current pixel of the mask color is white
        if (maskColors[x + y * maskTexture.width] == Color.white)
        {
            // Make the corresponding pixel of the sprite texture transparent
            tempColors[x + y * maskTexture.width] = new Color(0f, 0f, 0f, 0f);
            
        }
        else
        {
            // Keep the corresponding pixel of the sprite texture unchanged
            tempColors[x + y * maskTexture.width] = spritePixels[x + y * maskTexture.width];
        }
    }
}

// Set the masked texture with the modified pixels
maskedTexture.SetPixels(tempColors);
maskedTexture.Apply();

        // Create a new sprite with the masked texture and return it
        return Sprite.Create(maskedTexture, new Rect(0, 0, maskedTexture.width, maskedTexture.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// This does the same rebuild as GetMaskedSprite. The Color32 pixels convert to Color when they
    /// are stored.
    /// </summary>
    private Sprite GetMaskedSpriteStart(Texture2D spriteTexture, Texture2D maskTexture)
    {
        // Create a new texture to store the masked sprite
        Texture2D maskedTexture = new Texture2D(spriteTexture.width, spriteTexture.height);

        // Get the pixels of the sprite texture
        Color32[] spritePixels = spriteTexture.GetPixels32();
        

        tempColors = new Color[spriteTexture.width * spriteTexture.height];
        // Loop through each pixel of the mask texture
        for (int y = 0; y < maskTexture.height; y++)
        {
            for (int x = 0; x < maskTexture.width; x++)
            {
                // Check if the current pixel of the mask color is white
                if (maskColors[x + y * maskTexture.width] == Color.white)
                {
                    // Make the corresponding pixel of the sprite texture transparent
                    tempColors[x + y * maskTexture.width] = new Color(0f, 0f, 0f, 0f);

                }
                else
                {
                    // Keep the corresponding pixel of the sprite texture unchanged
                    tempColors[x + y * maskTexture.width] = spritePixels[x + y * maskTexture.width];
                }
            }
        }

        // Set the masked texture with the modified pixels
        maskedTexture.SetPixels(tempColors);
        maskedTexture.Apply();

        // Create a new sprite with the masked texture and return it
        return Sprite.Create(maskedTexture, new Rect(0, 0, maskedTexture.width, maskedTexture.height), new Vector2(0.5f, 0.5f));
    }

    /// <summary>
    /// Coordinates are texture pixels counted from the bottom-left. Painting white erases the
    /// sprite there, and any other colour shows it again. The loops are half-open and use integer
    /// halving: diameter 50 covers centre-25 to centre+24, and diameter 51 also spans only 50.
    /// </summary>
    public void ChangePixels(int centreX, int centreY, int diameter, Color color) {

        int radius = diameter / 2;

        for (int i = centreY - diameter / 2; i < centreY + diameter / 2; i++) {
            for (int j = centreX - diameter / 2; j < centreX + diameter / 2; j++) {

                // The clip limits come from the sprite size, but the index uses the mask width.
                if (j < 0 || i < 0 || j >= _width || i >= _height) {
                    continue;
                }

                int dx = j - centreX;
                int dy = i - centreY;

                // Squared distances avoid a square root. Points exactly on the radius are
                // included.
                if (dx * dx + dy * dy <= radius * radius) {

                    maskColors[j + i * maskedTexture.width] = color;
                }
            }
        }

        ChangeSprite(GetMaskedSprite(spriteTexture, maskedTexture, centreX, centreY));

    }

    void ChangeSprite(Sprite updatedSprite) {

        _spriteRenderer.sprite = updatedSprite;
    }

}
