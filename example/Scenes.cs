/*
 * Builds the two scenes out of plain objects, as an inspector would fill them. Register passes the
 * Menu and Game builders to Host under indices 0 and 1. Each builder creates GameObjects with Obj,
 * adds engine components and scripts, and writes those objects into the scripts' public fields.
 * Tex, Art and Arts make one-colour textures and sprites. With attaches a sprite-holding
 * component, and Box gives an object a square collider and a tag. Screens that appear later are
 * built and then switched off with SetActive(false), and several scripts are handed the very same
 * objects, so they share them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The two scenes as the editor laid them out: the objects, names, tags, colliders, children and inspector
/// fields that the scripts look up, with blank one-colour art.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Menu gets index 0, which Program.Start loads first; Game gets index 1.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene(0, "Menu", Menu);
		Host.RegisterScene(1, "Game", Game);
	}

	/// <summary>
	/// The position is set after parenting and as localPosition, so x, y and z are offsets from the
	/// parent when there is one and world coordinates otherwise.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Every pixel gets the one colour; for example, Tex("carTexture", 1024, 512, Color.red) fills
	/// 524288 red pixels.
	/// </summary>
	public static Texture2D Tex(string name, int width, int height, Color color)
	{
		Texture2D tex = new Texture2D(width, height);
		Color[] pixels = new Color[width * height];
		for (int i = 0; i < pixels.Length; i++)
			pixels[i] = color;
		tex.SetPixels(pixels);
		tex.name = name;
		return tex;
	}

	static Sprite Art(string name, Color color)
	{
		// The sprite covers the whole 8x8 texture, with its pivot at the centre.
		Sprite sprite = Sprite.Create(Tex(name, 8, 8, color), new Rect(0, 0, 8, 8), new Vector2(0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	/// <summary>
	/// Names run from prefix1 to prefixcount, and the red channel rises as i / count, so each
	/// sprite differs; with count 20, car_1 has red 0 and car_20 has red 0.95.
	/// </summary>
	static Sprite[] Arts(string prefix, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = Art(prefix + (i + 1), new Color(i / (float)count, 0.5f, 0.5f));
		return sprites;
	}

	/// <summary>
	/// Only Image and SpriteRenderer get a sprite: the one given or, if it is null, a white one
	/// named after the object. The component is returned so that callers can set it further, as in
	/// With&lt;Image&gt;(g).enabled = false.
	/// </summary>
	static T With<T>(GameObject go, Sprite sprite = null) where T : Component, new()
	{
		T c = go.AddComponent<T>();
		if (c is Image)
			(c as Image).sprite = sprite ?? Art(go.name, Color.white);
		if (c is SpriteRenderer)
			(c as SpriteRenderer).sprite = sprite ?? Art(go.name, Color.white);
		return c;
	}

	/// <summary>
	/// The box is size x size across and 1 deep in the object's own units. The tag is set on the
	/// whole object and replaces any earlier tag, so each collider object carries exactly the tag
	/// passed here.
	/// </summary>
	static BoxCollider Box(GameObject go, float size, string tag, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, 1);
		box.isTrigger = trigger;
		go.tag = tag;
		return box;
	}

	/// <summary>
	/// Child i sits at local x = i * 100, so CarButton1 is at 0 and CarButton5 at 400. Some callers
	/// then move all the children to a single spot.
	/// </summary>
	static GameObject[] Children(GameObject parent, string prefix, int count)
	{
		GameObject[] children = new GameObject[count];
		for (int i = 0; i < count; i++)
			children[i] = Obj(prefix + (i + 1), parent, i * 100);
		return children;
	}

	/// <summary>Scene 0: menu, sound, car sets and the car choice.</summary>
	public static void Menu()
	{
		// The camera is tagged MainCamera, the tag that Camera.main searches for.
		GameObject camera = Obj("Main Camera", null, 0, 1.56f, 120);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<FadeOutScene>();
		LoadingAnimation loading = camera.AddComponent<LoadingAnimation>();
		loading.Wheel = Obj("Wheel", camera);
		loading.Wheel.AddComponent<Animation>();
		loading.LoadingText = Obj("LoadingText", camera);
		loading.LoadingText.AddComponent<Animation>();

		GameObject music = Obj("MusicManager");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicManager>();
		Obj("Audio Source", music).AddComponent<AudioSource>();

		Obj("CarSelectionManager").AddComponent<CarSelectionManager>();

		// The car-sized originals are 1024x512 and the two wheel ones 128x128. The dust, patch and
		// soap layers are partly transparent, and the tattoo layer is fully clear.
		DefaultTexture textures = Obj("DefaultTexture").AddComponent<DefaultTexture>();
		textures.originalDustTexture = Tex("dustTexture", 1024, 512, new Color(0.55f, 0.45f, 0.3f, 0.8f));
		textures.originalWheeloneDustTexture = Tex("wheelonedustTexture", 128, 128, new Color(0.5f, 0.4f, 0.3f, 0.8f));
		textures.originalWheeltwoDustTexture = Tex("wheeltwodustTexture", 128, 128, new Color(0.5f, 0.4f, 0.3f, 0.8f));
		textures.originalGreenPatchTexture = Tex("greenPatchTexture", 1024, 512, new Color(0.2f, 0.6f, 0.2f, 0.9f));
		textures.originalSoapTexture = Tex("soapTexture", 1024, 512, new Color(0.6f, 0.8f, 1f, 0.9f));
		textures.originalCarTexture = Tex("carTexture", 1024, 512, Color.red);
		textures.originalTattoTexture = Tex("TattoTexture", 1024, 512, Color.clear);

		GameObject canvas = Obj("Canvas");
		SplashButtonManager splash = Obj("SplashButtonManager").AddComponent<SplashButtonManager>();
		splash.SplashScreen = Obj("SplashScreen", canvas);
		// Only SplashScreen starts active; MenuScreen and CarSelectionScreen are switched off
		// until a script shows them.
		splash.MenuScreen = Obj("MenuScreen", canvas);
		splash.MenuScreen.SetActive(false);
		splash.CarSelectionScreen = Obj("CarSelectionScreen", canvas);
		splash.CarSelectionScreen.SetActive(false);
		splash.play = Obj("PlayButton", splash.SplashScreen);
		splash.SoundOn = Art("sound_on", Color.green);
		splash.SoundOff = Art("sound_off", Color.red);
		splash.SoundButton = Obj("SoundButton", splash.SplashScreen);
		// The sound button starts with the SoundOn sprite.
		With<Image>(splash.SoundButton, splash.SoundOn);
		// The four slides sit in a row at y -400, 200 apart, from x -300 to 300.
		splash.slide_one = Obj("Slide1", canvas, -300, -400);
		splash.slide_two = Obj("Slide2", canvas, -100, -400);
		splash.slide_three = Obj("Slide3", canvas, 100, -400);
		splash.slide_four = Obj("Slide4", canvas, 300, -400);

		splash.carsetpanel = Children(splash.CarSelectionScreen, "CarSet", 4);
		// This overrides the 100-unit spacing from Children, so all four car set panels overlap at
		// (907, -208).
		foreach (GameObject panel in splash.carsetpanel)
			panel.transform.localPosition = new Vector3(907, -208, 0);
		splash.CarselectionButtons = Obj("Car_select_button", canvas, 712, -142);
		GameObject[] carButtons = Children(splash.CarselectionButtons, "CarButton", 5);
		foreach (GameObject button in carButtons)
			With<Image>(button);
		// Two lists of 20 sprites each, car_1 to car_20 and maincar_1 to maincar_20.
		splash.CarListOfButtons = Arts("car_", 20);
		splash.MainCarbuttonList = Arts("maincar_", 20);
		splash.MainCarbutton = Obj("MainCarButton", canvas);
		// The main car button starts with maincar_1 and is hidden.
		With<Image>(splash.MainCarbutton, splash.MainCarbuttonList[0]);
		splash.MainCarbutton.SetActive(false);
		GameObject glow = Obj("Glowimage", canvas);
		splash.GlowImage = glow.transform;
		GameObject[] glows = Children(glow, "Glow", 5);
		// The five glow images exist but start disabled.
		foreach (GameObject g in glows)
			With<Image>(g).enabled = false;
		splash.glow_panel = Obj("GlowPanel", canvas, 895.9f, -147.6f, -14);

		CarButtonManager cars = Obj("CarButtonManager").AddComponent<CarButtonManager>();
		// CarButtonManager receives the same button, glow, sprite and main-button objects that
		// SplashButtonManager holds, so a change made by either script is seen by the other.
		cars.panel_car_buttons = carButtons;
		cars.GlowImageList = glows;
		cars.MainCarButtons = splash.MainCarbuttonList;
		cars.Maincar = splash.MainCarbutton;
	}

	/// <summary>Scene 1 "Game": the car, the tools, the auto wash and the final screen.</summary>
	public static void Game()
	{
		GameObject camera = Obj("Main Camera", null, 0, 1.56f, 120);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		// Move is given the spray and shower tools further down.
		Move move = camera.AddComponent<Move>();

		GameObject gameplay = Obj("GameplayController", null, 0, 0, 130);
		DrawingController drawing = gameplay.AddComponent<DrawingController>();
		FinalScreenBUttonHandler final = gameplay.AddComponent<FinalScreenBUttonHandler>();
		// One Shader instance is shared by the drawing controller and the final-screen handler as
		// the dust mask shader; the other three shader fields each get their own.
		drawing.dustmaskshader = final.dustmaskshader = new Shader();
		drawing.carshader = new Shader();
		drawing.wheeldustmaskshader = new Shader();
		drawing.wheelshader = new Shader();
		drawing.Maincamera = camera;

		drawing.water_droplet = Obj("WaterDrops", gameplay, 0, 0, -5);
		for (int i = 0; i < 6; i++)
		{
			// Drop i sits at x = -4 + 1.6i, giving -4, -2.4, -0.8, 0.8, 2.4 and 4.0, while y
			// alternates between 0.5 and 1.5.
			GameObject drop = Obj("Drop" + (i + 1), drawing.water_droplet, -4 + i * 1.6f, 0.5f + (i % 2));
			With<SpriteRenderer>(drop).enabled = false;
			// The drops' boxes are triggers, so an overlap with a tool's solid box counts as
			// trigger contact.
			Box(drop, 0.5f, "WaterDrops", true);
		}

		drawing.tool = Obj("Tools", gameplay, 0, 0, -5);
		// The order of these names fixes the indices that are handed out below: 0 spray, 1 sponge,
		// 2 shower, 3 towel, 4 duster.
		string[] toolNames = { "WatersparyObject", "SpongeObject", "ShowerObject", "TowelObject", "DusterObject" };
		GameObject[] tools = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			// All five tools start at the same local spot, (10.6, 1.4).
			tools[i] = Obj(toolNames[i], drawing.tool, 10.6f, 1.4f);
			With<SpriteRenderer>(tools[i]);
			Box(tools[i], 1.6f, "Draggable");
		}
		drawing.spray = move.Waterspray = tools[0];
		drawing.sponge = tools[1];
		drawing.shower = move.Shower = tools[2];
		drawing.towel = tools[3];
		drawing.duster = tools[4];
		drawing.spray.AddComponent<AudioSource>();
		drawing.shower.AddComponent<AudioSource>();
		// The sponge, the towel and, further down, Autoshower1 each get a Water_droplet that
		// points at the WaterDrops parent.
		drawing.sponge.AddComponent<Water_droplet>().water_droplet = drawing.water_droplet;
		drawing.towel.AddComponent<Water_droplet>().water_droplet = drawing.water_droplet;

		// Both auto tool groups are children of the camera, 10 units in front of it on z, so they
		// move with it. Each group holds two parts, at y 0.6 and y -0.6.
		drawing.Autotool1 = Obj("AutoTools1", camera, 0, 0, 10);
		drawing.Autosoap1 = Obj("Autosoap1", drawing.Autotool1, 0, 0.6f);
		drawing.Autosoap2 = Obj("Autosoap2", drawing.Autotool1, 0, -0.6f);
		drawing.Autotool2 = Obj("AutoTools2", camera, 0, 0, 10);
		drawing.Autoshower1 = Obj("AutoShower1", drawing.Autotool2, 0, 0.6f);
		drawing.Autoshower2 = Obj("AutoShower2", drawing.Autotool2, 0, -0.6f);
		foreach (GameObject auto in new[] { drawing.Autosoap1, drawing.Autosoap2, drawing.Autoshower1, drawing.Autoshower2 })
		{
			With<SpriteRenderer>(auto);
			auto.AddComponent<DrawIndividual>();
			auto.AddComponent<AutoToolHandler>();
			Box(auto, 1, "Draggable");
		}
		drawing.Autoshower1.AddComponent<Water_droplet>().water_droplet = drawing.water_droplet;

		drawing.bg = Obj("bg", gameplay, 0, 0, 30);
		With<SpriteRenderer>(drawing.bg);
		// This sprite is only stored on the drawing controller and is not placed on any object
		// here.
		drawing.auto_bg1 = Art("auto_bg1", Color.white);
		drawing.Final_bg = Obj("Final_bg", gameplay, 0, 0, 25);
		ScrollLoopBg scroll = drawing.Final_bg.AddComponent<ScrollLoopBg>();
		GameObject[] layers = Children(drawing.Final_bg, "FinalBg", 6);
		foreach (GameObject layer in layers)
			layer.transform.localPosition = new Vector3(0, 0.6f, -0.1f);
		scroll.final_bg1 = layers[0];
		scroll.final_bg2 = layers[1];
		scroll.final_bg3 = layers[2];
		scroll.final_bg4 = layers[3];
		scroll.final_bg5 = layers[4];
		scroll.final_bg6 = layers[5];

		GameObject canvas = Obj("Canvas");
		drawing.Gameplay_buttons = Obj("GameplayButtons", canvas);
		ButtonController buttons = Obj("ButtonController").AddComponent<ButtonController>();
		// ButtonController receives the same five tool objects as DrawingController, in the same
		// index order.
		buttons.Water_spray = tools[0];
		buttons.Sponge = tools[1];
		buttons.Shower = tools[2];
		buttons.towel = tools[3];
		buttons.duster = tools[4];
		// The splash and shower particle systems are children of the spray and shower tools.
		buttons.water_splash = Obj("WaterSplash", tools[0]).AddComponent<ParticleSystem>();
		buttons.shower_effect = Obj("ShowerEffect", tools[2]).AddComponent<ParticleSystem>();
		buttons.glow_effect = new Image[5];
		GameObject[] glows = Children(drawing.Gameplay_buttons, "ToolGlow", 5);
		for (int i = 0; i < 5; i++)
		{
			buttons.glow_effect[i] = With<Image>(glows[i]);
			buttons.glow_effect[i].enabled = false;
		}

		final.gameplaycontroller = gameplay;
		// The tattoo brush object is shared by the final-screen handler and ButtonController.
		final.Tatto_brush = buttons.TattoBrush = Obj("TattoBrushObject", gameplay, 30.5f, 1.637f, -9.6f);
		With<SpriteRenderer>(final.Tatto_brush);
		Box(final.Tatto_brush, 1.6f, "Draggable");
		GameObject finalButtons = Obj("FinalButtons", canvas);
		foreach (string name in new[] { "StickerButton", "WheelButton", "TattoButton", "PaintButton", "FinalNextButton" })
			Obj(name, finalButtons).AddComponent<Button>();
		// The five final buttons and the three share buttons each start with their group hidden.
		finalButtons.SetActive(false);
		final.Final_buttons = finalButtons.transform;
		final.Final_share_buttons = Obj("ShareButtons", canvas);
		foreach (string name in new[] { "SaveButton", "FacebookButton", "HomeButton" })
			Obj(name, final.Final_share_buttons).AddComponent<Button>();
		final.Final_share_buttons.SetActive(false);
		// All four down panels start at the same canvas position.
		final.Downpanelsticker = Obj("DownPanelSticker", canvas, 395.6f, 1760.39f, 525);
		final.Downpanelwheel = Obj("DownPanelWheel", canvas, 395.6f, 1760.39f, 525);
		final.Downpaneltatto = Obj("DownPanelTatto", canvas, 395.6f, 1760.39f, 525);
		final.DownpanelPaint = Obj("DownPanelPaint", canvas, 395.6f, 1760.39f, 525);
		final.content = Obj("Content", final.DownpanelPaint, 0, 1110.31f);
		// The components below are added to the object that Host.Prefab returns, so the sticker
		// template carries a Sticker script, a white sprite and a Draggable box.
		final.Sticker = Host.Prefab(Obj("Sticker"));
		final.Sticker.AddComponent<Sticker>();
		With<SpriteRenderer>(final.Sticker);
		Box(final.Sticker, 1, "Draggable");
		final.stickerArray = Arts("sticker", 6);
		final.StickerContainer = canvas.transform;
		final.WheelArray = Arts("wheel", 6);
		final.texturedesignArray = new Texture2D[3];
		// The three design textures are 1024x512, the same size as the car-sized originals in the
		// menu scene.
		final.texturedesignArray[0] = Tex("design1", 1024, 512, Color.blue);
		final.texturedesignArray[1] = Tex("design2", 1024, 512, Color.black);
		final.texturedesignArray[2] = Tex("design3", 1024, 512, Color.white);
		final.CarShadow = Arts("shadow", 20);
		final.Carshineshadow = Obj("Carshineshadow", gameplay, -0.08f, 0.19f, 8.7f);
		With<SpriteRenderer>(final.Carshineshadow);

		Obj("FadeInOut").AddComponent<SceneFadeInOut>();
		GameObject admob = Obj("Admob");
		admob.AddComponent<Admob>();
		admob.AddComponent<UnityAdsExample>().gameId = "1000000";
		Obj("CaptureAndSave").AddComponent<CaptureAndSave>();
		// The screenshot script gets the share buttons and a save hint that starts hidden.
		TakeScreenshotAndSave screenshot = Obj("TakeScreenshotAndSave").AddComponent<TakeScreenshotAndSave>();
		screenshot.final_Share_buttons = final.Final_share_buttons;
		screenshot.TexttoSaveImage = Obj("SaveHint", canvas);
		screenshot.TexttoSaveImage.SetActive(false);
		Obj("ConnectFacebook").AddComponent<ConnectFacebook>();
	}
}
