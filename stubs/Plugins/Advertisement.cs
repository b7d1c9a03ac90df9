// Stand-in for Unity Ads (UnityEngine.Advertisements).
namespace UnityEngine.Advertisements
{
	public static class Advertisement {

		static bool initialized;
		static string gameId;

		public static bool isSupported {
			// Always true here, whatever the platform.
			get { return true; }
		}

		public static void Initialize (string gameId) {
			Advertisement.gameId = gameId;
			initialized = true;
		}

		public static bool IsReady () {
			return initialized && !AdCallbacks.NoFill ("unity");
		}

		public static void Show () {
			Debug.Log ("Unity Ads: video ad of game " + gameId + " shown");
		}
	}
}
