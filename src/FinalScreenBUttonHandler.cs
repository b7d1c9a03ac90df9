/*
 * Runs the car customisation screen. It waits for DrawingController to flag the final scene, then
 * lets the player paint the car sprite's texture, stamp tattoo designs onto it, add stickers, swap
 * wheel sprites and move on to sharing. Each frame, Update sends mouse input to drawBrush or
 * DrawTattoo according to currenttool; both map the pointer into CarTexture pixels and pass
 * segments to the Drawing helpers. Button handlers set currenttool, panelScroollId, lerpdownpanel
 * and LerpBrush, which Update reads to ease the panels and the tattoo brush. mergeAllTexture folds
 * a transparent overlay into CarTexture and rebuilds it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.IO;
using System.Collections.Generic;

public class FinalScreenBUttonHandler : MonoBehaviour {
	
	[HideInInspector]
	public static Dictionary <string, Color> CarPaintColorValues = new Dictionary<string, Color> ();

	/// <summary>
	/// Pointer state in texture pixels, shared by drawBrush, DrawTattoo and drawtatto; Vector2.zero
	/// marks no point, and preDrag holds the previous frame's dragEnd so each frame paints a
	/// segment joining it to the current point.
	/// </summary>
	private Vector2 dragStart,dragEnd,preDrag;

	public enum FinalSceneTools{
		paintTool,
		sticker,
		tatto,
		none,

	}
	/// <summary>
	/// Picks which drawing routine Update runs; it holds one value at a time, so the shared drag
	/// fields serve at most one routine per frame.
	/// </summary>
	private FinalSceneTools currenttool;

	//Coloe pallets
	private TextAsset colorAssetpaintPolish1;
	private Color col;
	Color currentDrawingColor;

	// Final_Scene Variable
	private Texture2D mainTexture,mainTextureReplica;
	private GameObject mainTextureGameObject,mainTextureReplicaGameObject;
	/// <summary>
	/// Transparent overlay sprite and its texture, built by intialDefaultMainTexture and rebuilt by
	/// mergeAllTexture.
	/// </summary>
	private GameObject tattoTextureGameobject;
	private Texture2D tattoTexture;
	public Shader dustmaskshader;
	private GameObject Car;
	public Texture2D [] texturedesignArray;
	private bool LerpBrush;
	public GameObject Tatto_brush;
	private GameObject CarTextureGameobject;
	/// <summary>
	/// Texture of the Car sprite, cached when the final scene starts; painting writes into it
	/// directly.
	/// </summary>
	private Texture2D CarTexture;

	public GameObject gameplaycontroller;
	public Transform Final_buttons;
	public GameObject Final_share_buttons,DownpanelPaint,Downpanelsticker,Downpanelwheel,Downpaneltatto;
	private bool lerpdownpanel;
	/// <summary>
	/// Which down panel Update raises: 1 sticker, 2 wheel, 3 tattoo, 4 paint. The value 5, set by
	/// FinalNextButtonClicked, matches no branch, so no panel moves.
	/// </summary>
	int panelScroollId=1;

	public GameObject content;
	public GameObject Sticker;
	public Sprite [] stickerArray;
	public Transform StickerContainer;
	GameObject stickerinstace;

	public Sprite []WheelArray;
	/// <summary>
	/// Car centre used by drawBrush and DrawTattoo to offset the drag rectangle; its x and y equal
	/// the overlay's local position.
	/// </summary>
	private Vector3 car_pos;
	private bool startroatatewheel;

	private bool final_scene;
	public Sprite [] CarShadow;
	public GameObject Carshineshadow;
	bool FinalSceneRunning;

	// Use this for initialization
	void Start () {

		Tatto_brush.SetActive(false);
		DownpanelPaint.SetActive(false);
		Downpanelsticker.SetActive(false);
		Downpaneltatto.SetActive(false);
		Downpanelwheel.SetActive(false);
		startroatatewheel=false;

		// Must run before any colour id is looked up in ApplyselectedColour.
		loadColorValuesText ();

		intialDefaultMainTexture();
		car_pos=new Vector3 (-0.08f,.19f,8.8f);

		gameplaycontroller.GetComponent<DrawingController>().Final_bg.GetComponent<ScrollLoopBg>().enabled=false;

		currenttool = FinalSceneTools.none;

		//SHine shadow
		Carshineshadow.SetActive(false);
		final_scene=false;
		FinalSceneRunning=false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (currenttool == FinalSceneTools.tatto) {
		
			DrawTattoo();
		}
		if (currenttool == FinalSceneTools.paintTool) {
			
			drawBrush();
		}

		// One-time setup: the DrawingController flag is cleared at the end of this block, so it
		// runs once per signal. CarTexture must be cached here before the paint or tattoo tool
		// reads it.
		if (gameplaycontroller.GetComponent<DrawingController>().final_scene_started) {
			
			FinalSceneRunning=true;
			Tatto_brush.SetActive(true);
			Car = GameObject.Find("Car");

			CarTexture=GameObject.Find("Car").GetComponent<SpriteRenderer>().sprite.texture;
			Final_buttons.gameObject.SetActive(true);

			foreach (GameObject obj_b in GameObject.FindGameObjectsWithTag("WaterDrops"))
			{
				obj_b.GetComponent<SpriteRenderer>().enabled=false;
				
			}
			ApplyShadowOncar();
			final_scene=true;
			gameplaycontroller.GetComponent<DrawingController>().final_scene_started=false;
		}

		// While a panel is open, the brush collider and every button under Final_buttons except
		// the one named FinalButtons are disabled. The camera Move script is disabled only once
		// the final scene has run, but the else branch re-enables it regardless.
		if (lerpdownpanel) {
		
			Tatto_brush.GetComponent<BoxCollider>().enabled=false;
			if(FinalSceneRunning)
			{
				GameObject.Find("Main Camera").GetComponent<Move>().enabled=false;
			}

			if(final_scene)
			{
			foreach (Transform child in Final_buttons) {

				if(child.name!="FinalButtons")
				{
					child.GetComponent<Button>().enabled = false;
				}
			}
			}

			// Each branch eases the chosen panel toward y 462 (the paint panel toward 405.1) and
			// the rest toward 1760.39. Lerp with Time.deltaTime*5.3 covers a fixed share of the
			// remaining gap each frame; at 60 fps that is about 8.8%, so panels slow as they near
			// the target.
			if (panelScroollId ==1) {
				Downpanelsticker.transform.localPosition=Vector3.Lerp(Downpanelsticker.transform.localPosition,new Vector3(395.6f,462f,525f),Time.deltaTime*5.3f);
				Downpanelwheel.transform.localPosition=Vector3.Lerp(Downpanelwheel.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
				Downpaneltatto.transform.localPosition=Vector3.Lerp(Downpaneltatto.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
				DownpanelPaint.transform.localPosition=Vector3.Lerp(DownpanelPaint.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
			}

			else if (panelScroollId == 2) {
				Downpanelwheel.transform.localPosition=Vector3.Lerp(Downpanelwheel.transform.localPosition,new Vector3(395.6f,462f,525f),Time.deltaTime*5.3f);
				Downpanelsticker.transform.localPosition=Vector3.Lerp(Downpanelsticker.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
				Downpaneltatto.transform.localPosition=Vector3.Lerp(Downpaneltatto.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
				DownpanelPaint.transform.localPosition=Vector3.Lerp(DownpanelPaint.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
			}

			else if (panelScroollId == 3) {
				Downpanelwheel.transform.localPosition=Vector3.Lerp(Downpanelwheel.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
				Downpanelsticker.transform.localPosition=Vector3.Lerp(Downpanelsticker.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
				Downpaneltatto.transform.localPosition=Vector3.Lerp(Downpaneltatto.transform.localPosition,new Vector3(395.6f,462f,525f),Time.deltaTime*5.3f);
				DownpanelPaint.transform.localPosition=Vector3.Lerp(DownpanelPaint.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
			}

			else if (panelScroollId == 4) {
				DownpanelPaint.transform.localPosition=Vector3.Lerp(DownpanelPaint.transform.localPosition,new Vector3(395.6f,405.1f,525f),Time.deltaTime*5.3f);
				Downpaneltatto.transform.localPosition=Vector3.Lerp(Downpaneltatto.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
				Downpanelwheel.transform.localPosition=Vector3.Lerp(Downpanelwheel.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
				Downpanelsticker.transform.localPosition=Vector3.Lerp(Downpanelsticker.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
			}
		} 
		else {

			Tatto_brush.GetComponent<BoxCollider>().enabled=true;
			GameObject.Find("Main Camera").GetComponent<Move>().enabled=true;

			if(final_scene)
			{
				foreach (Transform child in Final_buttons) {
					
					if(child.name!="FinalButtons")
					{
						child.GetComponent<Button>().enabled = true;
					}
				}
			}

			// With no panel open, all four panels ease toward y 1760.39.
			Downpanelsticker.transform.localPosition=Vector3.Lerp(Downpanelsticker.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
			Downpanelwheel.transform.localPosition=Vector3.Lerp(Downpanelwheel.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
			Downpaneltatto.transform.localPosition=Vector3.Lerp(Downpaneltatto.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);
			DownpanelPaint.transform.localPosition=Vector3.Lerp(DownpanelPaint.transform.localPosition,new Vector3(395.6f,1760.39f,525f),Time.deltaTime*5.3f);

		}
		// The tattoo brush's local x eases toward 1.5 when LerpBrush is set and toward 30.5
		// otherwise, at rate 5.2.
		if (LerpBrush) {

			Tatto_brush.transform.localPosition=Vector3.Lerp(Tatto_brush.transform.localPosition,new Vector3(1.5f,Tatto_brush.transform.localPosition.y,Tatto_brush.transform.localPosition.z),Time.deltaTime*5.2f);

		}
		else{
		
			Tatto_brush.transform.localPosition=Vector3.Lerp(Tatto_brush.transform.localPosition,new Vector3(30.5f,Tatto_brush.transform.localPosition.y,Tatto_brush.transform.localPosition.z),Time.deltaTime*5.2f);
		}

		// Wheels turn 373 degrees per second about the negative z axis, scaled by frame time; both
		// are looked up by name every frame.
		if (startroatatewheel) {
			GameObject.Find("Wheel1").transform.Rotate(-Vector3.forward*Time.deltaTime*373f);
			GameObject.Find("Wheel2").transform.Rotate(-Vector3.forward*Time.deltaTime*373f);
		}

	}

	// Use this for initialization Text
	private void intialDefaultMainTexture(){
		

		// Instantiate clones the shared texture, so clearing and erasing below change only this
		// copy, not DefaultTexture's.
		Texture2D originalTexture = (Texture2D)Instantiate(DefaultTexture.Instance.TattoTexture);


		tattoTextureGameobject=new GameObject();
		tattoTextureGameobject.name="Tatto";
		SpriteRenderer spriteRen = tattoTextureGameobject.AddComponent<SpriteRenderer>();

		spriteRen.sprite = Sprite.Create(originalTexture,new Rect(0,0,originalTexture.width,originalTexture.height),new Vector2(.5f,.5f));
		tattoTextureGameobject.transform.parent = gameplaycontroller.transform;
		tattoTextureGameobject.renderer.material.shader = dustmaskshader;
		tattoTextureGameobject.transform.localPosition = new Vector3(-0.08f,0.19f,-6.04f);
		// Negative x scale mirrors the overlay horizontally; sortingOrder 1 draws it after sprites
		// of order 0 in the same sorting layer.
		tattoTextureGameobject.transform.localScale = new Vector3(-2.7f,2.7f,1f);
		tattoTextureGameobject.GetComponent<SpriteRenderer>().sortingOrder =1;
		tattoTexture=spriteRen.sprite.texture;
		tattoTexture.name="TattoTexture";

		// The overlay starts fully transparent; Apply is needed because CreateAlphaTexture only
		// sets the pixel data.
		CreateAlphaTexture(tattoTexture);
		tattoTexture.Apply();

	}


	/// <summary>
	/// Overwrites every pixel of tex with Color.clear and returns the same texture; it does not
	/// call Apply, so callers must upload the change.
	/// </summary>
	Texture2D CreateAlphaTexture(Texture2D tex)	{
		Color[] texColor = tex.GetPixels();
		Color[] cur_pixel=new Color[texColor.Length];
		for (int a=0; a<texColor.Length;a++) {
			
			cur_pixel[a]=Color.clear;
		}
		
		tex.SetPixels (cur_pixel);
		return tex;
	}

	private void drawtatto(Texture2D eraserTexture){
		
		
		// Uses the tattoo brush object's local position rather than the mouse, scaled by the
		// texture width over orthographicSize*2.5 and shifted 150 in y. The rectangle is centred
		// from the car's world position, and strokes go to Eraser.
		Rect dragArea = new Rect( -(eraserTexture.width ) / 2 + ( Car.transform.position.x * eraserTexture.width) / 2
		                         , -(eraserTexture.height) / 2 + ( Car.transform.position.y * eraserTexture.height) / 2
		                         , eraserTexture.width
		                         , eraserTexture.height );
		Vector2 brushPosition = Tatto_brush.transform.localPosition;
		
		float scaleFactor=eraserTexture.width/(Camera.main.orthographicSize*2.5f);
		
		brushPosition.x=-brushPosition.x *scaleFactor;
		brushPosition.y=-brushPosition.y *scaleFactor+150;
		
		if( Input.GetMouseButtonDown( 0 ) )
		{
			if( dragArea.Contains( brushPosition ) )
			{
				dragStart = brushPosition - new Vector2( dragArea.x, dragArea.y );
				dragStart.y = dragArea.height - dragStart.y;
				dragStart.x = Mathf.Round( dragStart.x );
				dragStart.y = Mathf.Round( dragStart.y );
				dragEnd = brushPosition - new Vector2( dragArea.x, dragArea.y );
				dragEnd.x = Mathf.Clamp( dragEnd.x, 0, dragArea.width );
				dragEnd.y = dragArea.height - Mathf.Clamp( dragEnd.y, 0, dragArea.height );
				dragEnd.x = Mathf.Round( dragEnd.x );
				dragEnd.y = Mathf.Round( dragEnd.y );
				
			}
			else
			{
				dragStart = Vector3.zero;
			}
		}
		if( Input.GetMouseButtonUp( 0 ) )
		{
			dragEnd = Vector2.zero;
			preDrag = Vector2.zero;
		}
		
		if( Input.GetMouseButton( 0 ) )
		{
			if( dragStart == Vector2.zero)
			{
			}
			dragEnd = brushPosition - new Vector2( dragArea.x, dragArea.y );
			dragEnd.x = Mathf.Clamp( dragEnd.x, 0, dragArea.width );
			dragEnd.y = dragArea.height - Mathf.Clamp( dragEnd.y, 0, dragArea.height );
			dragEnd.x = Mathf.Round( dragEnd.x );
			dragEnd.y = Mathf.Round( dragEnd.y );
			
			Eraser(dragEnd,preDrag);
		}
		
		if( Input.GetMouseButtonUp( 0 ) && dragStart != Vector2.zero )
		{
			dragStart = Vector2.zero;
			dragEnd = Vector2.zero;
		}
		preDrag = dragEnd;
		
	}
	/// <summary>
	/// Clears a 30-pixel line from p2 to p1 on the overlay; a zero p2 means the stroke just began,
	/// so a dot is drawn at p1. Drawing needs an instrument selected and the tattoo tool, while
	/// Apply runs whenever an instrument is selected.
	/// </summary>
	public void Eraser(Vector2 p1,Vector2 p2){

		Debug.Log ("draw tattoo");

		if (p2 == Vector2.zero) {
			p2=p1;
		}

		if (Move.is_instrument_slected) {
			if (currenttool == FinalSceneTools.tatto) {
				Drawing.PaintLine(p1,p2,30f,Color.clear ,30f,tattoTexture,true);
			} 

			tattoTexture.Apply();
		}
	}

	private void DrawTattoo(){

		// For a 512×512 CarTexture: x = -256 + (-0.08*512)/2 = -276.48 and y = -256 + (0.19*512)/2
		// = -207.36, a 512-wide rectangle in the same scaled space as the mapped mouse point.
		// -(width)/2 is integer division, so an odd width rounds toward zero.
		Rect dragArea = new Rect( -(CarTexture.width ) / 2 + ( car_pos.x * CarTexture.width) / 2
		                         , -(CarTexture.height) / 2 + ( car_pos.y * CarTexture.height) / 2
		                         , CarTexture.width
		                         , CarTexture.height );
		Vector2 mousePosition = Input.mousePosition;
		mousePosition=Camera.main.ScreenToWorldPoint(new Vector3(mousePosition.x,mousePosition.y,0));
		// With orthographicSize 5 and width 512, scaleFactor = 512/9.9 ≈ 51.7, so world x 1 maps
		// to -51.7; y is also negated and then shifted by +90.
		float scaleFactor=CarTexture.width/(Camera.main.orthographicSize*1.98f);
		
		mousePosition.x=-mousePosition.x *scaleFactor;
		mousePosition.y=-mousePosition.y *scaleFactor+90;
		
		// On press, a start point is recorded only inside the rectangle; outside, dragStart is
		// zeroed as the no-stroke marker.
		if( Input.GetMouseButtonDown( 0 ) )
		{
			if( dragArea.Contains( mousePosition ) )
			{
				Debug.Log("Draw Brush");
				dragStart = mousePosition - new Vector2( dragArea.x, dragArea.y );
				dragStart.y = dragArea.height - dragStart.y;
				dragStart.x = Mathf.Round( dragStart.x );
				dragStart.y = Mathf.Round( dragStart.y );
				// Offsets into the rectangle, clamps to its size and flips y against its height;
				// e.g. an offset y of 100 in a 512-high rectangle becomes 412.
				dragEnd = mousePosition - new Vector2( dragArea.x, dragArea.y );
				dragEnd.x = Mathf.Clamp( dragEnd.x, 0, dragArea.width );
				dragEnd.y = dragArea.height - Mathf.Clamp( dragEnd.y, 0, dragArea.height );
				dragEnd.x = Mathf.Round( dragEnd.x );
				dragEnd.y = Mathf.Round( dragEnd.y );
			}
			else
			{
				dragStart = Vector3.zero;
			}
		}
		
		if( Input.GetMouseButton( 0 ) )
		{
			
			// Leaving the rectangle zeroes dragEnd, so preDrag becomes zero and the next stroke
			// inside starts with a dot instead of a line from the exit point.
			if(dragArea.Contains( mousePosition ))
			{
					
				if( dragStart == Vector2.zero)
				{
				}
				dragEnd = mousePosition - new Vector2( dragArea.x, dragArea.y );
				dragEnd.x = Mathf.Clamp( dragEnd.x, 0, dragArea.width );
				dragEnd.y = dragArea.height - Mathf.Clamp( dragEnd.y, 0, dragArea.height );
				dragEnd.x = Mathf.Round( dragEnd.x );
				dragEnd.y = Mathf.Round( dragEnd.y );
				TattooBrush(dragEnd,preDrag);
			}
			else{
				dragEnd=Vector2.zero;
			}
		}
		
		// Release clears the stroke only if one began inside the rectangle; preDrag then takes the
		// cleared dragEnd.
		if( Input.GetMouseButtonUp( 0 ) && dragStart != Vector2.zero  )
		{
			dragStart = Vector2.zero;
			dragEnd = Vector2.zero;
		}
		preDrag = dragEnd;
	}

	/// <summary>
	/// Stamps the chosen design along p2 to p1 into CarTexture with a 48-pixel brush at hardness
	/// 25, taking the pattern from DefaultTexture's originalTattoTexture. It draws only when an
	/// instrument is selected and Move.tuitorial_id is 11, yet CarTexture.Apply runs on every call.
	/// </summary>
	private void TattooBrush(Vector2 p1, Vector2 p2){
		if (p2 == Vector2.zero) {
			p2=p1;
		}

		float brush_size = 48f;
		float hardness = 25;
		
		if (Move.is_instrument_slected) {
			
			if( Move.is_instrument_slected)
			{
				
				if(Move.tuitorial_id == 11){
					Drawing.PaintTattoo (p1,p2,brush_size,currentDrawingColor,hardness,CarTexture,DefaultTexture.Instance.originalTattoTexture);
				}
			}
				
		}
		CarTexture.Apply();
	}

	/// <summary>
	/// Same mapping and stroke handling as DrawTattoo, but with divisor 2.8 and y offset 70;
	/// leaving the rectangle while held also clears dragStart.
	/// </summary>
	private void drawBrush(){
		
		Rect dragArea = new Rect( -(CarTexture.width ) / 2 + ( car_pos.x * CarTexture.width) / 2
		                         , -(CarTexture.height) / 2 + ( car_pos.y * CarTexture.height) / 2
		                         , CarTexture.width
		                         , CarTexture.height );
		Vector2 mousePosition = Input.mousePosition;

		mousePosition=Camera.main.ScreenToWorldPoint(new Vector3(mousePosition.x,mousePosition.y,0));
		float scaleFactor=CarTexture.width/(Camera.main.orthographicSize*2.8f);
		
		mousePosition.x=-mousePosition.x *scaleFactor;
		mousePosition.y=-mousePosition.y *scaleFactor+70;
		
		if( Input.GetMouseButtonDown( 0 ) )
		{
			if( dragArea.Contains( mousePosition ) )
			{
				Debug.Log("Draw Brush");
				dragStart = mousePosition - new Vector2( dragArea.x, dragArea.y );
				dragStart.y = dragArea.height - dragStart.y;
				dragStart.x = Mathf.Round( dragStart.x );
				dragStart.y = Mathf.Round( dragStart.y );
				dragEnd = mousePosition - new Vector2( dragArea.x, dragArea.y );
				dragEnd.x = Mathf.Clamp( dragEnd.x, 0, dragArea.width );
				dragEnd.y = dragArea.height - Mathf.Clamp( dragEnd.y, 0, dragArea.height );
				dragEnd.x = Mathf.Round( dragEnd.x );
				dragEnd.y = Mathf.Round( dragEnd.y );
			}
			else
			{
				dragStart = Vector3.zero;
			}
		}
		
		if( Input.GetMouseButton( 0 ) )
		{
			if(dragArea.Contains( mousePosition ))
			{
				dragEnd = mousePosition - new Vector2( dragArea.x, dragArea.y );
				dragEnd.x = Mathf.Clamp( dragEnd.x, 0, dragArea.width );
				dragEnd.y = dragArea.height - Mathf.Clamp( dragEnd.y, 0, dragArea.height );
				dragEnd.x = Mathf.Round( dragEnd.x );
				dragEnd.y = Mathf.Round( dragEnd.y );
				
				Brush(dragEnd,preDrag);
			}else{
				dragStart = Vector2.zero;
				dragEnd = Vector2.zero;
			}
		}
		
		if( Input.GetMouseButtonUp( 0 )  && dragStart != Vector2.zero)
		{
			dragStart = Vector2.zero;
			dragEnd = Vector2.zero;
		}
		preDrag = dragEnd;
		
	}

	/// <summary>
	/// Paints a 28-pixel line in currentDrawingColor at hardness 25 onto CarTexture, under the same
	/// instrument and tuitorial_id 11 conditions as TattooBrush; a zero p2 draws a dot.
	/// </summary>
	private void Brush(Vector2 p1, Vector2 p2){
		
		if (p2 == Vector2.zero) {
			p2=p1;
		}

		float brush_size;
		float hardness = 25;
		
		
		
		brush_size = 28f;
		hardness=25;
		
		if (Move.is_instrument_slected) {
			if(Move.tuitorial_id == 11){
				Drawing.PaintLinedraw (p1,p2,brush_size,currentDrawingColor,hardness,CarTexture);
			}
		}
		CarTexture.Apply();
	}




	// Load the Color values from the text file
	private void loadColorValuesText(){
		// Resources.Load returns null when nothing is at this path, and the as cast yields null
		// for a non-text asset; the next line needs a TextAsset here.
		colorAssetpaintPolish1 = Resources.Load ("ColorTextFile/PaintColorText") as TextAsset;
		string text = colorAssetpaintPolish1.text;
		CarPaintColorValues = ParseColorTable (text);
	}
	
	/// <summary>
	/// Expects one entry per line as name:RGBA(r, g, b, a) with channels 0–255; e.g. Sky: RGBA(51,
	/// 102, 255, 255) gives Color(0.2, 0.4, 1, 1). Trim drops a trailing carriage return. A value
	/// not starting with RGBA( stores whatever col last held, a repeated name makes Dictionary.Add
	/// throw, and a line without ':' fails at keyValuePair[1].
	/// </summary>
	private Dictionary<string, Color> ParseColorTable(string aText){

		Dictionary<string, Color> Values = new Dictionary<string, Color>();
		string[] allLines = aText.Split( new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries );
		foreach (string line in allLines) {
			string[] keyValuePair = line.Split(new char[] { ':' });
			string colourName=keyValuePair[0].Trim();
			string colourValue=keyValuePair[1].Trim();
			if (colourValue.StartsWith ("RGBA(")) {
				// Substring(5) drops the RGBA( prefix, and the split on ')' keeps only the text
				// inside the brackets.
				string[] bracketParts=colourValue.Substring(5).Split(new char[] { ')'});
				string[] channels = bracketParts[0].Replace(" " , string.Empty).Split(new char[] { ','});
				Debug.Log("Values : "+channels);
				col = new Color(float.Parse(channels[0].Trim())/255.0f , float.Parse(channels[1].Trim())/255.0f ,float.Parse(channels[2].Trim())/255.0f , float.Parse(channels[3].Trim())/255.0f);
			} 
			
			Values.Add(colourName, col);
		}
		return Values;
	}

	/// <summary>
	/// Opening a panel sets the tool to none, which stops painting while it is up, and slides the
	/// brush out.
	/// </summary>
	public void Sticker_Button_Clicked(){

		currenttool=FinalSceneTools.none;
		Downpanelsticker.SetActive(true);
		panelScroollId=1;
		lerpdownpanel=true;
		Debug.Log ("tattobuttonckciked");
		LerpBrush = false;
	}

	/// <summary>
	/// sticker_id is 1-based, so id 1 uses stickerArray[0]; each click adds another sticker at a
	/// fixed world position.
	/// </summary>
	public void PanleInsideSticker_Button_Clicked (int sticker_id){
	
		Debug.Log ("stickerpanelbuttonclciked" + sticker_id);

		GameObject stickerinstace=(GameObject) Instantiate (Sticker, new Vector3(-0.23f,.91f,149.8f), Quaternion.identity);

		stickerinstace.GetComponent<SpriteRenderer>().sprite = stickerArray[sticker_id-1];

		CloseButtonClicked ();
	}
	

	public void Whell_Button_Clicked(){
		currenttool=FinalSceneTools.none;
		Downpanelwheel.SetActive(true);
		panelScroollId=2;
		lerpdownpanel=true;
		LerpBrush = false;
	}
	/// <summary>
	/// wheel_id is 1-based and sets the same sprite on both wheels found by name.
	/// </summary>
	public void PanleInsideWheel_Button_Clicked (int wheel_id){
		
		GameObject.Find("Wheel1").GetComponent<SpriteRenderer>().sprite=WheelArray[wheel_id-1];
		GameObject.Find("Wheel2").GetComponent<SpriteRenderer>().sprite=WheelArray[wheel_id-1];

		CloseButtonClicked ();
	}

	public void Tatto_Button_Clicked(){

		currenttool=FinalSceneTools.none;
		Downpaneltatto.SetActive(true);
		panelScroollId=3;
		lerpdownpanel=true;
		Debug.Log ("tattobuttonckciked");
		LerpBrush = false;

	}

	/// <summary>
	/// Order matters: the new design is set and reinstantiated, then the current overlay is merged
	/// into CarTexture and rebuilt, and only then is the tattoo tool switched on.
	/// </summary>
	public void PanleInsideTatto_Button_Clicked (int tatto_id){
	
		DefaultTexture.Instance.originalTattoTexture =texturedesignArray[tatto_id-1];
		DefaultTexture.Instance.ReinstantiateTattooTexture();
		mergeAllTexture(CarTexture, tattoTexture);
		currenttool = FinalSceneTools.tatto;
		LerpBrush = true;
		CloseButtonClicked ();
	}

	/// <summary>
	/// Merging first folds the overlay into CarTexture before painting; content moves to y -1235.31
	/// here and back to 1110.31 when CloseButtonClicked closes this panel.
	/// </summary>
	public void PaintButtonClicked(){
		mergeAllTexture(CarTexture, tattoTexture);

		content.transform.localPosition=new Vector3(content.transform.localPosition.x,-1235.31f,content.transform.localPosition.z);

		DownpanelPaint.SetActive(true);
		panelScroollId=4;
		lerpdownpanel=true;
	}

	public void PaintColorSelection(string id){
		CloseButtonClicked ();
		ApplyselectedColour (id);

	}

	/// <summary>
	/// Colour_id must be a key from the colour file; an unknown id makes the dictionary indexer
	/// throw KeyNotFoundException.
	/// </summary>
	public void ApplyselectedColour(string Colour_id){
		LerpBrush = true;
		currenttool = FinalSceneTools.paintTool;
		currentDrawingColor = CarPaintColorValues [Colour_id];
		Debug.Log ("draw color");
	}


	/// <summary>
	/// Only clears lerpdownpanel, after which Update eases every panel toward y 1760.39; content is
	/// reset only for the paint panel.
	/// </summary>
	public void CloseButtonClicked(){
		
		lerpdownpanel = false;
		if (panelScroollId == 4) {
			content.transform.localPosition=new Vector3(content.transform.localPosition.x,1110.31f,content.transform.localPosition.z);
		}
	}

	/// <summary>
	/// Destroys the banner ad if one exists, then loads scene index 0.
	/// </summary>
	public void HomeButtonClicked(){

		if (Admob.instance.bannerView != null) {
			
			Admob.instance.bannerView.Destroy ();
		}

		Application.LoadLevel (0);
	}
	public void Facebook_button_clicked(){
		ConnectFacebook.fb_button_clicked = true;
	}

	/// <summary>
	/// Ends editing: hides the edit buttons, shows the share buttons, gives every Sticker the
	/// dustmaskshader, re-enables the scrolling background, starts the wheels spinning and shows an
	/// interstitial ad.
	/// </summary>
	public void FinalNextButtonClicked(){

		lerpdownpanel = true;
		panelScroollId = 5;
		LerpBrush = false;

		Final_buttons.gameObject.SetActive(false);
		Final_share_buttons.SetActive(true);
		
		foreach(Sticker	stic in FindObjectsOfType(typeof(Sticker)))
		{
			stic.GetComponent<SpriteRenderer>().renderer.material.shader = dustmaskshader;
		}
		gameplaycontroller.GetComponent<DrawingController> ().Final_bg.GetComponent<ScrollLoopBg> ().enabled = true;
		startroatatewheel=true;
		GameObject.Find ("Admob").GetComponent<Admob> ().ShowInterstitial ();
	}

	/// <summary>
	/// CarShadow is indexed by MainCar_id directly, 0-based, unlike the 1-based panel ids.
	/// </summary>
	public  void ApplyShadowOncar(){
		Debug.Log ("Activate shine");
		Carshineshadow.SetActive(true);
		Carshineshadow.GetComponent<SpriteRenderer>().sprite=CarShadow[CarSelectionManager.Instance.MainCar_id];

	}

	/// <summary>
	/// Writes into CarTexture, not t1, so callers pass CarTexture as t1. For each pixel within t1's
	/// size, the overlay pixel wins only where both it and the car pixel have non-zero alpha, so
	/// transparent car pixels stay unchanged; a 512×512 texture means 262,144 GetPixel and SetPixel
	/// pairs per call.
	/// </summary>
	private void mergeAllTexture(Texture2D t1, Texture2D t2){
		if(t2!=null)
		{
			for(int i=0;i<t1.width;++i){
				for(int j=0;j<t1.height;++j){
					Color rawColour=t1.GetPixel(i,j);
					Color diffColour=t2.GetPixel(i,j);
					Color finalcolour = new Color();
					if(diffColour.a != 0 && rawColour.a != 0){
						finalcolour = diffColour;
					}
					
					else{
						finalcolour = rawColour;
					}
					CarTexture.SetPixel(i, j, finalcolour);
				}
			}
			CarTexture.Apply();
		}

		// The overlay is always reset, even when t2 is null, and its copies are released.
		Destroy (tattoTexture);
		Destroy (tattoTextureGameobject.GetComponent<SpriteRenderer>().sprite);
		Destroy (tattoTextureGameobject.renderer.material);
		DestroyObject (tattoTextureGameobject);
		intialDefaultMainTexture ();
	}


}
