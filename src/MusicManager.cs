/*
 * Keeps one music object alive across scenes and, every frame, enables or disables both its own
 * AudioSource and the scene object named Audio Source according to play_sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicManager : MonoBehaviour
{
    private static MusicManager instance = null;
    public bool play_sound;
    public static MusicManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        play_sound = true;
        // A second copy destroys itself, so the first instance and its play_sound value survive
        // scene loads.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (play_sound == true)
        {
            // Found by name every frame; in a scene without an object named Audio Source, this
            // line throws.
            GameObject.Find("Audio Source").GetComponent<AudioSource>().enabled = true;
            this.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            GameObject.Find("Audio Source").GetComponent<AudioSource>().enabled = false;
            this.GetComponent<AudioSource>().enabled = false;
        }
    }
}
