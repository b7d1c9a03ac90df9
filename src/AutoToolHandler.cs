/*
 * Swings the object about the z axis, easing toward +90 degrees for one second, then toward -90
 * for one second, over and over. Update does the easing while two one-second coroutines flip
 * rotateleftobject, and the start_ flags stop a coroutine from being restarted every frame.
 */
using UnityEngine;
using System.Collections;

public class AutoToolHandler : MonoBehaviour {

	private  float TimeRotate;
	bool rotateleftobject;
	bool start_rightrotation=true;
	bool start_lefttrotation=true;
	// Use this for initialization
	void Start () {
		rotateleftobject=true;
	}
	
	// Update is called once per frame
	void Update () {
		if(rotateleftobject)
		{
			// Each frame eases by 0.5*deltaTime of the remaining angle, so one second covers only
			// about 40% of the gap.
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,90), Time.deltaTime * 0.5f);
			if(start_rightrotation)
			{
				StartCoroutine("rotateright",1.0f);
				start_rightrotation=false;
			}
		}
		if(!rotateleftobject)
		{
			transform.rotation=Quaternion.Slerp(transform.rotation,Quaternion.Euler(0,0,-90), Time.deltaTime * 0.5f);
			if(start_lefttrotation)
			{
				StartCoroutine("rotateleft",1.0f);
				start_lefttrotation=false;
			}
		}
	}
	IEnumerator rotateright (float time)
	{
		yield return new WaitForSeconds(time);
		rotateleftobject=false;
		start_rightrotation=true;
	}
	IEnumerator rotateleft (float time)
	{
		yield return new WaitForSeconds(time);
		rotateleftobject=true;
		start_lefttrotation=true;
	}
}
