/*
 * Erases a sprite's texture along a tool object's path with a 15-unit line in Color.clear, logging
 * the texture width and the mapped point each frame. SetEraserValues must run first to supply the
 * car and tool and arm isDraw. Update then maps the tool to a texture pixel and joins it to the
 * previous one through Eraser.
 */
using UnityEngine;

[RequireComponent (typeof (SpriteRenderer))]
public class TextureDrawTool1 : MonoBehaviour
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
						Debug.Log ("Texture : " + thisTexture.width);
						// The rect spans the texture size, shifted by the car position times half
						// that size: a 256-high texture with car y 1 starts at y 0.
						Rect textureRect = new Rect (-thisTexture.width / 2 + Car.transform.position.x * thisTexture.width / 2,
			                            -thisTexture.height / 2 + Car.transform.position.y * thisTexture.height / 2,
			                            thisTexture.width,
			                            thisTexture.height);
			
						Vector3 parentPos = tool.transform.parent.transform.position;
						Vector3 localPos = tool.transform.position + tool.transform.parent.transform.position;
						// Maps the tool to the parent's screen position minus the screen position
						// of tool-plus-parent position, then raises it 130 pixels.
						Vector2 mousePos = Camera.main.WorldToScreenPoint (new Vector3 (localPos.x, localPos.y, 0));
						mousePos.x = -mousePos.x;
						mousePos.y = -mousePos.y;
						Vector2 parentPos2 = Camera.main.WorldToScreenPoint (new Vector3 (parentPos.x, parentPos.y, 0));
						mousePos.x += parentPos2.x;
						mousePos.y += parentPos2.y + 130f;

						Debug.Log ("Mouse Pos Stat: " + mousePos + " Parent :" + parentPos2 + " : " + textureRect.Contains (mousePos));
						if (textureRect.Contains (mousePos)) {
								if (Input.GetMouseButtonUp (0)) {
										dragEnd = Vector2.zero;
										preDrag = Vector2.zero;
								}
				
								// Either this branch or the !GetMouseButton one runs each frame,
								// so erasing happens whenever the point is inside the rect,
								// pressed or not.
								if (Input.GetMouseButton (0)) {
										dragEnd = mousePos - new Vector2 (textureRect.x, textureRect.y);
										dragEnd.x = Mathf.Clamp (dragEnd.x, 0, textureRect.width);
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

						// Carrying dragEnd into preDrag makes each frame's segment start where the
						// last one ended; while the point is outside the rect, dragEnd is
						// unchanged, so the last inside point is kept.
						preDrag = dragEnd;
		}
	}
	
	public void Eraser(Vector2 p1, Vector2 p2)
	{
		Drawing.PaintLine (p1, p2, 15f, Color.clear, 15f, thisTexture, draw);
		thisTexture.Apply ();
	}
}
