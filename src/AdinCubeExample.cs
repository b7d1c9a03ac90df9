/*
 * Shows a menu with a title and three large buttons, each loading its own ad-type scene. Start
 * sets both platform app keys before it initialises interstitials, so the keys are in place first.
 */
using UnityEngine;

public class AdinCubeExample : MonoBehaviour {
	private GUIStyle buttonStyle, labelStyle;
  
	void Start () {
		Screen.fullScreen = false;
		AdinCube.SetAndroidAppKey("TEST_ANDROID_APP_KEY");
		AdinCube.SetIOSAppKey("TEST_IOS_APP_KEY");
		AdinCube.Interstitial.Init();
	}

	public void OnGUI () {
		// Styles are rebuilt on each OnGUI pass because GUI.skin can only be read inside OnGUI.
		CreateStyles();
		GUI.Label(new Rect(40, 40, Screen.width - 80, 80), "Select your ad type", labelStyle);

		if (GUI.Button (new Rect (40, 180, Screen.width - 80, 120), "Interstitial", buttonStyle)) {
			Application.LoadLevel("InterstitialScene");
		}

		if (GUI.Button (new Rect (40, 340, Screen.width - 80, 120), "Banner", buttonStyle)) {
			Application.LoadLevel ("BannerScene");
		}
    
		if (GUI.Button (new Rect (40, 500, Screen.width - 80, 120), "Rewarded video", buttonStyle)) {
			Application.LoadLevel ("RewardedScene");
		}
	}
  
	public void CreateStyles() {
		buttonStyle = new GUIStyle (GUI.skin.button);
		buttonStyle.fontSize = 50;
		labelStyle = new GUIStyle (GUI.skin.label);
		labelStyle.fontSize = 50;
		labelStyle.normal.textColor = Color.black;
	}
}
