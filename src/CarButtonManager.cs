/*
 * Handles clicks on the five car-panel buttons. It lights only the clicked button's glow and takes
 * the last number in that button's sprite name. It turns that number into a zero-based car index,
 * hands it to CarSelectionManager and shows the matching sprite on Maincar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

public class CarButtonManager : MonoBehaviour {

	public GameObject[] panel_car_buttons;
	public GameObject[] GlowImageList;
	public Sprite[] MainCarButtons;
	public GameObject Maincar;
	private string car_id;
	/// <summary>
	/// Zero-based index into MainCarButtons, reset to 0 on Start.
	/// </summary>
	public int MainCar_id;
	

	// Use this for initialization
	void Start () {
		MainCar_id=0;

	}
	
	// Update is called once per frame
	void Update () {
	}
	public void Panel_button_clicked(int panel_car_id)
	{
		// For an id outside 1 to 5, this literal, which has no digits, is what gets split. Then
		// car_id keeps its last value, and int.Parse throws if no valid click has set it yet.
		string spritename="null";
		if(panel_car_id==1)
		{
			spritename=panel_car_buttons[0].GetComponent<Image>().sprite.name;
			GlowImageList[0].GetComponent<Image>().enabled=true;
			GlowImageList[1].GetComponent<Image>().enabled=false;
			GlowImageList[2].GetComponent<Image>().enabled=false;
			GlowImageList[3].GetComponent<Image>().enabled=false;
			GlowImageList[4].GetComponent<Image>().enabled=false;
		}
		else if(panel_car_id==2)
		{
		  spritename=panel_car_buttons[1].GetComponent<Image>().sprite.name;
			GlowImageList[0].GetComponent<Image>().enabled=false;
			GlowImageList[1].GetComponent<Image>().enabled=true;
			GlowImageList[2].GetComponent<Image>().enabled=false;
			GlowImageList[3].GetComponent<Image>().enabled=false;
			GlowImageList[4].GetComponent<Image>().enabled=false;
		}
		else if(panel_car_id==3)
		{
			spritename=panel_car_buttons[2].GetComponent<Image>().sprite.name;
			GlowImageList[0].GetComponent<Image>().enabled=false;
			GlowImageList[1].GetComponent<Image>().enabled=false;
			GlowImageList[2].GetComponent<Image>().enabled=true;
			GlowImageList[3].GetComponent<Image>().enabled=false;
			GlowImageList[4].GetComponent<Image>().enabled=false;
		}
		else if(panel_car_id==4)
		{
			spritename=panel_car_buttons[3].GetComponent<Image>().sprite.name;
			GlowImageList[0].GetComponent<Image>().enabled=false;
			GlowImageList[1].GetComponent<Image>().enabled=false;
			GlowImageList[2].GetComponent<Image>().enabled=false;
			GlowImageList[3].GetComponent<Image>().enabled=true;
			GlowImageList[4].GetComponent<Image>().enabled=false;
		}
		else if(panel_car_id==5)
		{
			spritename=panel_car_buttons[4].GetComponent<Image>().sprite.name;
			GlowImageList[0].GetComponent<Image>().enabled=false;
			GlowImageList[1].GetComponent<Image>().enabled=false;
			GlowImageList[2].GetComponent<Image>().enabled=false;
			GlowImageList[3].GetComponent<Image>().enabled=false;
			GlowImageList[4].GetComponent<Image>().enabled=true;
		}
		// Splitting on runs of non-digits leaves only the digit groups. The loop keeps the last
		// one that parses, so a name like car2_v3 yields 3.
		string[]Stringnumbers = Regex.Split(spritename, @"\D+");
		foreach(string i in Stringnumbers){
			int result;
			if (int.TryParse(i,out result)){
				car_id=i;
			}
		}
	    // The number becomes a zero-based index, e.g. 3 becomes 2. It must lie between 1 and
	    // MainCarButtons.Length for the sprite lookup to succeed.
	    MainCar_id=int.Parse(car_id);
		MainCar_id=MainCar_id-1;
        // Needs a CarSelectionManager whose Start has already run, otherwise Instance is null.
        CarSelectionManager.Instance.SetCarId(MainCar_id);
		Maincar.GetComponent<Image>().sprite=MainCarButtons[MainCar_id];
	}
	
}
