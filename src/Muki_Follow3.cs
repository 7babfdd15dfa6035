/*
 * Turns this object toward NowCam's current camera each frame, but keeps its pitch near level
 * while the vertical input is below 0.5. Start fetches Rewired player 0 and the GlobalSet and
 * NowCam components on the object named "Global_Null", and Update does nothing while NowCam has no
 * camera. Whether joutaiList contains "soutaiIDOU" decides which axis is read, "Vertical" or
 * "Vertical_stick". At 0.5 or more on that axis, the object always looks at the camera.
 */
using UnityEngine;

public class muki_Follow3 : MonoBehaviour {

    GameObject Global_Null;
    GlobalSet GlobalSetScript;

    NowCam NowCamScript;

    //ì¸óÕ[
    private Rewired.Player player0;//ç≈èâÇ…ê∂ê¨

    // Use this for initialization
    void Start () {
        player0 = Rewired.ReInput.players.GetPlayer(0);//ç≈èâÇ…ê∂ê¨
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        NowCamScript = Global_Null.GetComponent<NowCam>();

    }

    // Update is called once per frame
    void Update ()
    {
        if (NowCamScript.NowCamera == null)
        {
            return;
        }

        //all
        if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            //ç∂âEÇ†Ç‹ÇËä÷åWÇ»Ç≠ëOï˚å¸Ç≠ÉLÅ[
            if (player0.GetAxis("Vertical") < 0.5f) 
            {
                //—ßÇ›Ç‚Ç∑ÇﬂÇ…ÇµÇΩêßå¿
                if (transform.localRotation.x > -0.1f)
                {
                    // localRotation.x is the quaternion x component, not degrees. For a pure pitch
                    // it equals sin(angle/2), so 0.01 is about 1.15 degrees and -0.1 about -11.5
                    // degrees, and LookAt runs only between those two.
                    if (transform.localRotation.x > 0.01f)
                    {
                        // The test reads the local rotation, but this reset writes world euler
                        // angles, zeroing only pitch and keeping yaw and roll.
                        Vector3 v = transform.eulerAngles;
                        v.x = 0f;
                        transform.eulerAngles = v;
                    }
                    else
                    {
                        transform.LookAt(NowCamScript.NowCamera.transform);
                    }
                }
                else
                {
                    Vector3 v = transform.eulerAngles;
                    v.x = 0f;
                    transform.eulerAngles = v;
                    
                }

            }
            else
            {
            transform.LookAt(NowCamScript.NowCamera.transform);

            }


        }
        else
        {
            //ç∂âEÇ†Ç‹ÇËä÷åWÇ»Ç≠ëOï˚å¸Ç≠ÉLÅ[
            if (player0.GetAxis("Vertical_stick") < 0.5f)
            {

                //—ßÇ›Ç‚Ç∑ÇﬂÇ…ÇµÇΩêßå¿
                if (transform.localRotation.x > -0.1f)
                {
                    // This uses the same pitch band as the branch without "soutaiIDOU"; only the
                    // axis read above differs.
                    if (transform.localRotation.x > 0.01f)
                    {
                        Vector3 v = transform.eulerAngles;
                        v.x = 0f;
                        transform.eulerAngles = v;
                    }
                    else
                    {
                        transform.LookAt(NowCamScript.NowCamera.transform);
                    }
                }
                else
                {
                    Vector3 v = transform.eulerAngles;
                    v.x = 0f;
                    transform.eulerAngles = v;

                }
            }
            else
            {
                transform.LookAt(NowCamScript.NowCamera.transform);
            }
               

        }
    }
}
