/*
 * Drives the car-wash game end to end through a scripted host. Each test starts a scene with
 * Play.Game or FinalScreen and clicks UI handlers by object and method name through Program.Click.
 * It then feeds mouse presses and frames through Host and reads positions, flags and the pixels of
 * live layer textures. Expected positions work out to about 72 screen pixels per world unit around
 * the tool rest point, screen (956, 348) at world (4.39, 1.4). State carries from step to step
 * inside a test, so later tools act on what earlier ones left, and statics and environment
 * variables are reset where a test relies on them.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Object names of tools 1 to 5 in button order; Tools[n - 1] is the object that Tool(n) slides
	/// in, as the drag theory uses.
	/// </summary>
	static readonly string[] Tools = { "WatersparyObject", "SpongeObject", "ShowerObject", "TowelObject", "DusterObject" };
	/// <summary>
	/// Colour the sponge leaves on the Soap layer, compared with Same.
	/// </summary>
	static readonly Color Soap = new Color(0.6f, 0.8f, 1f, 0.9f);

	/// <summary>
	/// Returns the renderer's texture itself, so pixel reads made after painting see the change;
	/// only GetPixels on it hands back a copy.
	/// </summary>
	static Texture2D Tex(string name)
	{
		return Play.Find<SpriteRenderer>(name).sprite.texture;
	}

	// Tool n slides in to world (4.39, 1.4), the screen point (956, 348).
	static void Tool(int n)
	{
		// The tool number reaches the handler as a string; after the 90 frames the ToolButtons
		// test finds the chosen tool at x 4.39.
		Program.Click("ButtonController", "Tool_button_clicked", n.ToString());
		Host.Frames(90);
	}

	/// <summary>
	/// Inclusive range, default ±0.05: Near(0.83, 0.87) passes, Near(0.83, 0.89) fails.
	/// </summary>
	static void Near(float expected, float actual, float tolerance = 0.05f)
	{
		Assert.InRange(actual, expected - tolerance, expected + tolerance);
	}

	/// <summary>
	/// Sums the four channel differences and needs the total under 0.02, so a drift of 0.005 in
	/// every channel (total 0.02) already fails; the message prints both colours.
	/// </summary>
	static void Same(Color expected, Color actual)
	{
		Assert.True(Mathf.Abs(expected.r - actual.r) + Mathf.Abs(expected.g - actual.g) + Mathf.Abs(expected.b - actual.b) + Mathf.Abs(expected.a - actual.a) < 0.02f, expected + " != " + actual);
	}

	/// <summary>
	/// A null result from Find counts as not active.
	/// </summary>
	static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	// 2200 frames: a fade, two passes of about 940 frames, a fade into the final screen.
	static void FinalScreen()
	{
		// Same start as the Car test, car 8, then the next button starts the automatic wash.
		Play.Game(1, 3);
		Program.Click("GameplayController", "GameplayNextButton");
		Host.Frames(2200);
	}

	[Fact]
	public void Car_BuildsChosenCarWheelsAndLayers()
	{
		Play.Game(1, 3);
		Texture2D car = Tex("Car");
		// Game(1, 3) picks car 5 × 1 + 3 = 8, the same numbering the menu tests check.
		Assert.Equal("8(Clone) 1024x512", car.name + " " + car.width + "x" + car.height);
		Assert.Equal(new Vector3(-3.46f, -2.22f, 8.8f), GameObject.Find("Wheel1").transform.localPosition);
		Assert.Equal(new Vector3(3.01f, -2.22f, 8.8f), GameObject.Find("Wheel2").transform.localPosition);
		// Every dirt layer starts nearly opaque everywhere and the soap layer fully clear, so
		// later alpha checks show exactly what a tool changed.
		foreach (string layer in new[] { "Dust", "WheeloneDust", "WheeltwoDust", "Green Patch" })
			Assert.True(Tex(layer).GetPixels().All(c => c.a > 0.7f), layer);
		Assert.True(Tex("Soap").GetPixels().All(c => c.a == 0));
	}

	[Fact]
	public void ToolButtons_LightGlowAndSlideToolIn()
	{
		Play.Game();
		Tool(1);
		Tool(3);
		// After choosing tool 1 and then tool 3, only the last chosen tool's glow stays on.
		Assert.Equal(new[] { false, false, true, false, false }, Play.Find<ButtonController>("ButtonController").glow_effect.Select(g => g.enabled));
		// Tool 3 sits at x 4.39; the other four, including tool 1 chosen earlier, are at 10.6.
		for (int i = 0; i < 5; i++)
			Near(i == 2 ? 4.39f : 10.6f, GameObject.Find(Tools[i]).transform.localPosition.x);
	}

	[Fact]
	public void Move_PicksDragsAndDropsTool()
	{
		Play.Game();
		Tool(2);
		Transform sponge = GameObject.Find("SpongeObject").transform;
		// Press on the sponge's rest point; the picked tool and the held flag are read before
		// dragging.
		Host.Mouse(true, 956, 348);
		Host.Frames(2);
		DrawingController.Tool picked = DrawingController.main.currentSelectedTool;
		bool held = Move.is_instrument_slected;
		// (700, 500) is 256 px left of and 152 px above (956, 348); at 72 px a unit that is 3.56
		// and 2.11 units, giving world (0.83, 3.51).
		Host.Mouse(true, 700, 500);
		Host.Frames(2);
		Vector3 dragged = sponge.position;
		// Release at a far point: the sponge must no longer be held and must stay within 0.35 of
		// where it was dragged, not jump towards (300, 100).
		Host.Mouse(false, 300, 100);
		Host.Frames(1);
		Assert.True(held && picked == DrawingController.Tool.Sponge);
		Near(0.83f, dragged.x);
		Near(3.51f, dragged.y);
		Assert.False(Move.is_instrument_slected);
		Near(0.83f, sponge.position.x, 0.35f);
		Near(3.51f, sponge.position.y, 0.35f);
	}

	[Fact]
	public void Cleaning_EachToolWipesItsLayers()
	{
		Play.Game(1, 3);
		Texture2D dust = Tex("Dust"), soap = Tex("Soap"), green = Tex("Green Patch");
		Tool(2);
		// Play.Drag takes x, y pairs starting on the tool; this sweep left along screen y 572
		// clears and soaps texel (550, 289) but leaves soap clear 29 rows up and at column 300.
		Play.Drag(956, 348, 900, 572, 700, 572, 500, 572, 352, 572);
		Assert.Equal(0, dust.GetPixel(550, 289).a);
		Same(Soap, soap.GetPixel(550, 289));
		Assert.Equal(0, soap.GetPixel(550, 260).a);
		Assert.Equal(0, soap.GetPixel(300, 289).a);
		// The shower rinses soap the sponge laid and clears more dust.
		Tool(3);
		Play.Drag(956, 348, 900, 572, 760, 572, 640, 572, 640, 450);
		Assert.Equal(0, soap.GetPixel(450, 289).a);
		Assert.Equal(0, dust.GetPixel(553, 235).a);
		// The towel clears soap at column 680 but leaves the sponge's soap at 595 and dust at row
		// 190.
		Tool(4);
		Play.Drag(956, 348, 500, 572, 352, 572);
		Assert.Equal(0, soap.GetPixel(680, 289).a);
		Assert.Equal(0, dust.GetPixel(502, 225).a);
		Same(Soap, soap.GetPixel(595, 289));
		Assert.True(dust.GetPixel(553, 190).a > 0.7f);
		// The spray clears the green patch on row 248 while row 150 stays above 0.8 alpha.
		Tool(1);
		Play.Drag(956, 348, 900, 500, 700, 500, 500, 500);
		Assert.Equal(0, green.GetPixel(520, 248).a);
		Assert.True(green.GetPixel(520, 150).a > 0.8f);
		Tool(5);
		// A short duster stroke near wheel one clears its texel (25, 64) and leaves the same texel
		// of wheel two dirty.
		Play.Drag(956, 348, 316, 356, 330, 350);
		Assert.Equal(0, Tex("WheeloneDust").GetPixel(25, 64).a);
		Assert.True(Tex("WheeltwoDust").GetPixel(25, 64).a > 0.7f);
	}

	[Fact]
	public void Effects_SplashShowerAndSoundFollowTools()
	{
		Play.Game();
		ButtonController buttons = Play.Find<ButtonController>("ButtonController");
		AudioSource spray = Play.Find<AudioSource>("WatersparyObject"), shower = Play.Find<AudioSource>("ShowerObject");
		Tool(3);
		// With sound off the shower effect still plays but its audio source is muted.
		MusicManager.Instance.play_sound = false;
		Host.Mouse(true, 956, 348);
		Host.Frames(2);
		// States are kept in locals and asserted together at the end, after every press has been
		// released.
		bool muted = buttons.shower_effect.isPlaying && shower.mute;
		Host.Mouse(false, 956, 348);
		Host.Frames(2);
		bool stopped = !buttons.shower_effect.isPlaying;
		MusicManager.Instance.play_sound = true;
		Host.Mouse(true, 956, 348);
		Host.Frames(2);
		bool loud = buttons.shower_effect.isPlaying && shower.isPlaying && !shower.mute;
		Host.Mouse(false, 956, 348);
		Tool(1);
		Host.Mouse(true, 956, 348);
		Host.Frames(2);
		bool splash = buttons.water_splash.isPlaying && spray.isPlaying && !spray.mute;
		Host.Mouse(false, 956, 348);
		Host.Frames(1);
		Assert.Equal(new[] { true, true, true, true }, new[] { muted, stopped, loud, splash });
	}

	[Fact]
	public void WaterDrops_ShownAfterShowerHiddenByTowel()
	{
		Play.Game();
		SpriteRenderer[] drops = Enumerable.Range(1, 6).Select(i => Play.Find<SpriteRenderer>("Drop" + i)).ToArray();
		Tool(3);
		Host.Mouse(true, 956, 348);
		Host.Frames(2);
		// No drops while the shower is held; all six show once it is released.
		Assert.DoesNotContain(drops, d => d.enabled);
		Host.Mouse(false, 956, 348);
		Host.Frames(2);
		Assert.All(drops, d => Assert.True(d.enabled));
		Tool(4);
		// A towel stroke to (352, 284) wipes Drop1 but not Drop3.
		Play.Drag(956, 348, 352, 284);
		Assert.False(drops[0].enabled);
		Assert.True(drops[2].enabled);
	}

	[Fact]
	public void AutoWash_SoapsRinsesPansThenOpensFinalScreen()
	{
		Play.Game(1, 3);
		Texture2D dust = Tex("Dust"), soap = Tex("Soap");
		Transform camera = Camera.main.transform, wheel = GameObject.Find("Wheel1").transform;
		SpriteRenderer[] drops = Enumerable.Range(1, 6).Select(i => Play.Find<SpriteRenderer>("Drop" + i)).ToArray();
		// Next starts the automatic wash: a fade, soap and shower passes while the camera pans and
		// the wheels turn.
		Program.Click("GameplayController", "GameplayNextButton");
		Host.Frames(60);
		// Mid-fade the GUI colour is nearly opaque; 90 frames later it is fully clear.
		Assert.True(GUI.color.a > 0.9f);
		Host.Frames(90);
		Assert.Equal(0, GUI.color.a);
		// Autosoap1 is out and the camera has started moving, but texel (512, 193) is not soaped
		// yet, so the drag below can still move the soap line.
		Assert.True(Active("Autosoap1") && camera.position.x < 15.5f);
		Assert.Equal(0, soap.GetPixel(512, 193).a);
		Quaternion turned = wheel.rotation;
		Assert.False(turned == Quaternion.identity);
		// Autosoap1 (row 193, world y 2.16) is dragged up to y 4.3, row 285, before it reaches column 512.
		Play.Drag(640, 403, 640, 560);
		// 9 is one of the ids SelectTool maps to Auto1.
		Assert.Equal(9, Move.tuitorial_id);
		Near(4.3f, GameObject.Find("Autosoap1").transform.position.y);
		// Autosoap2 (world y 0.96) is dragged down to y 0.58 while the camera is past x 10.
		Play.Drag(640, 317, 640, 290);
		Near(0.58f, GameObject.Find("Autosoap2").transform.position.y);
		// After this pass the camera is past x -13 and the wheel has turned further. Soap and
		// cleaning followed the dragged height, row 285, not the starting row 193, and row 144 is
		// cleared too.
		Host.Frames(838);
		Assert.True(camera.position.x < -13);
		Assert.False(turned == wheel.rotation);
		Same(Soap, soap.GetPixel(512, 285));
		Assert.Equal(0, dust.GetPixel(512, 285).a);
		Assert.Equal(0, dust.GetPixel(512, 144).a);
		Assert.True(dust.GetPixel(512, 193).a > 0.7f);
		// The rollers' first point on the board joins no line from the board's origin.
		Assert.True(dust.GetPixel(5, 50).a > 0.7f);
		Host.Frames(600);
		// The shower stage starts with the camera back near x 0 and no drops shown.
		Assert.True(Active("AutoShower1") && camera.position.x > -0.33f);
		Assert.DoesNotContain(drops, d => d.enabled);
		// AutoShower1 dragged down to y 0 rinses row 110 of Autosoap2's soap, which its own line misses.
		Assert.True(soap.GetPixel(512, 110).a > 0.7f);
		Play.Drag(640, 403, 640, 250);
		// 6 is one of the ids SelectTool maps to Auto2.
		Assert.Equal(6, Move.tuitorial_id);
		Near(0, GameObject.Find("AutoShower1").transform.position.y);
		// 94 frames later the drops show and row 110 is rinsed.
		Host.Frames(94);
		Assert.All(drops, d => Assert.True(d.enabled));
		Assert.Equal(0, soap.GetPixel(512, 110).a);
		// The final screen shows the shine shadow for car 8, hides the drops and leaves the camera
		// at x 0.
		Host.Frames(500);
		Assert.True(Active("FinalButtons") && Active("Carshineshadow"));
		Assert.Equal("shadow8", Play.Find<SpriteRenderer>("Carshineshadow").sprite.name);
		Assert.DoesNotContain(drops, d => d.enabled);
		Assert.Equal(0, camera.position.x);
	}

	[Fact]
	public void FinalScreen_StickerWheelTattooPaintAndClose()
	{
		FinalScreen();
		FinalScreenBUttonHandler final = Play.Find<FinalScreenBUttonHandler>("GameplayController");
		Texture2D car = Tex("Car");
		// Base paint read before any painting, so later checks show that pixels outside a stroke
		// keep it.
		Color red = car.GetPixel(0, 0);
		Program.Click("GameplayController", "Sticker_Button_Clicked");
		Host.Frames(30);
		// Panel buttons count from one: button 2 picks stickerArray[1].
		Program.Click("GameplayController", "PanleInsideSticker_Button_Clicked", "2");
		Host.Frames(30);
		GameObject sticker = GameObject.Find("Sticker(Clone)");
		Assert.Same(final.stickerArray[1], sticker.GetComponent<SpriteRenderer>().sprite);
		Play.Drag(623, 313, 700, 400);
		// Drag end (700, 400) against the rest point (956, 348): 4.39 − 256 / 72 = 0.83 and 1.4 +
		// 52 / 72 = 2.12.
		Near(0.83f, sticker.transform.position.x);
		Near(2.12f, sticker.transform.position.y);

		Program.Click("GameplayController", "Whell_Button_Clicked");
		Host.Frames(30);
		// Button 3 puts WheelArray[2] on both wheels.
		Program.Click("GameplayController", "PanleInsideWheel_Button_Clicked", "3");
		Assert.Same(final.WheelArray[2], Play.Find<SpriteRenderer>("Wheel1").sprite);
		Assert.Same(final.WheelArray[2], Play.Find<SpriteRenderer>("Wheel2").sprite);

		Program.Click("GameplayController", "Tatto_Button_Clicked");
		Host.Frames(30);
		Program.Click("GameplayController", "PanleInsideTatto_Button_Clicked", "1");
		Host.Frames(90);
		// The tattoo stroke paints blue at (540, 383) on the car texture while row 200 keeps the
		// base paint.
		Play.Drag(748, 365, 650, 365, 550, 340);
		Same(Color.blue, car.GetPixel(540, 383));
		Same(red, car.GetPixel(540, 200));

		GameObject overlay = GameObject.Find("Tatto");
		// A pixel set straight on the overlay must reach the car when Paint is clicked, with its
		// neighbour unchanged; afterwards the overlay object is gone and its texture is cleared.
		Tex("Tatto").SetPixel(100, 100, Color.green);
		Program.Click("GameplayController", "PaintButtonClicked");
		Host.Frames(30);
		Same(Color.green, car.GetPixel(100, 100));
		Same(red, car.GetPixel(101, 100));
		Assert.True(overlay == null);
		Assert.True(Tex("Tatto").GetPixels().All(c => c.a == 0));
		// Yellow is (250, 220, 40) out of 255.
		Program.Click("GameplayController", "PaintColorSelection", "yellow");
		Host.Frames(90);
		Play.Drag(748, 365, 800, 330, 850, 300);
		Same(new Color(250 / 255f, 220 / 255f, 40 / 255f), car.GetPixel(420, 338));
		Same(red, car.GetPixel(420, 200));

		// The panel transform is taken first; once opened it sits below y 700, and Close sends it
		// back to about 1760 within 60 frames.
		Transform panel = GameObject.Find("DownPanelSticker").transform;
		Program.Click("GameplayController", "Sticker_Button_Clicked");
		Host.Frames(30);
		Assert.True(panel.localPosition.y < 700);
		Program.Click("GameplayController", "CloseButtonClicked");
		Host.Frames(60);
		Near(1760.39f, panel.localPosition.y, 10);
	}

	[Fact]
	public void ShareView_SaveFacebookAndHome()
	{
		// A fresh folder for each run, passed through GALLERY_DIR and removed in finally, so
		// Single below sees only this run's picture.
		string gallery = Path.Combine(Path.GetTempPath(), "gallery-" + Guid.NewGuid());
		Environment.SetEnvironmentVariable("GALLERY_DIR", gallery);
		try
		{
			FinalScreen();
			Transform layer = GameObject.Find("FinalBg1").transform, wheel = GameObject.Find("Wheel1").transform;
			// Layer x and wheel rotation are captured before Next so their movement can be
			// checked.
			float x = layer.localPosition.x;
			Quaternion still = wheel.rotation;
			string log = Play.Output(() => { Program.Click("GameplayController", "FinalNextButtonClicked"); Host.Frames(30); });
			Assert.True(Active("ShareButtons") && !Active("FinalButtons"));
			Assert.True(layer.localPosition.x < x);
			Assert.False(still == wheel.rotation);
			Assert.Matches("interstitial .* shown", log);

			log = Play.Output(() =>
			{
				Program.Click("TakeScreenshotAndSave", "save_button");
				// Checked right after the click, before any frame: the share buttons are hidden
				// while the picture is taken.
				Assert.False(Active("ShareButtons"));
				Host.Frames(4);
			});
			// Single fails unless exactly one picture was saved.
			string picture = Directory.GetFiles(gallery).Single();
			Assert.Contains("Success : " + picture, log);
			BigGustave.Png png = BigGustave.Png.Open(File.ReadAllBytes(picture));
			Assert.Equal(new[] { 1280, 720 }, new[] { png.Width, png.Height });
			Assert.True(Active("ShareButtons") && Active("SaveHint"));
			// The save hint stays through 90 frames and is gone 10 frames later.
			Host.Frames(90);
			Assert.True(Active("SaveHint"));
			Host.Frames(10);
			Assert.False(Active("SaveHint"));

			log = Play.Output(() =>
			{
				Program.Click("GameplayController", "Facebook_button_clicked");
				Host.Frames(5);
				Program.Click("GameplayController", "Facebook_button_clicked");
				Host.Frames(5);
			});
			// Counts occurrences: each of the two clicks must open the sharer once.
			Assert.Equal(2, log.Split("OpenURL: https://www.facebook.com/sharer").Length - 1);

			log = Play.Output(() => { Program.Click("GameplayController", "HomeButtonClicked"); Host.Frames(2); });
			Assert.Contains("banner YOUR_BANNER_AD_UNIT_ID removed", log);
			Assert.True(Active("SplashButtonManager") && !Active("GameplayController"));
		}
		finally
		{
			Environment.SetEnvironmentVariable("GALLERY_DIR", null);
			if (Directory.Exists(gallery))
				Directory.Delete(gallery, true);
		}
	}

	[Fact]
	public void Ads_BannerInterstitialAndUnityAdsReady()
	{
		// bannerloaded is static, so it is cleared first to show that this game's start loads the
		// banner within three frames.
		Admob.bannerloaded = false;
		Play.Game();
		Host.Frames(3);
		Assert.True(Admob.bannerloaded);
		Assert.True(UnityEngine.Advertisements.Advertisement.IsReady());
		Assert.Contains("Google Mobile Ads: interstitial", Play.Output(() => Admob.instance.ShowInterstitial()));
		Assert.Contains("Google Mobile Ads: smart banner", Play.Output(() => Program.Click("Admob", "ShowBanner")));
		// A closed interstitial is followed by the next one.
		Host.Frames(2);
		Assert.Contains("Google Mobile Ads: interstitial", Play.Output(() => Admob.instance.ShowInterstitial()));

		// The ad unit IDs set before Start are the ones requested.
		Admob units = new GameObject("Units").AddComponent<Admob>();
		units.bannerAdID = "banner-unit";
		units.interstitialAdID = "interstitial-unit";
		// Three frames let the new component start; after that Admob.instance shows its
		// interstitial unit.
		Host.Frames(3);
		Assert.Contains("interstitial interstitial-unit shown", Play.Output(() => Admob.instance.ShowInterstitial()));
		Assert.Contains("smart banner banner-unit shown", Play.Output(units.ShowBanner));
	}

	[Theory]
	[InlineData(3, 810, true)]
	[InlineData(3, 840, false)]
	[InlineData(2, 840, true)]
	public void Move_DragsToolOnlyWhileCursorInsideItsArea(int tool, float screenY, bool moves)
	{
		Play.Game();
		Tool(tool);
		Host.Mouse(true, 956, 348);
		Host.Frames(2);
		// Screen y 810 and 840 are 462 and 492 px above the rest point. The shower can still be
		// dragged at the first but not at the second, while the sponge's area reaches past 840. A
		// tool that is not dragged keeps x 4.39.
		Host.Mouse(true, 700, screenY);
		Host.Frames(2);
		float x = GameObject.Find(Tools[tool - 1]).transform.position.x;
		Host.Mouse(false, 700, screenY);
		Host.Frames(1);
		Near(moves ? 0.83f : 4.39f, x);
	}

	[Theory]
	[InlineData(DrawingController.Tool.Spray, 1)]
	[InlineData(DrawingController.Tool.Sponge, 2)]
	[InlineData(DrawingController.Tool.Water, 3)]
	[InlineData(DrawingController.Tool.Towel, 4)]
	[InlineData(DrawingController.Tool.Dust, 5)]
	[InlineData(DrawingController.Tool.Auto2, 6, 7)]
	[InlineData(DrawingController.Tool.Auto1, 9, 10)]
	[InlineData(DrawingController.Tool.None, 11)]
	public void SelectTool_MapsIdsToToolsAndSpongeRestacksLayers(DrawingController.Tool expected, params int[] ids)
	{
		Play.Game();
		DrawingController drawing = DrawingController.main;
		foreach (int id in ids)
		{
			// Reset to a value none of the cases expects, so a tool left from the previous id
			// cannot pass.
			drawing.currentSelectedTool = (DrawingController.Tool)(-1);
			drawing.SelectTool(id);
			Assert.Equal(expected, drawing.currentSelectedTool);
		}
		// The soap layer's depth is the same for every tool; only the sponge moves the green patch
		// to z -2.
		Assert.Equal(-6.04f, GameObject.Find("Soap").transform.localPosition.z);
		Assert.Equal(expected == DrawingController.Tool.Sponge ? -2f : 6.2f, GameObject.Find("Green Patch").transform.localPosition.z);
	}

	[Fact]
	public void Duster_RightOfX12CleansWheelTwoOnly()
	{
		Play.Game(1, 3);
		Tool(5);
		// A stroke from the rest point to (950, 356) clears wheel two's texel (127, 64) and leaves
		// all of wheel one dirty.
		Play.Drag(956, 348, 950, 356);
		Assert.Equal(0, Tex("WheeltwoDust").GetPixel(127, 64).a);
		Assert.True(Tex("WheeloneDust").GetPixels().All(c => c.a > 0.7f));
	}

	[Fact]
	public void PaintLine_DrawFlagAndSoftEdge()
	{
		Play.Game();
		Texture2D dust = Tex("Dust"), soap = Tex("Soap");
		// Dirt 21 px from the line, outside the stroke's radius of 20, read before painting.
		Color dirt = dust.GetPixel(150, 121);
		// With the flag false the stroke erases to clear; with it true on soap it restores
		// originalSoapTexture's pixels.
		Drawing.PaintLine(new Vector2(100, 100), new Vector2(200, 100), 20, Color.clear, 5, dust, false);
		Drawing.PaintLine(new Vector2(100, 100), new Vector2(200, 100), 20, Color.clear, 5, soap, true);
		Assert.Equal(0, dust.GetPixel(150, 100).a);
		Same(DefaultTexture.Instance.originalSoapTexture.GetPixel(150, 100), soap.GetPixel(150, 100));
		Same(dirt, dust.GetPixel(150, 121));
		// Soap started fully clear, so outside the stroke it stays at alpha 0.
		Assert.Equal(0, soap.GetPixel(150, 121).a);
		// 18 px from the line: half way through the soft outer fifth of the radius.
		Assert.InRange(dust.GetPixel(150, 118).a, 0.2f, 0.6f);
		Assert.InRange(soap.GetPixel(150, 118).a, 0.2f, 0.7f);
	}

	[Theory]
	[InlineData("google", "Unity Ads: video ad")]
	[InlineData("google,unity", "AdinCube: interstitial")]
	public void Admob_FallsBackWhenNetworksHaveNoAd(string noFill, string shown)
	{
		// Networks listed here have no ad. Google alone falls back to Unity Ads video, Google and
		// Unity together fall back to AdinCube, and the AdinCube banner shows in both cases. The
		// variable is cleared in finally.
		Environment.SetEnvironmentVariable("ADS_NO_FILL", noFill);
		try
		{
			string log = Play.Output(() =>
			{
				Play.Game();
				Host.Frames(3);
				Admob.instance.ShowInterstitial();
			});
			Assert.Contains("AdinCube: Banner of app YOUR_ADINCUBE_APP_KEY shown", log);
			Assert.Contains(shown, log);
			Assert.DoesNotContain("Google Mobile Ads: interstitial", log);
		}
		finally
		{
			Environment.SetEnvironmentVariable("ADS_NO_FILL", null);
		}
	}
}
