using System;
using UnityEngine;

/// <summary>
/// Shares on Facebook from the final screen: FinalScreenBUttonHandler raises fb_button_clicked.
/// </summary>
public class ConnectFacebook : MonoBehaviour {

	public static bool fb_button_clicked;

	// Update is called once per frame
	void Update () {
		// The flag is consumed, so one click opens one share dialog.
		if (fb_button_clicked) {
			fb_button_clicked = false;
			// The game has no page of its own: it shares the publisher's games, as "More games"
			// opens them, in their web form.
			Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=" + Uri.EscapeDataString ("https://play.google.com/store/search?q=pub:calneLia"));
		}
	}
}
