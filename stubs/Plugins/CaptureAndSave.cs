// Stand-in for the CaptureAndSave plug-in: saves a texture to the phone's gallery.
using System;
using System.IO;
using BigGustave;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour {

	// Writes tex as a new PNG file into GALLERY_DIR (default "Gallery"), then tells the listeners.
	public void SaveTextureToGallery (Texture2D tex) {
		string path;
		try {
			string dir = Environment.GetEnvironmentVariable ("GALLERY_DIR");
			if (string.IsNullOrEmpty (dir))
				dir = "Gallery";
			Directory.CreateDirectory (dir);

			// Opaque RGBA: without alpha, BigGustave 1.0.6 writes a palette that it cannot read back.
			PngBuilder png = PngBuilder.Create (tex.width, tex.height, true);
			Color32[] pixels = tex.GetPixels32 ();
			// Texture rows run bottom-up, PNG rows top-down.
			for (int y = 0; y < tex.height; y++) {
				for (int x = 0; x < tex.width; x++) {
					Color32 c = pixels[y * tex.width + x];
					png.SetPixel (c.r, c.g, c.b, x, tex.height - 1 - y);
				}
			}

			int n = 1;
			while (File.Exists (Path.Combine (dir, "Picture" + n + ".png")))
				n++;
			path = Path.Combine (dir, "Picture" + n + ".png");
			// CreateNew never overwrites a picture.
			using (FileStream file = new FileStream (path, FileMode.CreateNew))
				png.Save (file);
		} catch (Exception e) {
			CaptureAndSaveEventListener.Error (e.Message);
			return;
		}
		CaptureAndSaveEventListener.Success (path);
	}
}

public static class CaptureAndSaveEventListener {

	public static event Action<string> onSuccess;
	public static event Action<string> onError;

	internal static void Success (string path) {
		if (onSuccess != null)
			onSuccess (path);
	}

	internal static void Error (string message) {
		if (onError != null)
			onError (message);
	}
}
