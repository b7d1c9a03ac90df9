// Stand-in for the AdinCube ads plug-in.
using UnityEngine;

public static class AdinCube {

	static string androidAppKey;
	static string iosAppKey;

	public static void SetAndroidAppKey (string key) {
		androidAppKey = key;
	}

	public static void SetIOSAppKey (string key) {
		iosAppKey = key;
	}

	public static class Interstitial {

		static bool initialized;

		public static void Init () {
			initialized = true;
		}

		public static bool IsReady () {
			return initialized && !AdCallbacks.NoFill ("adincube");
		}

		/// <summary>
		/// Only logs, always naming the Android key, whatever the platform.
		/// </summary>
		public static void Show () {
			Debug.Log ("AdinCube: interstitial of app " + androidAppKey + " shown");
		}
	}

	public static class Banner {

		// The values that Admob casts.
		public enum Size {
			Banner = 0
		}

		public enum Position {
			Bottom = 3
		}

		public static void Show (Size size, Position position) {
			Debug.Log ("AdinCube: " + size + " of app " + androidAppKey + " shown at " + position);
		}
	}
}
