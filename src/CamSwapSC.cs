/*
 * Enables one of three event cameras while GlobalSet.EVcamfrag is 40, 41 or 42 and records it in
 * NowCam.NowCamera; every instance outside that range turns its Camera off each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CamSwapSC : MonoBehaviour {
    GlobalSet GlobalSetScript;
    NowCam NowCamScript;
    Camera CompCam;

    void Start() {
        GameObject globalnull = GameObject.Find("Global_Null");
        this.GlobalSetScript = globalnull.GetComponent<GlobalSet>();
        this.NowCamScript = globalnull.GetComponent<NowCam>();
        this.CompCam = GetComponent<Camera>();
    }

    void Update() {
        // These three modes are the range in which CamSwapOut turns its own cameras off.
        if (this.GlobalSetScript.EVcamfrag < 40 || this.GlobalSetScript.EVcamfrag > 42) {
            this.CompCam.enabled = false;
            return;
        }

        // Each value picks one camera by name: 40 "cam_clock", 41 "cam_syuki1", 42 "cam_syuki2";
        // AudioListeners are never changed here.
        switch (this.GlobalSetScript.EVcamfrag) {
            case 40:
                if (this.transform.name == "cam_clock") {
                    this.CompCam.enabled = true;
                    this.NowCamScript.NowCamera = this.gameObject;
                }
                else {
                    this.CompCam.enabled = false;
                }
                break;
            case 41:
                if (this.transform.name == "cam_syuki1") {
                    this.CompCam.enabled = true;
                    this.NowCamScript.NowCamera = this.gameObject;
                }
                else {
                    this.CompCam.enabled = false;
                }
                break;
            case 42:
                if (this.transform.name == "cam_syuki2") {
                    this.CompCam.enabled = true;
                    this.NowCamScript.NowCamera = this.gameObject;
                }
                else {
                    this.CompCam.enabled = false;
                }
                break;
        }
    }
}
