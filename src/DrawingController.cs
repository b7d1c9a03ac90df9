/*
 * Lets the player erase dirt, soap and green-patch overlay textures that are layered over a car
 * sprite, following the position of the active tool, and then plays two automatic passes and a
 * final scene. Start calls initiateDefaultAlphaTexture, which copies the shared default textures,
 * builds the car, wheel and overlay sprites for the selected car, and keeps the overlay textures
 * in fields. Each frame, Update sends the active manual tool to eraserBrush, which maps the tool's
 * world position to texture pixels and passes consecutive points to Eraser; Eraser paints lines
 * with Drawing.PaintLine and uploads the result with Apply. GameplayNextButton begins the
 * automatic sequence: callfadein enables a set of auto tools, lerpbackbg starts the camera pan in
 * Update, and final_bgcondlerp runs each time a pan ends to start either the next pass or
 * StartLastScene. The fields lerp_count, startlerpbackbg, tool_activate and currentSelectedTool
 * carry the state of this sequence between frames and coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
/// <summary>
/// Parent class that manages drawing operations on texture
/// </summary>
public class DrawingController : MonoBehaviour {
	/// <summary>
	/// Set in Awake to the instance that ran it, so other scripts can reach this controller without
	/// a reference.
	/// </summary>
	public static DrawingController main;
    /// <summary>
    /// Copied into the static Drawing.NumSamples at the start of every Eraser call, so it replaces
    /// whatever value was there before each line is painted.
    /// </summary>
    public Drawing.Samples AntiAlias = Drawing.Samples.Samples4;

    /// <summary>
    /// Different drawing tool types enum
    /// </summary>
    public enum Tool
    {
        /// <summary>
        /// Update routes only Spray, Sponge, Water, Towel and Dust to eraserBrush. Auto1 and Auto2
        /// are selected during the automatic passes and only change what Eraser paints. None paints
        /// nothing through Update.
        /// </summary>
        None = 0,Spray,Sponge,Water,Dust,Towel,Auto1,Auto2
    }

	/// <summary>
	/// Replaced in initiateDefaultAlphaTexture by a newly created sprite object, so any value
	/// assigned in the Inspector is discarded. eraserBrush reads its world position to place the
	/// texture rectangle.
	/// </summary>
	public GameObject Car;
	private GameObject WheelOne;
	private GameObject WheelTwo;
	/// <summary>
	/// dragStart, dragEnd and preDrag are pixel positions inside the texture rect, with y counted
	/// down from the top edge. preDrag holds the previous frame's dragEnd, and Vector2.zero means
	/// there is no previous point.
	/// </summary>
	private Vector2 dragStart;
    private Vector2 dragEnd;
    private Vector2 preDrag;
    private Vector2 dragStartwax;
    private Vector2 dragEndwax;

    /// <summary>
    /// Created in initiateDefaultAlphaTexture. The texture fields below are the same copies that
    /// these sprites display, so painting a field changes the sprite once Apply is called.
    /// </summary>
    private GameObject dustTextureGameobject;
    private GameObject wheeloneTextureGameobject;
    private GameObject wheeltwoTextureGameobject;
    private GameObject soapTextureGameobject;
    private GameObject greenPatchTextureGameobject;

    /// <summary>
    /// eraserBrush tells the wheel texture apart from the others by its name, which
    /// initiateDefaultAlphaTexture sets to "wheelonedustTexture".
    /// </summary>
    private Texture2D dustTexture;
    private Texture2D wheelonedustTexture;
	private Texture2D wheeltwodustTexture;
	private Texture2D soapTexture;
	private Texture2D greenPatchTexture;
	public Texture2D wax_texture;

    //Current drawing tool id
    public Tool currentSelectedTool;
	private Vector2 pos1 = new Vector3(-5,5);
	private Vector2 pos2 = new Vector3(-5,5);

	public int selected_girl;
	/// <summary>
	/// Set in eraserBrush from the duster's x position: below 0.2 selects the left wheel and above
	/// 1.2 the right. Eraser reads it to choose which wheel texture to paint. Between those bounds
	/// it keeps its previous value.
	/// </summary>
	private bool left_wheelselected = true;

	public Shader dustmaskshader;
	public Shader carshader;
	public Shader wheeldustmaskshader;
	public Shader wheelshader;


    /// <summary>
    /// Set by lerpbackbg after its delay. It is cleared in Update once the camera passes x -15.73.
    /// </summary>
    private bool startlerpbackbg = false;						//starts lerping back the background to the starting gamplay position

	/// <summary>
	/// Local z values for the overlay sprites. SelectTool moves the soap and green-patch layers
	/// between these values when the sponge is chosen.
	/// </summary>
	private const float upperLayer = -6.04f;
	private const float middleLayer = -2f;
	private const float lowerLayer = 6.2f;

	public GameObject tool;
	public GameObject Autotool1, Autotool2;
	public GameObject Autosoap1;
	public GameObject Autosoap2;
	public GameObject Autoshower1;
	public GameObject Autoshower2;
	public GameObject Maincamera;
	public GameObject Gameplay_buttons;
	public GameObject bg;
	public Sprite auto_bg1;
	/// <summary>
	/// Set to true once, during the second camera pass, when the camera reaches x -0.33. Being
	/// static, it belongs to the class rather than to this instance.
	/// </summary>
	public static bool ActivateWaterDrops = false;

	private bool DisplayWaterDrops = true;
	/// <summary>
	/// Counts camera passes: 1 during the first automatic pass, 2 during the second, and 3 once
	/// both are done. Update increments it each time a pan ends.
	/// </summary>
	private int lerp_count = 1;
	/// <summary>
	/// True for the first automatic pass, where GameplayNextButton sets it, and false for the
	/// second, where final_bgcondlerp clears it. callfadein uses it to choose which auto tool set
	/// to enable.
	/// </summary>
	private bool tool_activate;
	SceneFadeInOut fadeinout;
	public GameObject Final_bg;
	/// <summary>
	/// Becomes true in StartLastScene after the final fade-in begins.
	/// </summary>
	public bool final_scene_started = false;

    public GameObject water_droplet;

    /// <summary>
    /// Different drawing tools object
    /// </summary>
    [Header("Drawing Tools")]
    public GameObject sponge;
    public GameObject spray;
    public GameObject towel;
    public GameObject duster;
    public GameObject shower;
    /// <summary>
    /// MainCar_id plus one, so the handled cars are 1 to 20. Any other value falls back to car 1's
    /// sprite, wheels and wheel positions, and to the default offsets in eraserBrush.
    /// </summary>
    private int car_id;

	void Awake () {
		// Assigned in Awake so main is already set when Start methods in the scene run.
		main = this;
	}

    // Use this for initialization
    void Start ()
    {
        // Keeps the device screen from dimming or sleeping during play.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// Shows the manual tool and buttons and hides every object used by the automatic passes;
		// callfadein turns the auto sets on later.
		Final_bg.SetActive (false);
		tool.SetActive (true);
		Autotool1.SetActive (false);
		Autosoap1.SetActive (false);
		Autosoap2.SetActive (false);
		Autotool2.SetActive (false);
		Autoshower1.SetActive (false);
		Autoshower2.SetActive (false);
		Gameplay_buttons.SetActive (true);
        // Must run before the first Update, because Update and eraserBrush dereference Car and the
        // overlay textures this call creates.
        initiateDefaultAlphaTexture();
        // Forces a full garbage collection every five seconds for as long as the coroutine runs.
        StartCoroutine(GcCollect());



	}

    IEnumerator GcCollect() {
        while (true)
        {
            yield return new WaitForSeconds(5);
            System.GC.Collect();
        }
    }

    /// <summary>
    /// Initiate the alpha texture and  add it to gameobject
    /// </summary>
	public void initiateDefaultAlphaTexture()
    {
        
		// Instantiate makes separate copies of the shared DefaultTexture assets, so erasing pixels
		// here leaves the originals in DefaultTexture unchanged.
		Texture2D dustCopy = Instantiate (DefaultTexture.Instance.dustTexture) as Texture2D;
		Texture2D wheel1DustCopy = Instantiate (DefaultTexture.Instance.wheelonedustTexture) as Texture2D;
		Texture2D wheel2DustCopy = Instantiate (DefaultTexture.Instance.wheeltwodustTexture) as Texture2D;
		Texture2D greenPatchCopy = Instantiate (DefaultTexture.Instance.greenPatchTexture) as Texture2D;
		Texture2D soapCopy = Instantiate (DefaultTexture.Instance.soapTexture) as Texture2D;
		
        Car = new GameObject();
		SpriteRenderer carRenderer = Car.AddComponent<SpriteRenderer>(); 
		// Loaded before the switch as a fallback, so a car_id outside 1 to 20 still gets car 1's
		// texture instead of null.
		Texture2D carsprite =  Resources.Load("UI/Cars/1") as Texture2D;
		// Example: MainCar_id 0 gives car_id 1 and loads UI/Cars/1, and MainCar_id 11 gives car_id
		// 12.
		car_id = CarSelectionManager.Instance.MainCar_id + 1;
		switch(car_id)
		{
		case 1: carsprite =  Resources.Load("UI/Cars/1") as Texture2D;
			break;
		case 2: Debug.Log ("carrrrrrr2");
			carsprite =  Resources.Load("UI/Cars/2") as Texture2D;
			break;
		case 3: carsprite =  Resources.Load("UI/Cars/3") as Texture2D;
			break;
		case 4: carsprite =  Resources.Load("UI/Cars/4") as Texture2D;
			break;
		case 5: carsprite =  Resources.Load("UI/Cars/5") as Texture2D;
			break;
		case 6: carsprite =  Resources.Load("UI/Cars/6") as Texture2D;
			break;
		case 7: carsprite =  Resources.Load("UI/Cars/7") as Texture2D;
			break;
		case 8: carsprite =  Resources.Load("UI/Cars/8") as Texture2D;
			break;
		case 9: carsprite =  Resources.Load("UI/Cars/9") as Texture2D;
			break;
		case 10: carsprite =  Resources.Load("UI/Cars/10") as Texture2D;
			break;
		case 11: carsprite =  Resources.Load("UI/Cars/11") as Texture2D;
			break;
		case 12: Debug.Log ("carrrrrrr2");
			carsprite =  Resources.Load("UI/Cars/12") as Texture2D;
			break;
		case 13: carsprite =  Resources.Load("UI/Cars/13") as Texture2D;
			break;
		case 14: carsprite =  Resources.Load("UI/Cars/14") as Texture2D;
			break;
		case 15: carsprite =  Resources.Load("UI/Cars/15") as Texture2D;
			break;
		case 16: carsprite =  Resources.Load("UI/Cars/16") as Texture2D;
			break;
		case 17: carsprite =  Resources.Load("UI/Cars/17") as Texture2D;
			break;
		case 18: carsprite =  Resources.Load("UI/Cars/18") as Texture2D;
			break;
		case 19: carsprite =  Resources.Load("UI/Cars/19") as Texture2D;
			break;
		case 20: carsprite =  Resources.Load("UI/Cars/20") as Texture2D;
			break;
		}
		//Car Wheels
		WheelOne = new GameObject();
		SpriteRenderer wheel1Renderer = WheelOne.AddComponent<SpriteRenderer>(); 
		// As with the car, both wheels default to wheel1 before the switch, and every case assigns
		// the same texture to both wheels.
		Texture2D wheel1 =  Resources.Load("UI/Wheels/wheel1") as Texture2D;
		WheelTwo = new GameObject();
		SpriteRenderer wheel2Renderer = WheelTwo.AddComponent<SpriteRenderer>(); 
		Texture2D wheel2 =  Resources.Load("UI/Wheels/wheel1") as Texture2D;
		switch (car_id) {
		case 1:	wheel1 =  Resources.Load("UI/Wheels/wheel1") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel1") as Texture2D;
			break;
		case 2:	Debug.Log ("carrrrrrr2");
			wheel1 =  Resources.Load("UI/Wheels/wheel1") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel1") as Texture2D;
			break;
		case 3:	
			wheel1 =  Resources.Load("UI/Wheels/wheel6") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel6") as Texture2D;
			break;
		case 4:	
			wheel1 =  Resources.Load("UI/Wheels/wheel5") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel5") as Texture2D;
			break;
		case 5:	
			wheel1 =  Resources.Load("UI/Wheels/wheel5") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel5") as Texture2D;
			break;
		case 6:	
			wheel1 =  Resources.Load("UI/Wheels/wheel17") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel17") as Texture2D;
			break;
		case 7:	
			wheel1 =  Resources.Load("UI/Wheels/wheel7") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel7") as Texture2D;
			break;
		case 8:	
			wheel1 =  Resources.Load("UI/Wheels/wheel2") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel2") as Texture2D;
			break;
		case 9:	
			wheel1 =  Resources.Load("UI/Wheels/wheel7") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel7") as Texture2D;
			break;
		case 10:	
			wheel1 =  Resources.Load("UI/Wheels/wheel6") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel6") as Texture2D;
			break;
		case 11:	
			wheel1 =  Resources.Load("UI/Wheels/wheel2") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel2") as Texture2D;
			break;
		case 12:	Debug.Log ("carrrrrrr2");
			wheel1 =  Resources.Load("UI/Wheels/wheel2") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel2") as Texture2D;
			break;
		case 13:	
			wheel1 =  Resources.Load("UI/Wheels/wheel7") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel7") as Texture2D;
			break;
		case 14:	
			wheel1 =  Resources.Load("UI/Wheels/wheel1") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel1") as Texture2D;
			break;
		case 15:	
			wheel1 =  Resources.Load("UI/Wheels/wheel6") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel6") as Texture2D;
			break;
		case 16:	
			wheel1 =  Resources.Load("UI/Wheels/wheel17") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel17") as Texture2D;
			break;
		case 17:	
			wheel1 =  Resources.Load("UI/Wheels/wheel17") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel17") as Texture2D;
			break;
		case 18:	
			wheel1 =  Resources.Load("UI/Wheels/wheel6") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel6") as Texture2D;
			break;
		case 19:	
			wheel1 =  Resources.Load("UI/Wheels/wheel7") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel7") as Texture2D;
			break;
		case 20:	
			wheel1 =  Resources.Load("UI/Wheels/wheel5") as Texture2D;
			wheel2 =  Resources.Load("UI/Wheels/wheel5") as Texture2D;
			break;
		}
		
		// Copies the car texture again and wraps it in a sprite with its pivot at the centre. This
		// completes the renderer that was added above.
		Texture2D carim = Instantiate(carsprite) as Texture2D;
		Sprite carsp = Sprite.Create(carim,new Rect(0,0,carim.width,carim.height),new Vector2(0.5f,0.5f));
		carRenderer.sprite = carsp;
		Car.transform.parent = transform;
		Car.name = "Car";
		Car.GetComponent<SpriteRenderer>().sortingOrder = -1;
		Car.renderer.material.shader = carshader;
		Car.transform.localPosition = new Vector3(-0.08f,0.19f,8.8f);
		// The negative x scale mirrors the car horizontally. The dust, green-patch and soap
		// overlays use -5.4 in the same way, and eraserBrush matches this by negating the tool's x
		// for those textures.
		Car.transform.localScale = new Vector3(-2.7f,2.7f,1);
		
		//second car, for washinside
		GameObject Car1 = new GameObject();
		Texture2D Carim2 = Instantiate(carsprite) as Texture2D;
		Sprite Carsp2 = Sprite.Create(Carim2,new Rect(0,0,Carim2.width,Carim2.height),new Vector2(0.5f,0.5f));
		SpriteRenderer car1Renderer = Car1.AddComponent<SpriteRenderer>(); 
		car1Renderer.sprite = Carsp2;
		Car1.transform.parent = transform;
		Car1.name = "Car1";
		Car1.GetComponent<SpriteRenderer>().sortingOrder = -1;
		Car1.renderer.material.shader = carshader;
		Car1.transform.localPosition = new Vector3(-0.08f,0.19f,6.8f);
		Car1.transform.localScale = new Vector3(-2.7f,2.7f,1);
		
		// Wheel sprites sit at z 8.8 like the car. Their starting positions are overridden for
		// each car by the switch at the end of this method.
		Texture2D wheeloneim = Instantiate(wheel1) as Texture2D;
		Sprite wheelonesp = Sprite.Create(wheeloneim,new Rect(0,0,wheeloneim.width,wheeloneim.height),new Vector2(0.5f,0.5f));
		wheel1Renderer.sprite = wheelonesp;
		WheelOne.transform.parent = transform;
		WheelOne.name = "Wheel1";
		WheelOne.GetComponent<SpriteRenderer>().sortingOrder = -1;
		WheelOne.transform.localPosition = new Vector3(-4.5f, -1.72f,8.8f);
		WheelOne.transform.localScale = new Vector3(0.83f,0.83f,1);
		
		Texture2D wheeltwoim = Instantiate(wheel2) as Texture2D;
		Sprite wheeltwosp = Sprite.Create(wheeltwoim,new Rect(0,0,wheeltwoim.width,wheeltwoim.height),new Vector2(0.5f,0.5f));
		wheel2Renderer.sprite = wheeltwosp;
		WheelTwo.transform.parent = transform;
		WheelTwo.GetComponent<SpriteRenderer>().sortingOrder = -1;
		WheelTwo.name = "Wheel2";
		WheelTwo.transform.localPosition = new Vector3(4.3f, -1.72f,8.8f);
		WheelTwo.transform.localScale = new Vector3(0.83f,0.83f,1);
		
		// Wheel dust overlays sit at lowerLayer over each wheel with scale 2.2, larger than the
		// 0.83 wheel sprites. The texture field is read back from the sprite, so it is the same
		// copy the sprite displays.
		wheeloneTextureGameobject = new GameObject();
		wheeloneTextureGameobject.name = "WheeloneDust";
		SpriteRenderer wheeloneSpriteRenderer = wheeloneTextureGameobject.AddComponent<SpriteRenderer>();
		wheeloneSpriteRenderer.sprite = Sprite.Create(wheel1DustCopy, new Rect(0, 0, wheel1DustCopy.width,wheel1DustCopy.height), new Vector2(0.5f,0.5f));
		wheeloneTextureGameobject.transform.parent = transform;
		wheeloneTextureGameobject.transform.localPosition = new Vector3(-4.51f, -1.72f, lowerLayer);
		wheeloneTextureGameobject.transform.localScale = new Vector3(2.2f,2.2f,1);
		wheeloneTextureGameobject.GetComponent<SpriteRenderer>().sortingOrder = -1;
		wheelonedustTexture = wheeloneSpriteRenderer.sprite.texture;
		wheelonedustTexture.name = "wheelonedustTexture";
		
		wheeltwoTextureGameobject = new GameObject();
		wheeltwoTextureGameobject.name = "WheeltwoDust";
		SpriteRenderer wheeltwoSpriteRenderer = wheeltwoTextureGameobject.AddComponent<SpriteRenderer>();
		wheeltwoSpriteRenderer.sprite = Sprite.Create(wheel2DustCopy, new Rect(0, 0, wheel2DustCopy.width,wheel2DustCopy.height), new Vector2(0.5f,0.5f));
		wheeltwoTextureGameobject.transform.parent = transform;
		wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.32f, -1.72f, lowerLayer);
		wheeltwoTextureGameobject.transform.localScale = new Vector3(2.2f,2.2f,1);
		wheeltwoTextureGameobject.GetComponent<SpriteRenderer>().sortingOrder = -1;
		wheeltwodustTexture = wheeltwoSpriteRenderer.sprite.texture;
		wheeltwodustTexture.name = "wheeltwodustTexture";
		
		// The full-car dust layer uses dustmaskshader and the same mirrored scale and position as
		// the green-patch and soap layers. For textures of equal size, one pixel coordinate
		// therefore lands on the same spot in all three layers.
		dustTextureGameobject = new GameObject();
		dustTextureGameobject.name = "Dust";
		SpriteRenderer dustSpriteRenderer = dustTextureGameobject.AddComponent<SpriteRenderer>();
		dustSpriteRenderer.sprite = Sprite.Create(dustCopy, new Rect(0, 0, dustCopy.width,dustCopy.height), new Vector2(0.5f,0.5f));
		dustTextureGameobject.transform.parent = transform;
		dustTextureGameobject.renderer.material.shader = dustmaskshader;
		dustTextureGameobject.transform.localPosition = new Vector3(-0.08f, 0.28f, lowerLayer);
		dustTextureGameobject.transform.localScale = new Vector3(-5.4f,5.4f,1);
		dustTexture = dustSpriteRenderer.sprite.texture;
		dustTexture.name = "dustTexture";

        // Both drawing components are added to each full-car overlay (dust, green patch and soap)
        // but not to the wheel overlays.
        dustTextureGameobject.AddComponent<TextureDrawTool1>();
        dustTextureGameobject.AddComponent<TextureDrawTool2>();

		greenPatchTextureGameobject = new GameObject();
		greenPatchTextureGameobject.name = "Green Patch";
		SpriteRenderer greenPatchSpriteRenderer = greenPatchTextureGameobject.AddComponent<SpriteRenderer>();
		greenPatchSpriteRenderer.sprite = Sprite.Create(greenPatchCopy, new Rect(0, 0, greenPatchCopy.width,greenPatchCopy.height), new Vector2(0.5f,0.5f));
		greenPatchTextureGameobject.transform.parent = transform;
		greenPatchTextureGameobject.renderer.material.shader = dustmaskshader;
		greenPatchTextureGameobject.transform.localPosition = new Vector3(-0.08f, 0.28f, lowerLayer);
		greenPatchTextureGameobject.transform.localScale = new Vector3(-5.4f,5.4f,1);
		greenPatchTexture = greenPatchSpriteRenderer.sprite.texture;
		greenPatchTexture.name = "greenPatchTexture";
		// Apply uploads the copied pixels to the GPU; changes made to the texture on the CPU side
		// do not appear until Apply is called.
		greenPatchTexture.Apply();

        greenPatchTextureGameobject.AddComponent<TextureDrawTool1>();
        greenPatchTextureGameobject.AddComponent<TextureDrawTool2>();

		soapTextureGameobject = new GameObject();
		soapTextureGameobject.name = "Soap";
		SpriteRenderer soapSpriteRenderer = soapTextureGameobject.AddComponent<SpriteRenderer>();
		soapSpriteRenderer.sprite = Sprite.Create(soapCopy, new Rect(0, 0, soapCopy.width,soapCopy.height), new Vector2(0.5f,0.5f));
		soapTextureGameobject.transform.parent = transform;
		soapTextureGameobject.renderer.material.shader = dustmaskshader;
		soapTextureGameobject.transform.localPosition = new Vector3(-0.08f, 0.28f, upperLayer);
		soapTextureGameobject.transform.localScale = new Vector3(-5.4f,5.4f,1);
		soapTexture = soapSpriteRenderer.sprite.texture;
		soapTexture.name = "soapTexture";
		
		// CreateAlphaTexture writes clear pixels and the next line uploads them, so the soap layer
		// shows nothing until its pixels are changed.
		CreateAlphaTexture(soapTexture);
		soapTexture.Apply();

        soapTextureGameobject.AddComponent<TextureDrawTool1>();
        soapTextureGameobject.AddComponent<TextureDrawTool2>();
		
		// Repositions each wheel and its dust overlay for the chosen car. Each pair shares its y
		// value and, in every case except car 1, its x value. Ids outside 1 to 20 match no case
		// and keep the positions set above.
		switch (car_id) {
		case 1:	WheelOne.transform.localPosition = new Vector3(-4.5f, -1.72f, 8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.3f, -1.72f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-4.51f, -1.72f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.32f, -1.72f, lowerLayer);
			break;
			
		case 2:	WheelOne.transform.localPosition = new Vector3(-4.36f, -1.98f, 8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.37f, -1.98f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-4.36f, -1.98f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.37f, -1.98f, lowerLayer);
			break;
			
		case 3:	WheelOne.transform.localPosition = new Vector3(-3.99f, -1.68f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.16f, -1.68f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-3.99f, -1.68f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.16f, -1.68f, lowerLayer);
			break;
			
		case 4:	WheelOne.transform.localPosition = new Vector3(-4.73f, -1.63f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.42f, -1.63f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-4.73f, -1.63f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.42f, -1.63f, lowerLayer);
			break;
			
		case 5:	WheelOne.transform.localPosition = new Vector3(-3.96f, -1.87f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.24f, -1.87f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-3.96f, -1.87f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.24f, -1.87f, lowerLayer);
			break;
			
		case 6:	WheelOne.transform.localPosition = new Vector3(-4.12f, -1.97f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(3.86f, -1.97f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-4.12f, -1.97f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(3.86f, -1.97f, lowerLayer);
			break;
			
		case 7:	WheelOne.transform.localPosition = new Vector3(-4.58f, -2.69f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.55f, -2.69f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-4.58f, -2.69f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.55f, -2.69f, lowerLayer);
			break;
			
		case 8:	WheelOne.transform.localPosition = new Vector3(-3.46f, -2.22f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(3.01f, -2.22f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-3.46f, -2.22f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(3.01f, -2.22f, lowerLayer);
			break;
			
		case 9:	WheelOne.transform.localPosition = new Vector3(-4.78f, -2.46f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.6f, -2.46f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-4.78f, -2.46f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.6f, -2.46f, lowerLayer);
			break;
			
		case 10:WheelOne.transform.localPosition = new Vector3(-5.28f, -2.18f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.2f, -2.18f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-5.28f, -2.18f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.2f, -2.18f, lowerLayer);
			break;
			
		case 11:WheelOne.transform.localPosition = new Vector3(-3.52f, -1.89f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(3.3f, -1.89f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3( -3.52f, -1.89f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(3.3f, -1.89f, lowerLayer);
			break;
			
		case 12:WheelOne.transform.localPosition = new Vector3(-3.48f, -1.89f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(3.3f, -1.89f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-3.48f, -1.89f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(3.3f, -1.89f, lowerLayer);
			break;
			
		case 13:WheelOne.transform.localPosition = new Vector3(-3.71f, -1.38f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(3.16f, -1.38f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-3.71f, -1.38f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(3.16f, -1.38f, lowerLayer);
			break;
			
		case 14:WheelOne.transform.localPosition = new Vector3(-4.47f, -2.37f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(5f, -2.37f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-4.47f, -2.37f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(5f, -2.37f, lowerLayer);
			break;
			
		case 15:WheelOne.transform.localPosition = new Vector3(-5.06f, -2.12f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.18f, -2.12f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-5.06f, -2.12f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.18f, -2.12f, lowerLayer);
			break;
		case 16:WheelOne.transform.localPosition = new Vector3(-4.3f, -2.43f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.18f, -2.43f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-4.3f, -2.43f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.18f, -2.43f, lowerLayer);
			break;
		case 17:WheelOne.transform.localPosition = new Vector3(-4.38f, -2.6f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(4.3f, -2.6f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-4.38f, -2.6f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(4.3f, -2.6f, lowerLayer);
			break;
		case 18:WheelOne.transform.localPosition = new Vector3(-3.86f, -2.37f,8.8f);
			WheelTwo.transform.localPosition = new Vector3( 3.89f, -2.37f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-3.86f, -2.37f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3( 3.89f, -2.37f, lowerLayer);
			break;
		case 19:WheelOne.transform.localPosition = new Vector3(-4.15f, -2.68f,8.8f);
			WheelTwo.transform.localPosition = new Vector3(3.44f, -2.68f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3( -4.15f, -2.68f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3(3.44f, -2.68f, lowerLayer);
			break;
		case 20:WheelOne.transform.localPosition = new Vector3(-3.98f, -2.29f,8.8f);
			WheelTwo.transform.localPosition = new Vector3( 4.36f, -2.29f,8.8f);
			wheeloneTextureGameobject.transform.localPosition = new Vector3(-3.98f, -2.29f, lowerLayer);
			wheeltwoTextureGameobject.transform.localPosition = new Vector3( 4.36f, -2.29f, lowerLayer);
			break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The texture passed here sets the pixel bounds and scale that eraserBrush uses, while
		// Eraser decides which textures are actually painted. Sponge and Water both measure
		// against soapTexture. Dust measures against the left wheel texture even when the right
		// wheel is the one painted.
		if(currentSelectedTool == Tool.Spray)
		{
			eraserBrush(greenPatchTexture);
		}
		else if(currentSelectedTool == Tool.Sponge)
		{
			eraserBrush(soapTexture);
		}
		else if(currentSelectedTool == Tool.Water)
		{
			eraserBrush(soapTexture);
		}
		else if(currentSelectedTool == Tool.Towel)
		{
			eraserBrush(dustTexture);
		}
		else if(currentSelectedTool == Tool.Dust)
		{
			eraserBrush(wheelonedustTexture);
		}

		// Camera pan for an automatic pass, moving left at 2 world units per second. Starting from
		// x 15.5, it takes (15.5 + 15.73) / 2, about 15.6 seconds, to cross x -15.73. The wheels
		// turn 2 degrees on each frame while the camera moves.
		if (startlerpbackbg) 
		{
			Maincamera.transform.Translate(-(2f*Time.deltaTime),0f,0f);
			WheelOne.transform.Rotate(0,0,-2f);
			WheelTwo.transform.Rotate(0,0,-2f);
			// Runs only during the second pass, and only the first time the camera reaches x
			// -0.33, because DisplayWaterDrops is never set back to true.
			if(lerp_count == 2)
				if(Maincamera.transform.position.x <= -0.33f && DisplayWaterDrops)
				{
					ActivateWaterDrops = true;
					DisplayWaterDrops = false;
				}
			// End of a pass. When lerp_count goes from 1 to 2, final_bgcondlerp starts the second
			// pass; when it goes from 2 to 3, it starts the last scene. startlerpbackbg is cleared
			// first so this block does not run again on the next frame.
			if(Maincamera.transform.position.x < -15.73f)
			{
				lerp_count++;
				startlerpbackbg = false;
				if(lerp_count<= 3)
					final_bgcondlerp();
			}
				
		}

	}
	
	/// <summary>
	/// Maps the current tool position to pixel coordinates of eraserTexture and tracks mouse button
	/// 0. While the button is held, it calls Eraser with this frame's point and the previous one.
	/// </summary>
	void eraserBrush (Texture2D eraserTexture)
	{
		// The texture rect is centred on the origin and shifted by the car's world position times
		// half the texture size; width / 2 is integer division. Example: a 512 by 512 texture with
		// the car at (0, 0) gives a rect starting at (-256, -256), 512 wide and 512 tall.
		Vector3 DusterBounds = new Vector3(-eraserTexture.width / 2 + Car.transform.position.x * eraserTexture.width / 2 , -eraserTexture.height / 2 + Car.transform.position.y * eraserTexture.height / 2, 0.0f);
		Rect rect = new Rect (DusterBounds.x, DusterBounds.y, eraserTexture.width, eraserTexture.height);
		float ScaleFactor;
		// Starts from the duster position. The wheel branch keeps it, and the other branch
		// replaces it with the active tool's position.
		Vector2 hit = duster.transform.position;
		if(eraserTexture.name == "wheelonedustTexture")
		{
			// Wheel mapping: the scale uses 0.8 times the orthographic size, x keeps its sign, y
			// is negated, and a per-car offset lines the result up with the left or right wheel.
			// Example for car 1, width 256, orthographic size 5: ScaleFactor is 64, and a duster
			// at (-0.5, -1) becomes (-32 + 140, 64 + 80) = (108, 144), marking the left wheel.
			ScaleFactor = eraserTexture.width / (Camera.main.orthographicSize * 0.8f);
			if(  car_id == 2 ||  car_id == 3)
			{
				// When x is between 0.2 and 1.2, neither side applies in any car branch: hit stays
				// in raw world units and left_wheelselected keeps its last value.
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 120f;
					hit.y = -hit.y*ScaleFactor + 80f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 100f;
					hit.y = -hit.y*ScaleFactor + 60;
					left_wheelselected = false;
				}
			}
			else if( car_id == 4)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 145f;
					hit.y = -hit.y*ScaleFactor + 80f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 120f;
					hit.y = -hit.y*ScaleFactor + 80;
					left_wheelselected = false;
				}
			}
			else if( car_id == 5)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 120f;
					hit.y = -hit.y*ScaleFactor + 80f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 100f;
					hit.y = -hit.y*ScaleFactor + 80;
					left_wheelselected = false;
				}
			}
			else if( car_id == 6 ||  car_id == 8)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 100f;
					hit.y = -hit.y*ScaleFactor + 60f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 80f;
					hit.y = -hit.y*ScaleFactor + 60;
					left_wheelselected = false;
				}
			}
			else if(car_id == 7)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 120f;
					hit.y = -hit.y*ScaleFactor + 50f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 90f;
					hit.y = -hit.y*ScaleFactor + 30;
					left_wheelselected = false;
				}
			}
			else if( car_id == 9 ||  car_id == 10)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 175f;
					hit.y = -hit.y*ScaleFactor + 60f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 120f;
					hit.y = -hit.y*ScaleFactor + 60;
					left_wheelselected = false;
				}
			}
			else if( car_id == 11 ||  car_id == 12)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 120f;
					hit.y = -hit.y*ScaleFactor + 80f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 90f;
					hit.y = -hit.y*ScaleFactor + 80;
					left_wheelselected = false;
				}
			}
			else if(car_id == 13)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 100f;
					hit.y = -hit.y*ScaleFactor + 80f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 90f;
					hit.y = -hit.y*ScaleFactor + 80;
					left_wheelselected = false;
				}
			}
			else if(car_id == 14)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 130f;
					hit.y = -hit.y*ScaleFactor + 50f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 120f;
					hit.y = -hit.y*ScaleFactor + 70;
					left_wheelselected = false;
				}
			}
			else if(car_id == 15)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 170f;
					hit.y = -hit.y*ScaleFactor + 70f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 120f;
					hit.y = -hit.y*ScaleFactor + 70;
					left_wheelselected = false;
				}
			}
			else if( car_id == 16 ||  car_id == 17)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 140f;
					hit.y = -hit.y*ScaleFactor + 50f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 100f;
					hit.y = -hit.y*ScaleFactor + 50;
					left_wheelselected = false;
				}
			}
			else if(car_id == 18)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 120f;
					hit.y = -hit.y*ScaleFactor + 50f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 120f;
					hit.y = -hit.y*ScaleFactor + 50;
					left_wheelselected = false;
				}
			}
			else if( car_id == 19 ||  car_id == 20)
			{
				if(hit.x<0.2f)
				{
					hit.x = hit.x*ScaleFactor + 120f;
					hit.y = -hit.y*ScaleFactor + 40f;
					left_wheelselected = true;
				}
				else if(hit.x>1.2f)
				{
					hit.x = hit.x*ScaleFactor - 90f;
					hit.y = -hit.y*ScaleFactor + 40;
					left_wheelselected = false;
				}
			}
			else if(hit.x<0.2f)
			{
				hit.x = hit.x*ScaleFactor + 140f;
				hit.y = -hit.y*ScaleFactor + 80f;
				left_wheelselected = true;
			}
			else if(hit.x>1.2f)
			{
				hit.x = hit.x*ScaleFactor - 120f;
				hit.y = -hit.y*ScaleFactor + 80;
				left_wheelselected = false;
			}
		}
		else
		{
			if(currentSelectedTool == Tool.Spray)
			{
				hit = spray.transform.position;
			}
			else if(currentSelectedTool == Tool.Sponge)
			{
				hit = sponge.transform.position;
			}
			else if(currentSelectedTool == Tool.Towel)
			{
				hit = towel.transform.position;
			}
			else if(currentSelectedTool == Tool.Dust)
			{
				hit = duster.transform.position;
			}
			else if (currentSelectedTool == Tool.Water)
			{
				hit = shower.transform.position;
			}

			// Full-car mapping: x is negated to match the mirrored overlays, and y is negated and
			// raised by 200. Example: width 512 and orthographic size 5 give ScaleFactor 20.48, so
			// a tool at (2, 1) maps to (-40.96, 179.52), which is inside the rect (-256, -256,
			// 512, 512).
			ScaleFactor = eraserTexture.width / (Camera.main.orthographicSize * 5f);
			hit.x = -hit.x*ScaleFactor;
			hit.y = -hit.y*ScaleFactor+200;

		}

		// On the frame the button goes down, a point inside the rect sets dragStart and dragEnd; a
		// point outside only zeroes dragStart. The held-button block below also runs on this same
		// frame.
		if(Input.GetMouseButtonDown(0))
		{
			if(rect.Contains(hit))
			{
				dragStart = hit - new Vector2(rect.x, rect.y);
				// dragStart is flipped so y counts down from the top edge but, unlike dragEnd, it
				// is not clamped. In this method it is only logged; ActivateDrawingForAllChild
				// passes it on.
				dragStart.y = rect.height - dragStart.y;
				dragStart.x = Mathf.Round(dragStart.x);
				dragStart.y = Mathf.Round(dragStart.y);

				// Offset into the rect, clamped to its size, flipped and rounded. Continuing the
				// example above: (-40.96, 179.52) minus (-256, -256) is (215.04, 435.52); y
				// becomes 512 - 435.52 = 76.48, and rounding gives (215, 76).
				dragEnd = hit - new Vector2(rect.x, rect.y);
				dragEnd.x = Mathf.Clamp(dragEnd.x, 0, rect.width);
				dragEnd.y = rect.height - Mathf.Clamp(dragEnd.y, 0, rect.height);
				dragEnd.x = Mathf.Round(dragEnd.x);
				dragEnd.y = Mathf.Round(dragEnd.y);
				Debug.Log ("Drag Start : " + dragStart);
			}
			else 
			{
				dragStart = Vector2.zero;
			}
		}

		// Releasing the button clears all three points, so the next press starts with preDrag at
		// zero and Eraser draws a dot instead of a line from the old position.
		if(Input.GetMouseButtonUp(0))
		{
			Debug.Log ("Drag End : " + dragStart);
			dragStart = Vector2.zero;
			dragEnd = Vector2.zero;
			preDrag = Vector2.zero;
		}
		
		// While the button is held inside the rect, paints from the previous frame's point to this
		// one. Leaving the rect zeroes dragEnd, so coming back in starts a new stroke instead of
		// drawing across the gap.
		if( Input.GetMouseButton(0) )
		{
			if(rect.Contains(hit))
			{
				dragEnd = hit - new Vector2(rect.x, rect.y);
				dragEnd.x = Mathf.Clamp(dragEnd.x, 0, rect.width);
				dragEnd.y = rect.height - Mathf.Clamp(dragEnd.y, 0, rect.height);
				dragEnd.x = Mathf.Round(dragEnd.x);
				dragEnd.y = Mathf.Round(dragEnd.y);
				Eraser(dragEnd,preDrag);
			}
			else
			{
				dragEnd = Vector2.zero;
			}
		}
		// Runs on every call, whether or not the button is pressed, so preDrag always holds the
		// previous frame's point, or zero after a release or outside the rect.
		preDrag = dragEnd;

	}

	public void Get_ref_strip(GameObject strip)
	{
	}

	/// <summary>
	/// Re-reads the soap and green-patch textures from the objects named in
	/// initiateDefaultAlphaTexture and uploads them. GameObject.Find returns null when an object is
	/// missing or inactive, and this line then throws.
	/// </summary>
	public void Deactivate_layers()
	{
		soapTexture = GameObject.Find("Soap").GetComponent<SpriteRenderer>().sprite.texture;
		soapTexture.Apply();
		greenPatchTexture = GameObject.Find ("Green Patch").GetComponent<SpriteRenderer>().sprite.texture;
		greenPatchTexture.Apply();
	}

	/// <summary>
	/// Paints a Color.clear line from p1 to p2 with Drawing.PaintLine on the textures chosen by
	/// currentSelectedTool, then uploads the five overlay textures. The manual tools paint only
	/// while Move.is_instrument_slected is true; Auto1 and Auto2 paint regardless.
	/// </summary>
	public void Eraser(Vector2 p1, Vector2 p2)
	{
        Drawing.NumSamples = AntiAlias;
        // A zero p2 marks the first point of a stroke, so the line collapses to a dot at p1. A
        // real point at exactly (0, 0) is treated the same way.
        if (p2 == Vector2.zero)
            p2 = p1;

		if(Move.is_instrument_slected == true)
		{
			if(currentSelectedTool == Tool.Spray)
			{
				// Spray uses width 20 and changes only the green patch.
				Drawing.PaintLine( p1, p2, 20f, Color.clear,20, greenPatchTexture, false);
			}
			else if(currentSelectedTool == Tool.Sponge)
			{
				// Sponge and Water paint the same line on dust and soap. They differ only in the
				// last argument passed for soap, which is true for Sponge.
				Drawing.PaintLine( p1, p2, 15f, Color.clear, 15, dustTexture, false);
				Drawing.PaintLine( p1, p2, 15f, Color.clear, 15, soapTexture, true);
			}
			else if(currentSelectedTool == Tool.Water)
			{
				Drawing.PaintLine( p1, p2, 15f, Color.clear, 15, dustTexture, false);
				Drawing.PaintLine( p1, p2, 15f, Color.clear, 15, soapTexture, false);
				soapTexture.Apply();
			}
			else if(currentSelectedTool == Tool.Towel)
			{
				Drawing.PaintLine( p1, p2, 15f, Color.clear, 15, dustTexture, false);
				Drawing.PaintLine( p1, p2, 15f, Color.clear, 15, soapTexture, false);
				dustTexture.Apply();
			}
			else if(currentSelectedTool == Tool.Dust)
			{
				// Both wheels use width 35; the fifth argument is 15 for the left wheel and 35 for
				// the right.
				if(left_wheelselected)
				{
					Drawing.PaintLine( p1, p2, 35f, Color.clear, 15, wheelonedustTexture, false);		// left wheel
					wheelonedustTexture.Apply();
				}
				else
				{
					Drawing.PaintLine( p1, p2, 35f, Color.clear, 35, wheeltwodustTexture, false);		//right wheel
					wheeltwodustTexture.Apply();
				}
			}
		}


		// Auto1 paints the line on dust, green patch and soap; Auto2 paints it on soap only.
		if(currentSelectedTool == Tool.Auto1)
		{
			Drawing.PaintLine( p1, p2, 15f, Color.clear, 15, dustTexture, false);
			Drawing.PaintLine( p1, p2, 15f, Color.clear, 15, greenPatchTexture, false);
			Drawing.PaintLine( p1, p2, 15f, Color.clear, 15, soapTexture, true);
			dustTexture.Apply();
			soapTexture.Apply();
			greenPatchTexture.Apply();
		}
		else if(currentSelectedTool == Tool.Auto2)
		{
			Drawing.PaintLine( p1, p2, 15f, Color.clear, 15, soapTexture, false);
			dustTexture.Apply();
		}
		// Uploads all five overlay textures on every call, whatever the tool, so a branch that
		// skips its own Apply still shows its changes.
		wheelonedustTexture.Apply();
		wheeltwodustTexture.Apply();
		soapTexture.Apply();
		dustTexture.Apply();
		greenPatchTexture.Apply();
	}
	
	/// <summary>
	/// Paints a line of width 5 on soap, then waits until the end of the frame before uploading it.
	/// </summary>
	private IEnumerator Paint(Vector2 p1, Vector2 p2, bool draw)
	{
		Drawing.PaintLine( p1, p2, 5f, Color.clear, 5, soapTexture, draw);
		yield return new WaitForEndOfFrame();
		soapTexture.Apply();
	}

	/// <summary>
	/// Maps a button id to a tool: 1 Spray, 2 Sponge, 3 Water, 4 Towel, 5 Dust, 6 and 7 Auto2, 9
	/// and 10 Auto1. Id 8 leaves the current tool unchanged, and 11 or any other value selects
	/// None.
	/// </summary>
	public void SelectTool(int id)
	{
		switch (id)
		{
		case 1:
            currentSelectedTool = Tool.Spray;
            break;
		case 2:
			// Choosing the sponge also moves soap to upperLayer and the green patch to
			// middleLayer, which changes their depth against the dust at lowerLayer. No other id
			// in this switch moves them back.
			Vector3 position = soapTextureGameobject.transform.localPosition;
			soapTextureGameobject.transform.localPosition = new Vector3(position.x,position.y,upperLayer);
			position = greenPatchTextureGameobject.transform.localPosition;
			greenPatchTextureGameobject.transform.localPosition = new Vector3(position.x,position.y,middleLayer);
			currentSelectedTool = Tool.Sponge;
            break;
		case 3:
			currentSelectedTool = Tool.Water;
            break;
		case 4: 
			currentSelectedTool = Tool.Towel;
            break;
		case 5: 
			currentSelectedTool = Tool.Dust;
			break;
		//Dummy tool used for auto complete
		case 6: 
			currentSelectedTool = Tool.Auto2;
			break;
		//Dummy tool used for auto complete
		case 7: 
			currentSelectedTool = Tool.Auto2;
			break;
		case 8:
			break;
		case 9:
			currentSelectedTool = Tool.Auto1;
			break;
		case 10:
			currentSelectedTool = Tool.Auto1;
			break;
		case 11:
			currentSelectedTool = Tool.None;
			break;
		default:
			currentSelectedTool = Tool.None;
			break; 
        }
	}
	
	/// <summary>
	/// Overwrites every pixel of tex with Color.clear and returns the same texture; GetPixels is
	/// used only for the pixel count. The caller must call Apply before the change appears.
	/// </summary>
	private Texture2D CreateAlphaTexture(Texture2D tex)
	{
		Color[] c = tex.GetPixels ();
		Color[] ci = new Color[c.Length];
		for (int i = 0; i < c.Length; i++)
			ci [i] = Color.clear;
		tex.SetPixels (ci);	
		return tex;
	}
	
	/// <summary>
	/// Ends manual play and starts the first automatic pass. It hides the manual tool, the buttons,
	/// the water drops and the wheel dust overlays, selects Auto1, fades out, and moves the camera
	/// to x 15.5, where the pan starts. After 1.4 seconds callfadein enables the first auto tool
	/// set, because tool_activate is true.
	/// </summary>
	public void GameplayNextButton()
	{
		tool_activate = true;
		tool.SetActive (false);
		Gameplay_buttons.SetActive (false);

		DeactivateWaterDrops ();
		WheelOne.GetComponent<SpriteRenderer>().sortingOrder = -1;
		WheelTwo.GetComponent<SpriteRenderer>().sortingOrder = -1;
		wheeloneTextureGameobject.SetActive(false);
		wheeltwoTextureGameobject.SetActive(false);
		currentSelectedTool = Tool.Auto1;

		// The fader is found by name again on each call rather than stored once.
		fadeinout = GameObject.Find ("FadeInOut").GetComponent<SceneFadeInOut> ();
		fadeinout.EndScene ();

		Maincamera.transform.position = new Vector3 (15.5f, 1.56f, 120);
		bg.GetComponent<SpriteRenderer> ().sprite = auto_bg1;
		// StartCoroutine with a string looks up the method by name, so renaming callfadein breaks
		// this call without a compile error.
		StartCoroutine ("callfadein", 1.4f);
	}

	/// <summary>
	/// Called from Update when a pan ends. With lerp_count 2 it sets up the second pass with Auto2
	/// and tool_activate false. With lerp_count 3 it fades out and starts the last scene after 1.4
	/// seconds.
	/// </summary>
	void final_bgcondlerp()
	{
		fadeinout = GameObject.Find ("FadeInOut").GetComponent<SceneFadeInOut> ();

		if (lerp_count < 3)
		{
            fadeinout.EndScene();
            Maincamera.transform.position = new Vector3(15.5f, 1.56f, 120);
            bg.GetComponent<SpriteRenderer>().sprite = auto_bg1;
            tool_activate = false;
            currentSelectedTool = Tool.Auto2;
            StartCoroutine("callfadein", 1.4f);
        }
        else
        {
            fadeinout.EndScene();
            currentSelectedTool = Tool.None;
			// startlerpbackbg is already false when Update calls this method; setting it again
			// keeps the pan stopped.
			startlerpbackbg = false;
			StartCoroutine ("StartLastScene", 1.4f);
		}
	}

	/// <summary>
	/// After the delay, hides all auto tools and the three full-car overlays so the car shows
	/// without them. It then fades in, centres the camera at x 0, draws the wheels above the car,
	/// and swaps the gameplay background for Final_bg. bg is hidden before its position and scale
	/// are changed.
	/// </summary>
	private IEnumerator StartLastScene(float time)
	{
		yield return new WaitForSeconds (time);
		Autotool1.SetActive (false);
		Autosoap1.SetActive (false);
		Autosoap2.SetActive (false);
		Autotool2.SetActive (false);
		Autoshower1.SetActive (false);
		Autoshower2.SetActive (false);
		
		dustTextureGameobject.GetComponent<SpriteRenderer> ().enabled = false;
		soapTextureGameobject.GetComponent<SpriteRenderer> ().enabled = false;
		greenPatchTextureGameobject.GetComponent<SpriteRenderer> ().enabled = false;

		fadeinout.StartScene (); 
		final_scene_started = true;
		Maincamera.transform.position = new Vector3 (0, 1.56f, 120);
		Car.GetComponent<SpriteRenderer>().sortingOrder = 1;
		WheelOne.GetComponent<SpriteRenderer>().sortingOrder = 3;
		WheelTwo.GetComponent<SpriteRenderer>().sortingOrder = 3;

		bg.SetActive (false);
		Final_bg.SetActive (true);
		bg.transform.localPosition = new Vector3(6.77f,2.12f,34.5f);
		bg.transform.localScale = new Vector3(2,2,2);

	}

	/// <summary>
	/// After the delay, enables the auto tool set chosen by tool_activate: Autotool1 with the soap
	/// pair, or Autotool2 with the shower pair. It gives that set's drawers the overlay textures,
	/// fades in, and half a second later lerpbackbg lets Update start the pan.
	/// </summary>
	private IEnumerator callfadein(float time)
	{
		yield return new WaitForSeconds (time);
		if (tool_activate == true)
		{
			Autotool1.SetActive (true);
			Autosoap1.SetActive (true);
			Autosoap2.SetActive (true);
			Autotool2.SetActive (false);
			Autoshower1.SetActive (false);
			Autoshower2.SetActive (false);
            ActivateDrawingForAllChild(Autotool1.transform);
		}
		else
		{
			Autotool2.SetActive (true);
			Autoshower1.SetActive (true);
			Autoshower2.SetActive (true);
			Autotool1.SetActive (false);
			Autosoap1.SetActive (false);
			Autosoap2.SetActive (false);
            ActivateDrawingForAllChild(Autotool2.transform);

        }
		fadeinout.StartScene ();
		StartCoroutine ("lerpbackbg", 0.5f);
    }

    /// <summary>
    /// Hands the three full-car textures, the car and the current drag points to the two drawers of
    /// the given set. Matching is by the transform's name, so a set named anything other than
    /// AutoTools1 or AutoTools2 receives nothing.
    /// </summary>
    private void ActivateDrawingForAllChild(Transform tool)
    {
        // Passed to the drawers in the order dust, green patch, soap.
        Texture2D[] AllTextures = { dustTexture, greenPatchTexture, soapTexture };
        Debug.Log("Tool Name : " + tool.name);
        if (tool.name == "AutoTools1")
        {
            Autosoap1.GetComponent<DrawIndividual>().SetEraserValues(dragStart, dragEnd, preDrag, AllTextures, Car, tool.name);
            Autosoap2.GetComponent<DrawIndividual>().SetEraserValues(dragStart, dragEnd, preDrag, AllTextures, Car, tool.name);
        }
        else if (tool.name == "AutoTools2")
        {
            Autoshower1.GetComponent<DrawIndividual>().SetEraserValues(dragStart, dragEnd, preDrag, AllTextures, Car, tool.name);
            Autoshower2.GetComponent<DrawIndividual>().SetEraserValues(dragStart, dragEnd, preDrag, AllTextures, Car, tool.name);
        }

    }
	/// <summary>
	/// Delays the start of the pan by time seconds; Update acts on the flag once it is set.
	/// </summary>
	private IEnumerator lerpbackbg(float time)
	{
		yield return new WaitForSeconds (time);
		startlerpbackbg = true;
	}
	
	/// <summary>
	/// Hides the renderer of every active transform under water_droplet except one named
	/// WaterDrops. GetComponentsInChildren also returns water_droplet itself and skips inactive
	/// children. Every other transform must have a SpriteRenderer; otherwise GetComponent returns
	/// null and this line throws.
	/// </summary>
	public void DeactivateWaterDrops()
	{
		Transform[] allwaterDrops = water_droplet.GetComponentsInChildren<Transform> ();
		foreach (Transform drop in allwaterDrops) 
		{
			if(drop.gameObject.name != "WaterDrops")
			{
				Debug.Log (drop.gameObject.name);
				drop.gameObject.GetComponent<SpriteRenderer>().enabled = false;
			}
		}
	}
}
