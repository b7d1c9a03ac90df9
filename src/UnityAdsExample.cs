/*
 * On start, initialises Unity Ads with the inspector-set game ID, only where the platform supports
 * it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour{

	public string gameId ;

	// Use this for initialization
	void Start () {
		
		if (Advertisement.isSupported){
			Advertisement.Initialize (gameId);
		}	
	}
}
