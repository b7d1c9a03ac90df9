/*
 * Drives a splash and car-selection menu. The public click handlers set the start_lerp and
 * slide_lerp flags, swap sprites and show or hide screens. While a flag is set, Update eases
 * panels toward fixed positions and clears the flag once its end test passes. Sound state is
 * shared through MusicManager.Instance.play_sound, and the chosen car through
 * CarSelectionManager.Instance.MainCar_id.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashButtonManager : MonoBehaviour {

	public GameObject SplashScreen;
	public GameObject MenuScreen;
	public GameObject CarSelectionScreen;
	public GameObject play;
	public GameObject SoundButton;
	public Sprite SoundOn;
	public Sprite SoundOff;
	
	
	public GameObject slide_one;
	public GameObject slide_two;
	public GameObject slide_three;
	public GameObject slide_four;

	public GameObject[] carsetpanel;
	public GameObject CarselectionButtons;
	public Sprite[] CarListOfButtons;
	public Sprite[] MainCarbuttonList;
	public GameObject MainCarbutton;
	public Transform GlowImage;
	public GameObject glow_panel;
	
	float counter  = 0;
	float xvalue = 0;
	float yvalue = 0;
	
	/// <summary>
	/// Filled once in Start with CarselectionButtons and all its descendants, in hierarchy order;
	/// carset_button_clicked walks it to reskin the buttons.
	/// </summary>
	Transform[] ButtonsObject;

	float x_value = 13;
	int car_set_id = 0;

	bool start_lerp = false;
	bool slide_lerp = false;
	bool slide_car_button = false;
	bool Isplaybuttonclicked = false;
	
	void Awake()
	{

	}

	// Use this for initialization
	void Start () 
	{					
		ButtonsObject = CarselectionButtons.GetComponentsInChildren<Transform>();
		counter = 0;
		start_lerp = false;
		slide_lerp = false;

		
		slide_one.SetActive (false);
		slide_two.SetActive (false);
		slide_three.SetActive (false);
		slide_four.SetActive (false);

		// The sprite is synced to the shared flag here because sound_button_clicked decides by
		// comparing the current sprite, not by reading the flag.
		if (!MusicManager.Instance.play_sound) {
			SoundButton.GetComponent<Image>().sprite = SoundOff;
						}
			else {
			SoundButton.GetComponent<Image>().sprite = SoundOn;
				}
		Isplaybuttonclicked = false;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		counter += Time.deltaTime/1.5f;
		// Both scale factors stay between 1.0 and 1.1. At counter 0, sine 0 gives x 1.05 and
		// cosine 1 gives y 1.1, so width and height pulse out of phase.
		xvalue = (float)((Mathf.Sin(counter*5)+1)/2*0.1 + 1);
		yvalue = (float)((Mathf.Cos(counter*5)+1)/2*0.1 + 1);
		play.transform.localScale = new Vector3(xvalue, yvalue, 1);
		
		if (start_lerp) {					
			// Each frame covers deltaTime*8.5 of the remaining gap, about 0.14 at 60 fps. A panel
			// reset to x 907 is therefore still about 570 units from 242.6 after one frame.
			carsetpanel[car_set_id].transform.localPosition = Vector3.Lerp(carsetpanel[car_set_id].transform.localPosition, new Vector3(242.6f, -208, 0), Time.deltaTime * 8.5f);
			glow_panel.transform.localPosition = Vector3.Lerp(glow_panel.transform.localPosition, new Vector3(235, -147.6f, 0), Time.deltaTime * 8.5f);
			CarselectionButtons.transform.localPosition = Vector3.Lerp(CarselectionButtons.transform.localPosition, new Vector3(38, -142, 0), Time.deltaTime * 8.5f);

			// The panel nears 242.6 from the right, so this ends the ease once it is within 0.4
			// units of its target.
			if (carsetpanel[car_set_id].transform.localPosition.x < 243)
			{
				start_lerp = false;
			}
		}

		if (slide_lerp) {
			
			slide_one.SetActive(true);
			slide_two.SetActive(true);
			slide_three.SetActive(true);
			slide_four.SetActive(true);

			slide_one.transform.localPosition = Vector3.Lerp(slide_one.transform.localPosition, new Vector3(slide_one.transform.localPosition.x,41.8f,0), Time.deltaTime*5.5f);
			slide_two.transform.localPosition = Vector3.Lerp(slide_two.transform.localPosition, new Vector3(slide_two.transform.localPosition.x,41.8f,0), Time.deltaTime*5.5f);
			slide_three.transform.localPosition = Vector3.Lerp(slide_three.transform.localPosition, new Vector3(slide_three.transform.localPosition.x,41.8f,0), Time.deltaTime*5.5f);
			slide_four.transform.localPosition = Vector3.Lerp(slide_four.transform.localPosition, new Vector3(slide_four.transform.localPosition.x,41.8f,0), Time.deltaTime*5.5f);
			// Only y is eased, toward 41.8, while each x is kept, so this stop test depends on
			// slide_one's existing x.
			if (slide_one.transform.localPosition.x > 39.5) {
				slide_lerp = false;
			}

		}
		
		// Escape quits only until Play is clicked; nothing in this class clears the flag again
		// after Start.
		if (Input.GetKeyDown (KeyCode.Escape) && !Isplaybuttonclicked) {
			Application.Quit();
				}

	}

	public void Play_button_click()
	{
		slide_lerp = true;
		MenuScreen.SetActive (true);
		Isplaybuttonclicked = true;
						}

	public void more_button_clicked()
	{
		Application.OpenURL("market://search?q=pub:calneLia");
	}

	public void sound_button_clicked()
	{				
		if (SoundButton.GetComponent<Image> ().sprite == SoundOn) 
		{
			Debug.Log ("hii");
			MusicManager.Instance.play_sound = false;
			SoundButton.GetComponent<Image>().sprite = SoundOff;
		}
		else {
			
			MusicManager.Instance.play_sound = true;
			SoundButton.GetComponent<Image>().sprite = SoundOn;
		}
	
	}

	public void Back_button_clicked()
	{		
		MainCarbutton.SetActive (false);
		Transform[] glows =GlowImage.GetComponentsInChildren<Transform> ();
		foreach (Transform glow in glows) {
						if (glow.gameObject.name != "Glowimage") {
				glow.GetComponent<Image>().enabled=false;
						}
				}
		start_lerp = false;
		Debug.Log (carsetpanel [0].name);
		// These are the start positions the start_lerp ease runs from, so the next carset click
		// slides the panels in again.
		carsetpanel[car_set_id].transform.localPosition = new Vector3 (907, -208, 0);
		CarselectionButtons.transform.localPosition = new Vector3 (712, -142, 0);
		glow_panel.transform.localPosition = new Vector3 (895.9f, -147.6f, -14);
		CarSelectionScreen.SetActive (false);
			}

	public void Next_button_clicked()
	{
		GameObject.Find ("Main Camera").GetComponent<FadeOutScene>().Fadeout();
			}

	public void carset_button_clicked(int id)
	{
		MainCarbutton.SetActive (true);
		Transform firstGlow = GameObject.Find ("Glowimage").transform.GetChild (0);
		firstGlow.transform.gameObject.GetComponent<Image> ().enabled = true;
		CarSelectionScreen.SetActive (true);
		car_set_id = id;
		Debug.Log (car_set_id);

		// Set n uses sprites from index 5n. The big button and MainCar_id take that index, and
		// each button not named Car_select_button takes the next one in walk order: set 2 gives
		// 10, 11, 12 and so on. Ids other than 0 to 3 change no sprites but still start the ease.
		if (car_set_id == 0)
		{
			int j = 0;
			MainCarbutton.GetComponent<Image>().sprite = MainCarbuttonList[0];
			CarSelectionManager.Instance.MainCar_id = 0 ;
			foreach(Transform button in ButtonsObject)
			{
				Debug.Log("testttt");
				if(button.name != "Car_select_button")
				{
					button.transform.GetComponent<Image>().sprite = CarListOfButtons[j];
					j++;
				}
			}
		}

		else if (car_set_id == 1)
		{
			int k = 5;
			Debug.Log(MainCarbuttonList[5].name);
			MainCarbutton.GetComponent<Image>().sprite = MainCarbuttonList[5];
			CarSelectionManager.Instance.MainCar_id = 5 ;
			foreach(Transform button in ButtonsObject)
			{
				if(button.name != "Car_select_button")
				{
					button.transform.GetComponent<Image>().sprite = CarListOfButtons[k];
					k++;
				}
			}
			
		}
		else if (car_set_id == 2)
		{
			int k = 10;
			MainCarbutton.GetComponent<Image>().sprite = MainCarbuttonList[10];
			CarSelectionManager.Instance.MainCar_id =  10;
			foreach(Transform button in ButtonsObject)
			{
				if(button.name != "Car_select_button")
				{
					Debug.Log("testtttt");
					button.transform.GetComponent<Image>().sprite = CarListOfButtons[k];
					k++;
				}
			}
		}
		else if (car_set_id == 3)
		{
			int k = 15;
			MainCarbutton.GetComponent<Image>().sprite = MainCarbuttonList[15];
			CarSelectionManager.Instance.MainCar_id = 15 ;
			foreach(Transform button in ButtonsObject)
			{
				if(button.name != "Car_select_button")
				{
					button.transform.GetComponent<Image>().sprite = CarListOfButtons[k];
					k++;
				}
			}
		}

		start_lerp = true;
			}

}
