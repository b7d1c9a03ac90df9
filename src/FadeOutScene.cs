using UnityEngine;

/// <summary>
/// Fades the menu out to black when the player starts; LoadingAnimation waits for fadeOut. The fade
/// is SceneFadeInOut's.
/// </summary>
public class FadeOutScene : SceneFadeInOut {

	public bool fadeOut;

	public void Fadeout () {
		fadeOut = true;
		EndScene ();
	}
}
