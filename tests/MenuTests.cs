/*
 * Drives the menu flow (car-set and car buttons, sound, store link, Next and Back) and three
 * components built on bare GameObjects after Host.Reset: an ad menu, a masking sprite and texture
 * erasers. Menu tests start with Play.Menu and click handlers by name. Car numbers are 5 × set +
 * button, with MainCar_id one less, so set 1, button 3 is car 8 with id 7. Transforms that a
 * handler removes are looked up before the click, since Find no longer returns them afterwards.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Sprite currently on a UI Image, whose name the tests compare.
	/// </summary>
	static Sprite Shown(string name)
	{
		return Play.Find<Image>(name).sprite;
	}

	[Fact]
	public void Job1_PlayButtonPulsesAndPlaySlidesTheFourSlidesIn()
	{
		Play.Menu();
		Transform play = GameObject.Find("PlayButton").transform;
		Vector3 scale = play.localScale;
		Host.Frames(10);
		// Ten frames are enough for the pulse to change the play button's scale; the slides do not
		// exist before Play.
		Assert.True(play.localScale != scale);
		Assert.Null(GameObject.Find("Slide1"));

		Program.Click("SplashButtonManager", "Play_button_click");
		Host.Frames(90);
		Assert.NotNull(GameObject.Find("MenuScreen"));
		for (int i = 1; i <= 4; i++)
		{
			Vector3 p = GameObject.Find("Slide" + i).transform.localPosition;
			Assert.InRange(p.y, 41.5f, 41.8f);
			// Slides 1 to 4 end at x -300, -100, 100 and 300, compared to three decimal places.
			Assert.Equal(-500 + 200 * i, p.x, 3);
		}
	}

	[Theory]
	[InlineData(false, true)]
	[InlineData(true, false)]
	public void Job1_EscapeQuitsOnlyBeforePlay(bool played, bool quits)
	{
		Play.Menu();
		if (played)
			Program.Click("SplashButtonManager", "Play_button_click");
		// Escape quits only when Play has not been clicked.
		Host.Key(KeyCode.Escape);
		Host.Frames(1);
		Assert.Equal(quits, Host.quit);
	}

	[Fact]
	public void Job2_SoundButtonFlipsFlagSpriteAndBothAudioSources()
	{
		Play.Menu();
		SplashButtonManager splash = Play.Find<SplashButtonManager>("SplashButtonManager");
		AudioSource music = Play.Find<AudioSource>("MusicManager"), child = Play.Find<AudioSource>("Audio Source");
		foreach (bool on in new[] { false, true })
		{
			// The first click turns sound off and the second turns it on; flag and sprite change
			// at once, the two sources only after a frame.
			Program.Click("SplashButtonManager", "sound_button_clicked");
			Assert.Equal(on, MusicManager.Instance.play_sound);
			Assert.Same(on ? splash.SoundOn : splash.SoundOff, Shown("SoundButton"));
			Host.Frames(1);
			Assert.Equal(on, music.enabled);
			Assert.Equal(on, child.enabled);
		}
	}

	[Fact]
	public void Job3_MoreGamesOpensThePublishersStorePage()
	{
		Play.Menu();
		string log = Play.Output(() => Program.Click("SplashButtonManager", "more_button_clicked"));
		Assert.StartsWith("OpenURL: market://search?q=pub:", log);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	[InlineData(3)]
	public void Job4_CarSetFillsButtonsShowsFirstCarSlidesInAndBackResets(int set)
	{
		Play.Menu();
		// Set s fills the buttons with car_(5s + 1) to car_(5s + 5): set 2 gives car_11 to car_15
		// and MainCar_id 10.
		Program.Click("SplashButtonManager", "carset_button_clicked", set.ToString());
		for (int i = 1; i <= 5; i++)
			Assert.Equal("car_" + (5 * set + i), Shown("CarButton" + i).name);
		Assert.Equal("maincar_" + (5 * set + 1), Shown("MainCarButton").name);
		Assert.Equal(5 * set, CarSelectionManager.Instance.MainCar_id);
		// Taken before Back removes the selection screen; 60 frames bring the panel to about x
		// 242.8.
		Transform panel = GameObject.Find("CarSet" + (set + 1)).transform, buttons = GameObject.Find("Car_select_button").transform;
		Host.Frames(60);
		Assert.InRange(panel.localPosition.x, 242.6f, 243f);

		// Back resets at once, with no frames: panel to 907, button row to 712, first glow off.
		Program.Click("SplashButtonManager", "Back_button_clicked");
		Assert.Null(GameObject.Find("CarSelectionScreen"));
		Assert.Null(GameObject.Find("MainCarButton"));
		Assert.Equal(907, panel.localPosition.x);
		Assert.Equal(712, buttons.localPosition.x);
		Assert.False(Play.Find<Image>("Glow1").enabled);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 2)]
	[InlineData(2, 3)]
	[InlineData(3, 4)]
	[InlineData(1, 5)]
	public void Job5_PickedCarLightsItsGlowShowsItAndReachesTheGame(int set, int button)
	{
		Play.Menu();
		Program.Click("SplashButtonManager", "carset_button_clicked", set.ToString());
		Program.Click("CarButtonManager", "Panel_button_clicked", button.ToString());
		// For example, set 1 with button 5 is car 10, expected as MainCar_id 9 and texture
		// 10(Clone).
		int car = 5 * set + button;
		for (int i = 1; i <= 5; i++)
			Assert.Equal(i == button, Play.Find<Image>("Glow" + i).enabled);
		Assert.Equal("maincar_" + car, Shown("MainCarButton").name);

		// PlayClick loads the game within two frames and keeps the chosen car.
		Program.Click("DefaultTexture", "PlayClick");
		Host.Frames(2);
		Assert.NotNull(GameObject.Find("GameplayController"));
		Assert.True(CarSelectionManager.Instance != null);
		Assert.Equal(car - 1, CarSelectionManager.Instance.MainCar_id);
		Assert.Equal(car + "(Clone)", Play.Find<SpriteRenderer>("Car").sprite.texture.name);
	}

	[Fact]
	public void Job6_NextFadesOutSpinsTheWheelAndLoadsTheGameTwoSecondsLater()
	{
		Play.Menu();
		Program.Click("SplashButtonManager", "carset_button_clicked", "1");
		Program.Click("CarButtonManager", "Panel_button_clicked", "3");
		// Next starts a fade; after 110 frames the fade is full and the wheel spins, but the game
		// only loads in the next 20 frames.
		Program.Click("SplashButtonManager", "Next_button_clicked");
		Assert.True(Play.Find<FadeOutScene>("Main Camera").fadeOut);
		Transform wheel = GameObject.Find("Wheel").transform;
		Host.Frames(110);
		Assert.Equal(1, GUI.color.a);
		Assert.True(wheel.localRotation != Quaternion.identity);
		Assert.True(wheel.GetComponent<Animation>().isPlaying);
		Assert.Null(GameObject.Find("GameplayController"));
		Host.Frames(20);
		Assert.NotNull(GameObject.Find("GameplayController"));
		Assert.Equal(7, CarSelectionManager.Instance.MainCar_id);
	}

	[Theory]
	[InlineData("car12_4", 4)]
	[InlineData("car_17", 17)]
	[InlineData("blank", 2)]
	public void CarNumberIsTheLastNumberInTheSpriteNameElseThePreviousCar(string name, int car)
	{
		Play.Menu();
		Program.Click("SplashButtonManager", "carset_button_clicked", "0");
		// Button 2 of set 0 chooses car 2 first, the car kept when the new name holds no number.
		Program.Click("CarButtonManager", "Panel_button_clicked", "2");
		// Only the sprite's name matters: car12_4 gives 4, car_17 gives 17, blank keeps 2.
		Sprite sprite = Sprite.Create(new Texture2D(8, 8), new Rect(0, 0, 8, 8), Vector2.zero);
		sprite.name = name;
		Play.Find<Image>("CarButton1").sprite = sprite;
		Program.Click("CarButtonManager", "Panel_button_clicked", "1");
		Assert.Equal(car - 1, CarSelectionManager.Instance.MainCar_id);
		Assert.Equal("maincar_" + car, Shown("MainCarButton").name);
	}

	[Theory]
	[InlineData(0, 480)]
	[InlineData(1, 320)]
	[InlineData(2, 160)]
	public void Job25_AdMenuStartsAdinCubeAndEachButtonLoadsItsScene(int button, float mouseY)
	{
		Host.Reset();
		// Admob of other tests inits AdinCube too: start from a player that has not
		typeof(AdinCube.Interstitial).GetField("initialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		string[] scenes = { "InterstitialScene", "BannerScene", "RewardedScene" };
		for (int i = 0; i < 3; i++)
		{
			string s = scenes[i];
			// Scenes 10 to 12 each create a marker object, showing which one the menu loaded.
			Host.RegisterScene(10 + i, s, () => new GameObject(s + "Marker"));
		}
		// Set before the component starts, so the check below shows that AdinCubeExample turns
		// full screen off.
		Screen.fullScreen = true;
		new GameObject("AdMenu").AddComponent<AdinCubeExample>();
		Host.Frames(1);
		Assert.False(Screen.fullScreen);
		Assert.True(AdinCube.Interstitial.IsReady());
		Assert.Contains("TEST_ANDROID_APP_KEY", Play.Output(AdinCube.Interstitial.Show));

		// A click at x 640 with y 480, 320 or 160 hits the first, second or third button.
		Host.Mouse(true, 640, mouseY);
		Host.Frames(1);
		Assert.NotNull(GameObject.Find(scenes[button] + "Marker"));
		Assert.Null(GameObject.Find("AdMenu"));
	}

	[Fact]
	public void Job26_MaskingErasesADiscAtStartAndChangePixelsErasesOrShows()
	{
		Host.Reset();
		GameObject go = new GameObject("Masked");
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		Masking masking = go.AddComponent<Masking>();
		// A red 400×400 sprite with a black mask.
		masking.spriteTexture = Scenes.Tex("sprite", 400, 400, Color.red);
		masking.maskedTexture = Scenes.Tex("mask", 400, 400, Color.black);
		Host.Frames(1);
		Func<int, int, Color> pixel = (x, y) => renderer.sprite.texture.GetPixel(x, y);
		// After start, (10, 10) and (180, 10) are clear while (300, 300) is still red.
		Assert.True(pixel(10, 10) == Color.clear);
		Assert.True(pixel(180, 10) == Color.clear);
		Assert.True(pixel(300, 300) == Color.red);

		// White erases (300, 300) but leaves (300, 330) red; black then brings the red back, while
		// (10, 10) stays clear.
		masking.ChangePixels(300, 300, 50, Color.white);
		Assert.True(pixel(300, 300) == Color.clear);
		Assert.True(pixel(300, 330) == Color.red);
		masking.ChangePixels(300, 300, 50, Color.black);
		Assert.True(pixel(300, 300) == Color.red);
		Assert.True(pixel(10, 10) == Color.clear);
	}

	[Theory]
	[InlineData(typeof(TextureDraw), 230)]
	[InlineData(typeof(TextureDrawTool1), 130)]
	[InlineData(typeof(TextureDrawTool2), 130)]
	public void Job27_ArmedEraserClearsItsTextureUnderTheTool(Type type, float offset)
	{
		Host.Reset();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		GameObject car = new GameObject("Car"), tools = new GameObject("Tools"), tool = new GameObject("Tool");
		// With Tools at (2, 1), the tool's world height is offset / 72; TextureDraw needs 230 px
		// and the two tool variants 130 px.
		tools.transform.position = new Vector3(2, 1, 0);
		tool.transform.parent = tools.transform;
		// 72 screen px a unit: the tool's point lands at the centre (128, 64) of the 256x128 texture
		tool.transform.position = new Vector3(0, offset / 72, 0);
		GameObject layer = new GameObject("Layer");
		Texture2D tex = Scenes.Tex("layer", 256, 128, Color.green);
		// Pivot (0.5, 0.5) centres the 2.56 × 1.28 unit sprite on the layer's origin, at
		// Sprite.Create's 100 pixels a unit.
		layer.AddComponent<SpriteRenderer>().sprite = Sprite.Create(tex, new Rect(0, 0, 256, 128), new Vector2(0.5f, 0.5f));
		// AddComponent is generic, so the type known only at run time goes through reflection.
		MonoBehaviour eraser = (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(layer, null);
		Host.Frames(2);
		// Two frames without arming leave the texture untouched.
		Assert.True(tex.GetPixel(128, 64) == Color.green);

		// Arms the eraser with the flag false and the car and tool objects; one frame later the
		// texel under the tool is clear and the far corner (250, 120) is still green.
		type.GetMethod("SetEraserValues").Invoke(eraser, new object[] { Vector2.zero, Vector2.zero, Vector2.zero, false, car, tool });
		Host.Frames(1);
		Assert.True(tex.GetPixel(128, 64) == Color.clear);
		Assert.True(tex.GetPixel(250, 120) == Color.green);
	}
}
