/*
 * Captures the screen and hands it to CaptureAndSave.SaveTextureToGallery. save_button starts a
 * coroutine that hides the share buttons, grabs the screen, saves, restores the buttons and shows
 * TexttoSaveImage for 1.6 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TakeScreenshotAndSave : MonoBehaviour
{
	public GameObject final_Share_buttons;
	public GameObject TexttoSaveImage;
	CaptureAndSave snapShot;

	void Start()
	{

		snapShot = FindObjectOfType(typeof(CaptureAndSave)) as CaptureAndSave;

	}

	/// <summary>
	/// Handlers are added on enable and removed on disable, so a disabled or destroyed component is
	/// no longer called by the static events.
	/// </summary>
	void OnEnable()
	{
		CaptureAndSaveEventListener.onError += OnError;
		CaptureAndSaveEventListener.onSuccess += OnSuccess;
	}

	void OnDisable()
	{
		CaptureAndSaveEventListener.onError -= OnError;
		CaptureAndSaveEventListener.onSuccess -= OnSuccess;
	}

	void OnError (string error)
	{
		print("Error : "+ error);
	}

	void OnSuccess (string msg)
	{
		print("Success : "+ msg);
	}

	void Update() 
	{

	}
		
	public void save_button()
	{
		StartCoroutine ("TakeScreenShotForGallery");
						}

	IEnumerator TakeScreenShotForGallery()
	{
		final_Share_buttons.SetActive (false);
		// ReadPixels must run after the frame is rendered; waiting here also keeps the hidden
		// buttons out of the capture.
		yield return new WaitForEndOfFrame ();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels (new Rect (0f, 0f, width, height), 0, 0);
		tex.Apply ();
		yield return new WaitForEndOfFrame ();
		snapShot.SaveTextureToGallery(tex);
		yield return new WaitForEndOfFrame ();
		Destroy (tex);
		final_Share_buttons.SetActive (true);
		StartCoroutine ("enabledisabletext",1.6f);
	}

	IEnumerator enabledisabletext(float time)
	{
				TexttoSaveImage.SetActive (true);
		yield return new WaitForSeconds (time);
		TexttoSaveImage.SetActive (false);
	}
}
