/*
 * Once the Main Camera's FadeOutScene reports fadeOut, plays the loading animations, waits two
 * seconds, unloads unused assets and loads scene 1 asynchronously.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingAnimation : MonoBehaviour {

	public GameObject Wheel,LoadingText;
	private bool playWheelAnim;
	AsyncOperation async;
	bool startAnim=true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Clearing startAnim makes this fire only once.
		if (GameObject.Find ("Main Camera").GetComponent<FadeOutScene> ().fadeOut && startAnim) {
		
			PlayAnimation();
			ClickAsync(1);
			startAnim =false;
		}

		if (playWheelAnim) {
			// Turns 1 degree per frame, so speed depends on frame rate.
			Wheel.transform.Rotate(0,0,-1);
		}
	}

	public void ClickAsync(int level)
	{
		StartCoroutine(LoadLevelWithBar(2));
		
	}
	
	IEnumerator LoadLevelWithBar(int time)
	{
		yield return new WaitForSeconds (time);
		Resources.UnloadUnusedAssets ();
		async = Application.LoadLevelAsync(1);

		while(!async.isDone)
		{
			yield return null;
		}
	}

	private void PlayAnimation(){
		Wheel.animation.Play ();
		LoadingText.animation.Play();
		playWheelAnim = true;
	}

}
