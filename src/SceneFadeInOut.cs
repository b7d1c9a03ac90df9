using UnityEngine;

/// <summary>
/// Fades the screen to black (EndScene) and back to clear (StartScene), a whole fade in about a
/// second, drawn over everything in OnGUI.
/// </summary>
public class SceneFadeInOut : MonoBehaviour {

	Texture2D black;
	float alpha;
	// 1 while fading to black, -1 while fading back, 0 before any fade.
	float fade;

	public void EndScene () {
		fade = 1f;
	}

	public void StartScene () {
		fade = -1f;
	}

	// Protected, so that they run for FadeOutScene too.
	protected void Start () {
		black = new Texture2D (1, 1);
		black.SetPixel (0, 0, Color.black);
		black.Apply ();
	}

	protected void Update () {
		alpha = Mathf.Clamp (alpha + fade * Time.deltaTime, 0f, 1f);
	}

	protected void OnGUI () {
		GUI.color = new Color (1f, 1f, 1f, alpha);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), black);
	}
}
