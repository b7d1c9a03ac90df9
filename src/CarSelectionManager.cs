/*
 * Keeps one persistent car-selection holder: the first instance to run Start becomes Instance and
 * survives scene loads, while later duplicates destroy themselves. SetCarId stores the chosen car
 * index.
 */
using UnityEngine;
using UnityEngine.UI;
public class CarSelectionManager : MonoBehaviour {

	private string car_id;
	public int MainCar_id;
    private static CarSelectionManager instance=null;
	public static CarSelectionManager Instance
	{
		get{return instance;}
	}
	// Use this for initialization
	void Start () {
		if(instance!=null && instance!=this)
		{
			Destroy(this.gameObject);
			return;
		}
	    instance=this;
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void SetCarId(int id)
	{
		MainCar_id=id;
	}
}
