/*
 * Turns this object's world position into pixel coordinates on a car's texture each frame and
 * erases along the path it moves. SetEraserValues must run first, since Update does nothing until
 * isDraw is set and needs the textures and car it stores. Eraser picks the brush shape and which
 * textures to clear from the tool string and this object's name, then applies the changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class DrawIndividual:MonoBehaviour {

	bool isDraw = false;
	Vector2 dragStart,dragEnd,preDrag;
	private Texture2D drawableTexture;
	private Texture2D[] allTexture;
	GameObject Car;
	string tool;
	bool startauto2;

	// Use this for initialization
	void Start () {
		startauto2 = true;
	}

	/// <summary>
	/// The array needs at least three textures; element 0 sets the drawing board's size.
	/// </summary>
	public void SetEraserValues(Vector2 _dragStart,Vector2 _dragEnd,Vector2 _preDrag,Texture2D[] texture,GameObject _car,string _tool)
	{
		isDraw=true;
		dragEnd = _dragEnd;
		preDrag = _preDrag;
		drawableTexture = texture[0];
		Car = _car;
		allTexture = texture;
		tool = _tool;
	}

	/// <summary>
	/// Clears startauto2 after the given number of seconds.
	/// </summary>
	IEnumerator StartAutoTool(float time)
	{
		yield return new WaitForSeconds(time);
		startauto2 = false;
	}

	// Update is called once per frame
	void Update () {

		if (isDraw) {

			// A rectangle the size of the texture, centred on the car's scaled position. With
			// width 1024 and the car at x=0, it spans x from -512 to 512.
			Rect BoardToDraw = new Rect (-drawableTexture.width / 2 + Car.transform.position.x*drawableTexture.width/2f, -drawableTexture.height / 2 + Car.transform.position.y*drawableTexture.height/2f, drawableTexture.width, drawableTexture.height);


			Vector2 point = transform.position;
			// Pixels per world unit: a 1024-wide texture with orthographic size 4 gives 1024/20 =
			// 51.2.
			float dwidth = drawableTexture.width/((Camera.main.orthographicSize)*5);
			point.x = -(point.x*dwidth);
			point.y = -(point.y*dwidth)+200;

			if (BoardToDraw.Contains (point)) {
				dragEnd = point - new Vector2(BoardToDraw.x,BoardToDraw.y);
				dragEnd.x = Mathf.Clamp (dragEnd.x, 0, BoardToDraw.width);
				// Flips y so it counts from the bottom of the board, after clamping both axes to
				// the board.
				dragEnd.y = BoardToDraw.height - Mathf.Clamp (dragEnd.y, 0, BoardToDraw.height);

				dragEnd.x = Mathf.Round (dragEnd.x);
				dragEnd.y = Mathf.Round (dragEnd.y);

				Eraser (dragEnd, preDrag);
			}
			// Keeps the last point so the next frame's stroke joins on to this one.
			preDrag = dragEnd;

		}	
	}
		
	public void Eraser(Vector2 p1,Vector2 p2)
	{
		// A zero previous point means no stroke yet, so a dot is drawn at p1.
		if (p2 == Vector2.zero)
			p2 = p1;
		if (tool == "AutoTools1") {
			if (name .Equals("Autosoap1")) {
				Drawing.PaintLine (p1, p2, 12, Color.clear, 15, allTexture [0], false);
				Drawing.PaintLine (p1, p2, 12, Color.clear, 15, allTexture [1], false);
				Drawing.PaintLine (p1, p2, 12, Color.clear, 15, allTexture [2], true);
			} 
			else if (name.Equals("Autosoap2")) {
				Drawing.PaintAsBlock (p1, p2, 2,75, Color.clear, 15, allTexture [0], false,false);
				Drawing.PaintAsBlock (p1, p2, 2,75, Color.clear, 15, allTexture [1], false,false);
				Drawing.PaintAsBlock (p1, p2, 2,75, Color.clear, 15, allTexture [2], true,false);
			}				
			// Apply sends the changed pixels to the GPU so the erasing becomes visible.
			allTexture [0].Apply ();
			allTexture [1].Apply ();
			allTexture [2].Apply ();
		} else if(tool == "AutoTools2")
		{			
			if (name.Equals ("AutoShower1")) {
				// The offsets stretch the stroke vertically: 11 pixels below p1 to 18 above p2.
				Drawing.PaintLine (p1-new Vector2(0,11), p2+new Vector2(0,18), 22, Color.clear, 15, allTexture [2], false);
			} else if(name.Equals("AutoShower2")) {
				Drawing.PaintLine (p1-new Vector2(0,5), p2+new Vector2(0,20), 22, Color.clear, 15, allTexture [2], false);
			}
			allTexture [2].Apply ();		
		}
	}
}
