using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BigGustave;
using UnityEngine;

/// <summary>
/// The start: does Unity's part for the two scenes (registers them, loads scene 0, runs frames of 1/60 s on a
/// 1280x720 screen) and reads the player's input from standard input, a line each.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Start()
	{
		Host.Reset();
		Screen.width = 1280;
		Screen.height = 720;
		Scenes.Register();
		Host.LoadLevel(0);
	}

	/// <summary>frames N | click OBJECT METHOD [ARG] | mouse down|move|up X Y | key NAME | save OBJECT FILE.png</summary>
	public static void Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#"))
			return;
		switch (w[0])
		{
		case "frames":
			Host.Frames(int.Parse(w[1]));
			break;
		case "click":
			Click(w[1], w[2], w.Length > 3 ? w[3] : null);
			break;
		case "mouse":
			Host.Mouse(w[1] != "up", float.Parse(w[2]), float.Parse(w[3]));
			break;
		case "key":
			Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
			break;
		case "save":
			Save(GameObject.Find(string.Join(" ", w, 1, w.Length - 2)).GetComponent<SpriteRenderer>().sprite.texture, w[w.Length - 1]);
			break;
		default:
			throw new ArgumentException("unknown input: " + line);
		}
	}

	/// <summary>What a UI Button's onClick does: calls the method, with an int or string argument, on the
	/// component of the active object that has it.</summary>
	public static void Click(string objectName, string method, string arg = null)
	{
		foreach (MonoBehaviour script in GameObject.Find(objectName).GetComponentsInChildren<MonoBehaviour>())
		{
			MethodInfo m = script.GetType().GetMethod(method);
			if (m == null || script.gameObject.name != objectName)
				continue;
			ParameterInfo[] p = m.GetParameters();
			int number;
			object value = p.Length == 0 ? null : p[0].ParameterType == typeof(int) && int.TryParse(arg, out number) ? (object)number : arg;
			m.Invoke(script, p.Length == 0 ? null : new[] { value });
			return;
		}
		throw new ArgumentException(objectName + " has no " + method);
	}

	public static void Save(Texture2D tex, string file)
	{
		PngBuilder png = PngBuilder.Create(tex.width, tex.height, true);
		for (int y = 0; y < tex.height; y++)
			for (int x = 0; x < tex.width; x++)
			{
				Color32 c = tex.GetPixel(x, y);
				png.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, tex.height - 1 - y);
			}
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
		using (FileStream stream = File.Create(file))
			png.Save(stream);
		Console.WriteLine("Saved " + file);
	}
}
