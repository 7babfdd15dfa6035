/*
 * Holds the active camera object, starting from "cam_Main". While joutaiList contains
 * "soutaiIDOU", it tracks whether stick input stays the same across a change of NowCamera. Update
 * stores the camera and stick axes, and LateUpdate compares against them. When the camera changed
 * but the stick did not, LateUpdate sets InputSonomamaFrag and schedules modoshimasu 0.2 seconds
 * later, which records the stick again and sets modoshiOKfrag. While the camera stays the same,
 * both public flags are cleared once the stick moves far enough from that recording or is
 * released.
 */
using UnityEngine;

public class NowCam : MonoBehaviour {
    
    public GameObject NowCamera;
    GlobalSet GlobalSetScript;

    GameObject maeCamera;
    public bool InputSonomamaFrag;

    float mae_h;
    float mae_v;
    float ima_h;
    float ima_v;
    float ato_h;
    float ato_v;

    float Sa_h;
    float Sa_v;

    public bool modoshiOKfrag;

    //à⁄ìÆçXêVèÛë‘ÇégópÅBà⁄ìÆÇµÇ»Ç¢å¿ÇËà⁄ìÆÇµÇ»Ç¢



    //ì¸óÕ[
    private Rewired.Player player0;//ç≈èâÇ…ê∂ê¨
    // Use this for initialization
    void Start () {
        player0 = Rewired.ReInput.players.GetPlayer(0);//ç≈èâÇ…ê∂ê¨
        NowCamera = GameObject.Find("cam_Main");
        GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();

        maeCamera = NowCamera;
        InputSonomamaFrag = false;
        modoshiOKfrag = false;

        mae_h = 0f;
        mae_v = 0f;
        ima_h = 0f;
        ima_v = 0f;
        ato_h = 0f;
        ato_v = 0f;
    }

    public void CamFalse()
    {
        if (NowCamera != null) NowCamera.GetComponent<Camera>().enabled = false;
    }
	
	// Update is called once per frame
	void LateUpdate () {

        if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            return;

        }

        //pc
        if (NowCamera != maeCamera)
        {

            ima_h = player0.GetAxis("Horizontal_stick");
            ima_v = player0.GetAxis("Vertical_stick");

            // This is exact float equality: the flag is set only when the stick reads the same
            // here as it did in Update this frame.
            if (mae_h == ima_h && mae_v == ima_v)
            {
                if (!InputSonomamaFrag)
                {
                    InputSonomamaFrag = true;

                    // The flag guard stops a second call from being scheduled while the flag stays
                    // set. modoshimasu is named by string here, so renaming the method breaks this
                    // call.
                    Invoke("modoshimasu", 0.2f); 
                }
                
            }
            else
            {
                InputSonomamaFrag = false;
                modoshiOKfrag = false;
            }

        }
        else
        {
            if (mae_h != ato_h || mae_v != ato_v )
            {

                if( InputSonomamaFrag && modoshiOKfrag) {

                    float mae_abs_h = Mathf.Abs(mae_h);
                    float mae_abs_v = Mathf.Abs(mae_v);

                    float ato_abs_h = Mathf.Abs(ato_h);
                    float ato_abs_v = Mathf.Abs(ato_v);


                    // Sa_h and Sa_v compare magnitudes only, so direction is ignored. For example,
                    // ato (0.8, 0.2) against mae (-0.5, 0.1) gives 0.3 + 0.1 = 0.4. That clears
                    // the flags normally, but not with "escape_ON", where the sum must reach 1.
                    if ( mae_abs_h >ato_abs_h)
                    {
                            Sa_h = mae_abs_h - ato_abs_h;
                    }
                    else
                    {
                        Sa_h = ato_abs_h - mae_abs_h;
                    }

                    if (mae_abs_v > ato_abs_v)
                    {
                        Sa_v = mae_abs_v - ato_abs_v;
                    }
                    else
                    {
                        Sa_v = ato_abs_v - mae_abs_v;
                    }

                    float Sa_hv = Sa_h + Sa_v;

                    if (!GlobalSetScript.joutaiList.Contains("escape_ON"))
                    {
                        if (Sa_hv >= 0.35f)
                        {
                            modoshiOKfrag = false;
                            InputSonomamaFrag = false;
                        }
                    }
                    else
                    {
                        if (Sa_hv >= 1f)
                        {
                            modoshiOKfrag = false;
                            InputSonomamaFrag = false;
                        }
                    }
                }

            }
        }
        
    }

    void Update()
    {
        if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            return;

        }

                    // The camera is copied here so LateUpdate can tell whether NowCamera was
                    // reassigned after this Update and before LateUpdate in the same frame.
                    maeCamera = NowCamera;
            mae_h = player0.GetAxis("Horizontal_stick");
            mae_v = player0.GetAxis("Vertical_stick");

            if (mae_h == 0 && mae_v == 0)
            {
                InputSonomamaFrag = false;
                modoshiOKfrag = false;
            }
          

    }

    void modoshimasu()
    {
        ato_h = player0.GetAxis("Horizontal_stick");
        ato_v = player0.GetAxis("Vertical_stick");
        modoshiOKfrag = true;
    }
}
