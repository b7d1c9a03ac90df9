/*
 * Lets the player pick up tool objects with the mouse and drag them around the scene, and tells
 * the gameplay drawing controller which tool is active. While the button is held and nothing is
 * selected yet, a 3D raycast looks for a collider tagged Draggable, maps its object name to a
 * numeric tool id, and records the object's depth and grab offset. While the button stays down,
 * the object follows the cursor inside a box chosen by that id. On release the flags are cleared
 * and the shower and spray audio are stopped. The public static flags and id are shared state that
 * any other script can read or write between these steps.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
    /// <summary>
    /// Public static, so any script can see whether a drag is in progress; it is set when a
    /// Draggable is picked and cleared only on mouse release.
    /// </summary>
    static public bool dragging = false;
    /// <summary>
    /// Z distance from the camera to the object, captured at pick time and used as the depth for
    /// every ScreenToWorldPoint, so the cursor maps onto the object's own plane.
    /// </summary>
    private float dist;
    /// <summary>
    /// Guards the picking raycast: once it is true, later frames of the same press cannot pick a
    /// different object until release clears it.
    /// </summary>
    static public bool is_instrument_slected = false;
    private bool playwater_sound = false;
    public AudioClip shower_sound;
    private bool is_created = false;
    /// <summary>
    /// Object position minus the cursor's world point at pick time; it is added back each frame so
    /// the object keeps its grab point instead of snapping its centre to the cursor.
    /// </summary>
    private Vector3 offset;
    private Transform toDrag;
    public GameObject autosoap;
    static public int overlay_id;
    private GameObject water_shower;
    public Sprite[] Tuitorial_obj;
    public GameObject Tuitorial_window;
    public GameObject Sparkle;
    /// <summary>
    /// Tool id set from the picked object's name (1 to 12), passed to SelectTool, and also used to
    /// choose the drag bounds. Release does not reset it, so an object whose name matches no branch
    /// keeps the previous id and its bounds.
    /// </summary>
    static public int tuitorial_id;
    DrawingController drawcontroller;
    public static bool is_erase_itemselected = false;
    public GameObject Shower;
    public GameObject Waterspray;
    void Start()
    {
        // GameObject.Find returns null when no object named ShowerObject exists, and the chained
        // GetComponent then throws, so the scene must contain that object.
        GameObject.Find("ShowerObject").GetComponent<AudioSource>().playOnAwake = false;



    }

    void Update()
    {

        if (Input.GetMouseButton(0))
        {

            Ray beam = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // Runs on each frame the button is held until something is picked; Physics.Raycast
            // only hits 3D colliders.
            if (Physics.Raycast(beam, out hit) && is_instrument_slected == false)
            {
                if (hit.collider.tag == "Draggable")
                {
                    is_erase_itemselected = true;
                    if (hit.collider.name == "WatersparyObject")
                    {
                        Debug.Log("Water spary");
                        tuitorial_id = 1;
                        Tuitorial(tuitorial_id);

                        if (MusicManager.Instance.play_sound == true)
                        {
                        }
                        
                    }
                    else if (hit.collider.name == "SpongeObject")
                    {
                        tuitorial_id = 2;
                        Tuitorial(tuitorial_id);
                    }
                    else if (hit.collider.name == "ShowerObject")
                    {
                        tuitorial_id = 3;
                        Tuitorial(tuitorial_id);
                        Debug.Log("sound playyyyyyyyy" + tuitorial_id);
                        if (MusicManager.Instance.play_sound == true)
                        {
                            play_water_sound();
                        }
                        else
                        {
                            GameObject.Find("ShowerObject").GetComponent<AudioSource>().mute = true;
                        }
                    }
                    else if (hit.collider.name == "TowelObject")
                    {
                        tuitorial_id = 4;
                        Tuitorial(tuitorial_id);
                    }
                    else if (hit.collider.name == "DusterObject")
                    {
                        tuitorial_id = 5;
                        Tuitorial(tuitorial_id);
                    }
                    else if (hit.collider.name == "AutoShower1")
                    {
                        Debug.Log(hit.collider.name);
                        tuitorial_id = 6;
                        Tuitorial(tuitorial_id);
                    }
                    else if (hit.collider.name == "AutoShower2")
                    {
                        tuitorial_id = 7;
                        Tuitorial(tuitorial_id);
                    }
                    else if (hit.collider.name == "Autotowel")
                    {
                        tuitorial_id = 8;
                        Tuitorial(tuitorial_id);
                    }
                    else if (hit.collider.name == "Autosoap1")
                    {
                        tuitorial_id = 9;
                        Tuitorial(tuitorial_id);
                    }
                    else if (hit.collider.name == "Autosoap2")
                    {
                        tuitorial_id = 10;
                        Tuitorial(tuitorial_id);
                    }
                    else if (hit.collider.name == "TattoBrushObject")
                    {
                        tuitorial_id = 11;
                        Tuitorial(tuitorial_id); 
                    }
                    else if (hit.collider.name == "Sticker(Clone)")
                    {
                        tuitorial_id = 12;
                        Tuitorial(tuitorial_id); 
                    }
                    else
                    {
                        
                    }
                    // Common pick-up for every Draggable, whatever its name: lock the selection,
                    // start dragging, and remember the depth and grab offset.
                    is_instrument_slected = true;
                    dragging = true;
                    toDrag = hit.transform;
                    dist = hit.transform.position.z - Camera.main.transform.position.z;

                    Vector3 v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
                    v3 = Camera.main.ScreenToWorldPoint(v3);
                    offset = toDrag.position - v3;
                }

            }
        }



        if (Input.GetMouseButton(0))
        {
            if (dragging)
            {
                // Using depth dist keeps the world point at the object's z; for example, an object
                // at z 0 with the camera at z -10 gives dist 10.
                Vector3 v3 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, dist);
                v3 = Camera.main.ScreenToWorldPoint(v3);
                // Each tool id has its own box. The test is on the cursor point, not the final
                // position, so the object can sit beyond the box by the offset. While the cursor
                // is outside the box, the object stays where it last was; tool 6, for instance,
                // moves only while the cursor's y is between -3.5 and 3.
                if (tuitorial_id == 6)
                {
                    if (v3.y <= 3 && v3.y>=-3.5f)
                    {
                        if (toDrag != null)
                        {
                            toDrag.position = v3 + offset;
                        }
                    }
                }
                else if (tuitorial_id == 7)
                {
                    if (v3.y <= 5 && v3.y >= 1)
                    {
                        if (toDrag != null)
                        {
                            toDrag.position = v3 + offset;
                        }
                    }
                }
                else if (tuitorial_id == 8)
                {
                    if (v3.x <= 30.65f && v3.x >= -20.25f && v3.y<=4.5f && v3.y >=-3f)
                    {
                        if (toDrag != null)
                        {
                            toDrag.position = v3 + offset;
                        }
                    }
                }

                else if (tuitorial_id == 9)
                {
                    if (v3.x <= 15.65f && v3.x >= -15.25f && v3.y <= 5.5f && v3.y >= -5f)
                    {
                        if (toDrag != null)
                        {
                            toDrag.position = v3 + offset;
                        }
                    }
                }

                else if (tuitorial_id == 10)
                {
                    if (v3.x <= 20f && v3.x >= 10f && v3.y <= 5f && v3.y >= 0f){
                        Debug.Log(v3.x + " " + v3.y);
                        if (toDrag != null)
                        {
                            toDrag.position = v3 + offset;
                        }
                    }
                }
                else if (tuitorial_id == 3)
                {
                    if (v3.x <= 20.65f && v3.x >= -20.25f && v3.y <= 8f && v3.y >= -4f)
                    {
                        if (toDrag != null)
                        {
                            toDrag.position = v3 + offset;
                        }
                    }
                }
                else
                {
                    // Ids without a branch of their own (1, 2, 4, 5, 11, 12, and 0 before any
                    // pick) share this wide box, which reaches up to y 17.
                    if (v3.x <= 20.65f && v3.x >= -20.25f && v3.y <= 17f && v3.y >= -4f)
                    {
                        if (toDrag != null)
                        {
                            toDrag.position = v3 + offset;
                        }
                    }
                }

            }
        }


        // Runs on every release, even when nothing was picked, and clears the selection so the
        // next press can raycast again.
        if (Input.GetMouseButtonUp(0))
        {
            is_created = false;

            // Only the shower (id 3) switches on water drops in DrawingController, and only once
            // it has been released.
            if (tuitorial_id == 3) {
                DrawingController.ActivateWaterDrops = true;
            }
            // Shower and Waterspray are inspector references and must be assigned. The shower's
            // source is muted rather than stopped, and play_water_sound undoes this by unmuting
            // it.
            Shower.GetComponent<AudioSource>().mute = true;
            Waterspray.GetComponent<AudioSource>().loop = false;
            if (tuitorial_id == 1) {
            }

            ButtonController.play_sound_once = true;
            Debug.Log("stop dragging");
            is_instrument_slected = false;

            is_erase_itemselected = false;
            dragging = false;
        }
    }


    /// <summary>
    /// Looks up GameplayController by name on every call and passes the static tuitorial_id, which
    /// callers set just before, rather than the id argument.
    /// </summary>
    void Tuitorial(int id)
    {

        DrawingController drawcontroller = GameObject.Find("GameplayController").GetComponent<DrawingController>();

        drawcontroller.SelectTool(tuitorial_id);
    }
    /// <summary>
    /// Unmutes the shower's clip and restarts it looping; it keeps looping until a release mutes it
    /// again.
    /// </summary>
    void play_water_sound() {
        GameObject.Find("ShowerObject").GetComponent<AudioSource>().mute = false;
        GameObject.Find("ShowerObject").GetComponent<AudioSource>().loop = true;
        GameObject.Find("ShowerObject").GetComponent<AudioSource>().Play();
    }
    void play_splash_water_sound() {
        Debug.Log("sounddddddddddplay");
        GameObject.Find("WatersparyObject").GetComponent<AudioSource>().mute = false;
        GameObject.Find("WatersparyObject").GetComponent<AudioSource>().loop = true;
        GameObject.Find("WatersparyObject").GetComponent<AudioSource>().Play();
    }
}
