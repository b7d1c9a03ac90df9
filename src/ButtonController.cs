/*
 * Drives the tool tray: Tool_button_clicked stores a tool id and lights only that tool's glow
 * image. Each frame, Update slides the chosen tool to x 4.39 and the rest to x 10.6, unless Move
 * reports an erase item selected. With an instrument selected, tool 1 plays a water splash at most
 * once a second and tool 3 keeps the shower effect playing. MusicManager decides whether the spray
 * sound plays or is muted.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour {

	/// <summary>
	/// Selected tool, 1 to 5. It stays 0 until a button is clicked, and at 0 no tool moves and no
	/// effect plays.
	/// </summary>
	private int id;

	public GameObject Water_spray;
	public GameObject Sponge;
	public GameObject Shower;
	public GameObject towel;
	public GameObject duster;
	public GameObject TattoBrush;

	public ParticleSystem water_splash;
	public ParticleSystem shower_effect;

	/// <summary>
	/// The glow for tool n is at index n-1, and every case touches all five entries.
	/// </summary>
	public Image[] glow_effect;

	/// <summary>
	/// Cleared when a splash starts and reset by deactivatespash one second later, which limits
	/// splashes to one per second.
	/// </summary>
	private bool is_playing=true;

	/// <summary>
	/// Static, so it is shared by every ButtonController. This class clears it after the first
	/// splash sound and never sets it back.
	/// </summary>
	public static bool play_sound_once=true;

	// Use this for initialization
	void Start () {
		water_splash.enableEmission=true;
	}
	
	// Update is called once per frame
	void Update () {

		if(!Move.is_erase_itemselected)
		{
			// Lerp with t = deltaTime*5.2 closes about 9% of the gap per frame at 60 fps, so tools
			// glide rather than jump. The same pattern repeats for ids 2 to 5.
			if(id==1)
			{
				Water_spray.transform.localPosition=Vector3.Lerp(Water_spray.transform.localPosition,new Vector3(4.39f,1.4f,0),Time.deltaTime*5.2f);
				Sponge.transform.localPosition=Vector3.Lerp(Sponge.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				Shower.transform.localPosition=Vector3.Lerp(Shower.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				towel.transform.localPosition=Vector3.Lerp(towel.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				duster.transform.localPosition=Vector3.Lerp(duster.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
			}
			if(id==2)
			{
				Water_spray.transform.localPosition=Vector3.Lerp(Water_spray.transform.localPosition,new Vector3(10.6f,1.4f,0),Time.deltaTime*5.2f);
				Sponge.transform.localPosition=Vector3.Lerp(Sponge.transform.localPosition,new Vector3(4.39f,1.4f,0f),Time.deltaTime*5.2f);
				Shower.transform.localPosition=Vector3.Lerp(Shower.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				towel.transform.localPosition=Vector3.Lerp(towel.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				duster.transform.localPosition=Vector3.Lerp(duster.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
			}
			if(id==3)
			{
				Water_spray.transform.localPosition=Vector3.Lerp(Water_spray.transform.localPosition,new Vector3(10.6f,1.4f,0),Time.deltaTime*5.2f);
				Sponge.transform.localPosition=Vector3.Lerp(Sponge.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				Shower.transform.localPosition=Vector3.Lerp(Shower.transform.localPosition,new Vector3(4.39f,1.4f,0f),Time.deltaTime*5.2f);
				towel.transform.localPosition=Vector3.Lerp(towel.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				duster.transform.localPosition=Vector3.Lerp(duster.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
			}
			if(id==4)
			{
				Water_spray.transform.localPosition=Vector3.Lerp(Water_spray.transform.localPosition,new Vector3(10.6f,1.4f,0),Time.deltaTime*5.2f);
				Sponge.transform.localPosition=Vector3.Lerp(Sponge.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				Shower.transform.localPosition=Vector3.Lerp(Shower.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				towel.transform.localPosition=Vector3.Lerp(towel.transform.localPosition,new Vector3(4.39f,1.4f,0f),Time.deltaTime*5.2f);
				duster.transform.localPosition=Vector3.Lerp(duster.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
			}
			if(id==5)
			{
				Water_spray.transform.localPosition=Vector3.Lerp(Water_spray.transform.localPosition,new Vector3(10.6f,1.4f,0),Time.deltaTime*5.2f);
				Sponge.transform.localPosition=Vector3.Lerp(Sponge.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				Shower.transform.localPosition=Vector3.Lerp(Shower.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				towel.transform.localPosition=Vector3.Lerp(towel.transform.localPosition,new Vector3(10.6f,1.4f,0f),Time.deltaTime*5.2f);
				duster.transform.localPosition=Vector3.Lerp(duster.transform.localPosition,new Vector3(4.39f,1.4f,0f),Time.deltaTime*5.2f);
			}
			// Independent of id: TattoBrush slides to its fixed point whenever Move.tuitorial_id
			// is 11.
			if(Move.tuitorial_id==11)
			{
				
				TattoBrush.transform.localPosition=Vector3.Lerp(TattoBrush.transform.localPosition,new Vector3(1.5f,1.637f,-9.6f),Time.deltaTime*5.2f);
			}
		}
		// While this condition holds, the splash replays about once a second, since is_playing
		// stays false until deactivatespash runs.
		if(Move.is_instrument_slected && id==1 && is_playing==true)
		{

			Debug.Log ("playparticle effect");
			water_splash.Play();
			// Only the first splash plays the sound here. Each later sound comes from
			// deactivatespash, one second after its splash.
			if(play_sound_once && MusicManager.Instance.play_sound)
			{
				play_splash_water_sound();
				play_sound_once=false;
			}
			StartCoroutine("deactivatespash",1.0f);
			is_playing=false;
		}

		// Evaluated every frame, so Stop is called on every frame in which the shower is not the
		// active instrument.
		if(Move.is_instrument_slected && id==3)
		{
			Debug.Log (id);
			shower_effect.Play();
		}
		else
		{
			shower_effect.Stop();
		}
	}
	/// <summary>
	/// Reopens the splash gate, then either replays the spray sound or mutes it, depending on
	/// MusicManager.
	/// </summary>
	IEnumerator deactivatespash(float time)
	{
		yield return new WaitForSeconds(time);
		is_playing=true;
		if(MusicManager.Instance.play_sound)
		{
			play_splash_water_sound();
		}
		else
		{
			GameObject.Find("WatersparyObject").GetComponent<AudioSource>().mute=true;
		}
	
	}
	void play_splash_water_sound()
	{
		Debug.Log ("sounddddddddddplay");
		// GameObject.Find runs on each call and returns null when no object of that name exists,
		// so the object must be in the scene with an AudioSource.
		GameObject.Find("WatersparyObject").GetComponent<AudioSource>().mute=false;
		GameObject.Find("WatersparyObject").GetComponent<AudioSource>().Play();
		
	}
	/// <summary>
	/// Expects 1 to 5. Any other value still replaces id but changes no glow, and Update then moves
	/// no tool.
	/// </summary>
	public void Tool_button_clicked(int tool_id)
	{
		id=tool_id;
 	
		switch(id)
		{
		case 1:
			glow_effect[0].GetComponent<Image>().enabled=true;
			glow_effect[1].GetComponent<Image>().enabled=false;
			glow_effect[2].GetComponent<Image>().enabled=false;
			glow_effect[3].GetComponent<Image>().enabled=false;
			glow_effect[4].GetComponent<Image>().enabled=false;
		break;
			
		case 2:
			glow_effect[0].GetComponent<Image>().enabled=false;
			glow_effect[1].GetComponent<Image>().enabled=true;
			glow_effect[2].GetComponent<Image>().enabled=false;
			glow_effect[3].GetComponent<Image>().enabled=false;
			glow_effect[4].GetComponent<Image>().enabled=false;
			break;
			
		case 3:
			glow_effect[0].GetComponent<Image>().enabled=false;
			glow_effect[1].GetComponent<Image>().enabled=false;
			glow_effect[2].GetComponent<Image>().enabled=true;
			glow_effect[3].GetComponent<Image>().enabled=false;
			glow_effect[4].GetComponent<Image>().enabled=false;
		break;
			
		case 4:
			glow_effect[0].GetComponent<Image>().enabled=false;
			glow_effect[1].GetComponent<Image>().enabled=false;
			glow_effect[2].GetComponent<Image>().enabled=false;
			glow_effect[3].GetComponent<Image>().enabled=true;
			glow_effect[4].GetComponent<Image>().enabled=false;
			break;
			
		case 5:
			glow_effect[0].GetComponent<Image>().enabled=false;
			glow_effect[1].GetComponent<Image>().enabled=false;
			glow_effect[2].GetComponent<Image>().enabled=false;
			glow_effect[3].GetComponent<Image>().enabled=false;
			glow_effect[4].GetComponent<Image>().enabled=true;
			break;
			
			
			
		}
		
	   
	   
	}

}
