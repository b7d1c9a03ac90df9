using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The start's scenes, played as a player would: the menu, and the game with a chosen car.</summary>
public static class Play
{
	public static void Menu()
	{
		Program.Start();
		Host.Frames(2);
	}

	/// <summary>Picks car button `button` (1..5) of car set `set` (0..3) on the menu, then loads "Game".</summary>
	public static void Game(int set = 0, int button = 1)
	{
		Menu();
		Program.Click("SplashButtonManager", "carset_button_clicked", set.ToString());
		Program.Click("CarButtonManager", "Panel_button_clicked", button.ToString());
		Program.Click("DefaultTexture", "PlayClick");
		Host.Frames(3);
	}

	/// <summary>Presses at a screen point, drags through the others a frame each, and releases.</summary>
	public static void Drag(params float[] xy)
	{
		for (int i = 0; i < xy.Length; i += 2)
		{
			Host.Mouse(true, xy[i], xy[i + 1]);
			Host.Frames(2);
		}
		Host.Mouse(false, xy[xy.Length - 2], xy[xy.Length - 1]);
		Host.Frames(2);
	}

	/// <summary>The screen point of a world position under the scene's main camera.</summary>
	public static Vector3 Screen(Vector3 world)
	{
		return Camera.main.WorldToScreenPoint(world);
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>What the game prints while it plays.</summary>
	public static string Output(Action play)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { play(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}
