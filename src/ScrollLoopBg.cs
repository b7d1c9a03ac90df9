/*
 * Scrolls six background layers left in three pairs of speeds to give a parallax effect, and wraps
 * each layer back to the right once it passes the left edge.
 */
using UnityEngine;
using UnityEngine.UI;
public class ScrollLoopBg : MonoBehaviour
{
    public GameObject final_bg1;
    public GameObject final_bg2;
    public GameObject final_bg3;
    public GameObject final_bg4;
    public GameObject final_bg5;
    public GameObject final_bg6;
    // Use this for initialization
    void Start()
    {

    }


    void Update()
    {
        // Translate moves along the object's own axes by default; the speeds are 1.2, 8.2 and 13.2
        // units per second.
        final_bg1.transform.Translate(-1.2f * Time.deltaTime, 0, 0);
        final_bg2.transform.Translate(-1.2f * Time.deltaTime, 0, 0);
        final_bg3.transform.Translate(-8.2f * Time.deltaTime, 0, 0);
        final_bg4.transform.Translate(-8.2f * Time.deltaTime, 0, 0);
        final_bg5.transform.Translate(-13.2f * Time.deltaTime, 0, 0);
        final_bg6.transform.Translate(-13.2f * Time.deltaTime, 0, 0);

        // The wrap test uses local x, and the reset drops any overshoot and fixes y and z. A fast
        // layer travels from 29.4 to -24.4, which is 53.8 units, in about 4.1 seconds at 13.2
        // units per second.
        if (final_bg1.transform.localPosition.x < -24.4f)
        {
            final_bg1.transform.localPosition = new Vector3(29f, 0.6f, -0.1f);
        }
        if (final_bg2.transform.localPosition.x < -24.4f)
        {
            final_bg2.transform.localPosition = new Vector3(29f, 0.6f, -0.1f);
        }
        if (final_bg3.transform.localPosition.x < -24.4f)
        {
            final_bg3.transform.localPosition = new Vector3(29.6f, 0.6f, -0.1f);
        }
        if (final_bg4.transform.localPosition.x < -24.4f)
        {
            final_bg4.transform.localPosition = new Vector3(29.6f, 0.6f, -0.1f);
        }
        if (final_bg5.transform.localPosition.x < -24.4f)
        {
            final_bg5.transform.localPosition = new Vector3(29.4f, 0.6f, -0.1f);
        }
        if (final_bg6.transform.localPosition.x < -24.4f)
        {
            final_bg6.transform.localPosition = new Vector3(29.4f, 0.6f, -0.1f);
        }
    }
}
