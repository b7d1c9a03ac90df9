// Stand-in for the ad networks' native side: whether they have an ad (ADS_NO_FILL) and their answers on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

class AdCallbacks : MonoBehaviour {

	static AdCallbacks runner;

	List<Action> waiting = new List<Action> ();
	List<Action> due = new List<Action> ();

	// Runs callback on a later frame, never in the one that asked.
	public static void Later (Action callback) {
		if (runner == null) {
			GameObject go = new GameObject ("AdCallbacks");
			DontDestroyOnLoad (go);
			runner = go.AddComponent<AdCallbacks> ();
		}
		runner.waiting.Add (callback);
	}

	// True when ADS_NO_FILL (a comma-separated list) names the network.
	public static bool NoFill (string network) {
		string list = Environment.GetEnvironmentVariable ("ADS_NO_FILL");
		if (list == null)
			return false;
		foreach (string name in list.Split (','))
			if (name.Trim () == network)
				return true;
		return false;
	}

	void Update () {
		// What was asked before the previous Update runs now, whatever the order of the frame.
		List<Action> run = due;
		due = waiting;
		waiting = new List<Action> ();
		foreach (Action callback in run)
			callback ();
	}
}
