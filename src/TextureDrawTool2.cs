/*
 * Erases a sprite's texture along a tool object's path with a 15-unit line in Color.clear.
 * SetEraserValues must run first to supply the car and tool and arm isDraw. Each Update then
 * converts the tool position to a texture pixel and paints a segment from the previous pixel.
 */
using UnityEngine;

[RequireComponent (typeof (SpriteRenderer))]
public class TextureDrawTool2 : MonoBehaviour
{
	private bool isDraw;
	private Vector2 dragStart;
	private Vector2 dragEnd;
	private Vector2 preDrag;
	Texture2D thisTexture;	
	
	private GameObject Car;
	private bool draw;
	private GameObject tool;


	void Start()
	{
		thisTexture = GetComponent<SpriteRenderer>().sprite.texture;
	}

	public void SetEraserValues(Vector2 _dragStart, Vector2 _dragEnd, Vector2 _preDrag, bool draw, GameObject car, GameObject _tool)
	{
		isDraw		= true;
		dragStart	= _dragStart;
		dragEnd		= _dragEnd;
		preDrag		= _preDrag;
		this.draw = draw;
		Car = car;
		tool = _tool;
	}

	void Update() 
	{
		if(isDraw)
		{
			// With a 512-square texture and the car at the origin, the rect runs from -256 to 256
			// on both axes.
			Rect textureRect = new Rect (-thisTexture.width/2 + Car.transform.position.x*thisTexture.width/2,
			                             -thisTexture.height/2 + Car.transform.position.y*thisTexture.height/2,
			                             thisTexture.width,
			                             thisTexture.height);
			Vector3 parentPos = tool.transform.parent.transform.position;
			Vector3 localPos = tool.transform.position + tool.transform.parent.transform.position;
			// Parent screen position minus the screen position of tool-plus-parent position,
			// raised 130 pixels, gives the point tested below.
			Vector2 mousePos = Camera.main.WorldToScreenPoint (new Vector3 (localPos.x, localPos.y, 0));
			mousePos.x = -mousePos.x;
			mousePos.y = -mousePos.y;
			Vector2 parentPos2 = Camera.main.WorldToScreenPoint (new Vector3 (parentPos.x,parentPos.y,0));
			mousePos.x += parentPos2.x;
			mousePos.y += parentPos2.y + 130f;

			if (textureRect.Contains (mousePos)) {
				if (Input.GetMouseButtonUp (0)) {
					dragEnd = Vector2.zero;
					preDrag = Vector2.zero;
				}

				if (Input.GetMouseButton (0)) {
					dragEnd = mousePos - new Vector2 (textureRect.x, textureRect.y);

					dragEnd.x = Mathf.Clamp (dragEnd.x, 0, textureRect.width);
					// Clamping keeps the pixel inside the texture, and subtracting from the height
					// flips y, so an offset y of 400 in a 512-high rect becomes 112.
					dragEnd.y = textureRect.height - Mathf.Clamp (dragEnd.y, 0, textureRect.height);

					dragEnd.x = Mathf.Round (dragEnd.x);
					dragEnd.y = Mathf.Round (dragEnd.y);

					Eraser (dragEnd, preDrag);
				}

				if (Input.GetMouseButtonUp (0) && dragStart != Vector2.zero) {
					dragStart = Vector2.zero;
					dragEnd = Vector2.zero;
				}

				if (!Input.GetMouseButton (0)) {
					dragEnd = mousePos - new Vector2 (textureRect.x, textureRect.y);
					
					dragEnd.x = Mathf.Clamp (dragEnd.x, 0, textureRect.width);
					dragEnd.y = textureRect.height - Mathf.Clamp (dragEnd.y, 0, textureRect.height);
					
					dragEnd.x = Mathf.Round (dragEnd.x);
					dragEnd.y = Mathf.Round (dragEnd.y);
					
					Eraser (dragEnd, preDrag);
				}
			}

			// The next frame's segment starts at this frame's end point, joining successive points
			// into one stroke.
			preDrag = dragEnd;
		}
	}
	
	public void Eraser(Vector2 p1, Vector2 p2)
	{
		Drawing.PaintLine (p1, p2, 15f, Color.clear, 15f, thisTexture, draw);
		thisTexture.Apply ();
	}
}
