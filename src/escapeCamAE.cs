/*
 * Relays two public callbacks to the escape component on the object named camTempLegacy, cached in
 * Start.
 */
using UnityEngine;

public class escapeCamAE : MonoBehaviour
{
    private escape escapeScript;

    // Use this for initialization
    void Start()
    {
        GameObject cam = GameObject.Find("camTempLegacy");
        escapeScript = cam.GetComponent<escape>();
    }

    public void oikake_Rev1()
    {
        escapeScript.mzLast_agoJimen();
    }

    public void oikake_Rev2()
    {
        escapeScript.hikare_Start();
    }
}
