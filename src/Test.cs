using UnityEngine;

/// <summary>
/// Empty component: Start and Update do nothing, so attaching it only adds the type.
/// </summary>
public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
