/*
 * Shows every water drop sprite under water_droplet once DrawingController.ActivateWaterDrops is
 * raised, and hides any collider tagged WaterDrops that enters this object's trigger.
 */
using UnityEngine;

public class Water_droplet : MonoBehaviour {

	public GameObject water_droplet;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (DrawingController.ActivateWaterDrops) {
						Transform[] drops = water_droplet.GetComponentsInChildren<Transform> ();
						foreach(Transform drop in drops )
						{
								if(drop.gameObject.name != "WaterDrops")
								{
					Debug.Log(drop.gameObject.name);
										drop.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
								}
						}
						// Clearing the shared flag makes the reveal run once per request.
						DrawingController.ActivateWaterDrops = false;
				}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "WaterDrops") {
						Debug.Log ("water drops" + col.gameObject.name);
				
						col.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
						}
	}
}
