/*
 * Erases a sprite's texture along the path of a tool object, painting a 35-unit line in
 * Color.clear. Nothing happens until SetEraserValues supplies the car and tool and arms isDraw.
 * From then on, Update maps the tool to a texture pixel each frame and calls Eraser from the
 * previous point to the new one.
 */
using UnityEngine;

[RequireComponent (typeof (SpriteRenderer))]
public class TextureDraw : MonoBehaviour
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
			// The rect is the texture's size, offset by the car's world position times half that
			// size: a 512-wide texture with car x 0 starts at -256, and with car x 1 at 0.
			Rect textureRect = new Rect (-thisTexture.width/2 + Car.transform.position.x*thisTexture.width/2,
			                             -thisTexture.height/2 + Car.transform.position.y*thisTexture.height/2,
			                             thisTexture.width,
			                             thisTexture.height);
			
			Vector3 parentPos = tool.transform.parent.transform.position;
			Vector3 localPos = tool.transform.position + tool.transform.parent.transform.position;
			// The point is the parent's screen position minus the screen position of
			// tool-plus-parent position, raised 230 pixels.
			Vector2 mousePos = Camera.main.WorldToScreenPoint (new Vector3 (localPos.x, localPos.y, 0));
			mousePos.x = -mousePos.x;
			mousePos.y = -mousePos.y;
			Vector2 parentPos2 = Camera.main.WorldToScreenPoint (new Vector3 (parentPos.x,parentPos.y,0));
			mousePos.x += parentPos2.x;
			mousePos.y += parentPos2.y + 230f;

			if (textureRect.Contains (mousePos)) {
				if (Input.GetMouseButtonUp (0)) {
					dragEnd = Vector2.zero;
					preDrag = Vector2.zero;
				}

				if (Input.GetMouseButton (0)) {
					dragEnd = mousePos - new Vector2 (textureRect.x, textureRect.y);

					dragEnd.x = Mathf.Clamp (dragEnd.x, 0, textureRect.width);
					// y is flipped against the rect height. With the rect at (-256,-256) and a
					// point at (100,50), the offset (356,306) becomes pixel (356,206).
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

			preDrag = dragEnd;
		}
	}
	
	public void Eraser(Vector2 p1, Vector2 p2)
	{
		Drawing.PaintLine (p1, p2, 35f, Color.clear, 15f, thisTexture, draw);
		thisTexture.Apply ();
	}
}
