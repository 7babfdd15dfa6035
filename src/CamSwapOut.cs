/*
 * Picks which of several scene cameras renders and hears, one script instance per camera, each
 * enabling or disabling its own Camera and AudioListener by comparing its transform name with
 * shared game state. Update first checks GlobalSet.EVcamfrag modes, then the first-person button,
 * then the PC's bokoName, and for some bokoName values the PC's distance to three doors and
 * whether boss models are showing. The chosen camera writes itself into NowCam.NowCamera, which
 * LateUpdate reads to keep the previous camera on when bokoName has no rule. Start also sets
 * post-processing and Pixelate by the "soutaiIDOU" state, and OnDestroy writes fixed values back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;
using Rewired;
using UnityEngine.PostProcessing;

public class CamSwapOut : MonoBehaviour {
    GlobalSet GlobalSetScript;
    NowCam NowCamScript;
    Text messageText;
    GameObject PC;
    PCmove PCmoveScript;
    PCmotion PCmotionScript;
    /// <summary>
    /// Copied from PCmove in Start and again each Update; LateUpdate uses the value from the latest
    /// Update that reached the copy.
    /// </summary>
    string bokoName;
    Camera CompCam;
    AudioListener CamAudioListener;
    GameObject door_1F;
    GameObject door_hnrS;
    GameObject door_hnrW;
    /// <summary>
    /// When true, Update turns this camera toward the "chushiten" target plus offset, or toward the
    /// PC for the boss cameras.
    /// </summary>
    public bool LookAtFrag = false;
    Transform LooktAtTarget;
    public Vector3 offset;
    GameObject camShake_temp;
    Animator shakeAnimator;
    camShake camShakeScript;
    RawImage otherPanel;
    RawImage shinescoPanel;
    GameObject filmLine_L;
    GameObject filmLine_R;
    /// <summary>
    /// Scratch copies of the film lines' positions so x and z are kept while only y is rewritten.
    /// </summary>
    Vector3 filmLineLpos;
    Vector3 filmLineRpos;
    Vector3 pos;

    GameObject uo;
    GameObject uoModel;
    /// <summary>
    /// Set once in Start from whether "uo" exists in the scene; it is never changed later, so it
    /// decides whether uo and uoModel may be read.
    /// </summary>
    bool BossImasuFrag01 = false;
    /// <summary>
    /// Mirrors uoModel.activeSelf; refreshed in Update only while bokoName is one of the
    /// door-checked names.
    /// </summary>
    bool BossDetemasuFrag01 = false;
    GameObject sk;
    GameObject skModel;
    bool BossImasuFrag02 = false;
    bool BossDetemasuFrag02 = false;

    private Player player0;

    private static Dictionary<string, int> gi;
    private static Dictionary<string, int> gj;

    /// <summary>
    /// Caches every object and component the per-frame logic reads; GameObject.Find returns null
    /// for a missing name, so a scene without any of these objects makes the later lookups throw.
    /// </summary>
    void Start() {
        this.player0 = ReInput.players.GetPlayer(0);

        GameObject globalnull = GameObject.Find("Global_Null");
        this.GlobalSetScript = globalnull.GetComponent<GlobalSet>();
        this.NowCamScript = globalnull.GetComponent<NowCam>();
        this.messageText = GameObject.Find("message").GetComponent<Text>();
        this.PC = GameObject.Find("PC");
        this.PCmoveScript = this.PC.GetComponent<PCmove>();
        this.PCmotionScript = this.PC.GetComponent<PCmotion>();
        this.CompCam = GetComponent<Camera>();
        this.CamAudioListener = GetComponent<AudioListener>();
        this.door_1F = GameObject.Find("door_1F");
        this.door_hnrS = GameObject.Find("door_hnrS");
        this.door_hnrW = GameObject.Find("door_hnrW");
        this.LooktAtTarget = GameObject.Find("chushiten").transform;
        this.camShake_temp = GameObject.Find("camShake_temp");
        this.shakeAnimator = this.camShake_temp.GetComponentInChildren<Animator>();
        this.camShakeScript = this.camShake_temp.GetComponent<camShake>();
        this.otherPanel = GameObject.Find("otherPanel").GetComponent<RawImage>();
        this.shinescoPanel = GameObject.Find("shinescoPanel").GetComponent<RawImage>();
        this.shinescoPanel.enabled = false;

        this.filmLine_L = GameObject.Find("filmLine_L");
        this.filmLine_R = GameObject.Find("filmLine_R");
        this.bokoName = this.PCmoveScript.bokoName;

        if (GameObject.Find("uo") == null) {
            this.BossImasuFrag01 = false;
            this.BossDetemasuFrag01 = false;
        }
        else {
            this.BossImasuFrag01 = true;
            this.uo = GameObject.Find("uo");
            // The boss model is taken as the second child of "uo", so "uo" must have at least two
            // children; for "sk" below it is the first child.
            this.uoModel = this.uo.gameObject.transform.GetChild(1).gameObject;
            if (this.uoModel.activeSelf) {
                this.BossDetemasuFrag01 = true;
            }
            else {
                this.BossDetemasuFrag01 = false;
            }
        }
        if (GameObject.Find("sk") == null) {
            this.BossImasuFrag02 = false;
            this.BossDetemasuFrag02 = false;
        }
        else {
            this.BossImasuFrag02 = true;
            this.sk = GameObject.Find("sk");
            this.skModel = this.sk.gameObject.transform.GetChild(0).gameObject;
            if (this.skModel.activeSelf) {
                this.BossDetemasuFrag02 = true;
            }
            else {
                this.BossDetemasuFrag02 = false;
            }
        }

        // Pixelate stays on unless joutaiList contains "soutaiIDOU", and it is only set here, not
        // per frame.
        var pixelate = GetComponent<Pixelate>();//(初期化）経路イベント等でPixelateエフェクト
        if (!(this.GlobalSetScript.joutaiList.Contains("soutaiIDOU"))) {
            pixelate.enabled = true;
        }
        else {
            pixelate.enabled = false;
        }

        // + PostEffect _ Bloom, ColorGrading (初期化）
        PostProcessingBehaviour ppb = GetComponent<PostProcessingBehaviour>();
        // The "cam_syukan" camera is left out of the bloom change, though it still gets the color
        // grading below.
        if (transform.name != "cam_syukan") {
            // The settings are copied out, changed and assigned back, because editing the copied
            // value alone would leave the profile as it was.
            var bloom = ppb.profile.bloom.settings;
            if (!(this.GlobalSetScript.joutaiList.Contains("soutaiIDOU"))) {
                bloom.bloom.threshold = 0.8f;
                bloom.bloom.softKnee = 0.8f;
            }
            else {
                bloom.bloom.threshold = 0.9f;
                bloom.bloom.softKnee = 0.6f;
            }
            ppb.profile.bloom.settings = bloom;
        }

        // Without "soutaiIDOU" the image is brighter and more contrasted (exposure 0.3, saturation
        // 0.64, contrast 1.2); with it, exposure 0, saturation 0.8, contrast 1.
        var colorGrading = ppb.profile.colorGrading.settings;
        if (!(this.GlobalSetScript.joutaiList.Contains("soutaiIDOU"))) {
            colorGrading.basic.postExposure = 0.3f;
            colorGrading.basic.saturation = 0.64f;
            colorGrading.basic.contrast = 1.2f;
        }
        else {
            colorGrading.basic.postExposure = 0f;
            colorGrading.basic.saturation = 0.8f;
            colorGrading.basic.contrast = 1f;
        }
        ppb.profile.colorGrading.settings = colorGrading;
    }
    /// <summary>
    /// Modes are tested in a fixed order and each returns early: 200 freezes everything, 40 to 42
    /// hands control to CamSwapSC, 1000 shows only EVcam01. Otherwise a showing message freezes the
    /// choice, then the first-person view, the bokoName rules and finally LookAt aiming run.
    /// </summary>
    void Update() {
        // Mode 200 leaves the enabled state, position and film lines exactly as the last frame set
        // them.
        if (this.GlobalSetScript.EVcamfrag == 200) {
            return;
        }
        // CamSwapSC enables its own cameras in this range, so every camera of this kind turns off;
        // the AudioListener is left as it was.
        if (this.GlobalSetScript.EVcamfrag >= 40 && this.GlobalSetScript.EVcamfrag <= 42) {
            this.CompCam.enabled = false;
            return;
        }

        // In mode 1000 only "EVcam01" runs, with the shinescoPanel shown and the film lines
        // animated; every other camera turns off.
        if (this.GlobalSetScript.EVcamfrag == 1000) {
            if (this.transform.name == "EVcam01") {
                this.CompCam.enabled = true;
                this.CamAudioListener.enabled = true;
                this.NowCamScript.NowCamera = this.gameObject;
                this.shinescoPanel.enabled = true;
                if (GlobalSetScript.NowPlayRT != 0) {
                    // While NowPlayRT is not 0 both lines rise 0.25 units a second until y passes
                    // -2.58, and the next frame snaps them back to -3.21. From -3.21 they need
                    // 0.63 / 0.25 = 2.52 seconds, so the motion repeats about every 2.5 seconds.
                    if (this.filmLine_L.transform.position.y <= -2.58f) {
                        this.filmLineLpos = this.filmLine_L.transform.position;
                        this.filmLine_L.transform.position = new Vector3(this.filmLineLpos.x, this.filmLine_L.transform.position.y + 0.25f * Time.deltaTime, this.filmLineLpos.z);
                        this.filmLineRpos = this.filmLine_R.transform.position;
                        this.filmLine_R.transform.position = new Vector3(this.filmLineRpos.x, this.filmLine_R.transform.position.y + 0.25f * Time.deltaTime, this.filmLineRpos.z);
                    }
                    else {
                        this.filmLineLpos = this.filmLine_L.transform.position;
                        this.filmLine_L.transform.position = new Vector3(this.filmLineLpos.x, -3.21f, this.filmLineLpos.z);
                        this.filmLineRpos = this.filmLine_R.transform.position;
                        this.filmLine_R.transform.position = new Vector3(this.filmLineRpos.x, -3.21f, this.filmLineRpos.z);
                    }
                }
                else {
                    this.filmLineLpos = this.filmLine_L.transform.position;
                    this.filmLine_L.transform.position = new Vector3(this.filmLineLpos.x, -3.21f, this.filmLineLpos.z);
                    this.filmLineRpos = this.filmLine_R.transform.position;
                    this.filmLine_R.transform.position = new Vector3(this.filmLineRpos.x, -3.21f, this.filmLineRpos.z);
                }
            }
            else {
                this.CompCam.enabled = false;
                this.CamAudioListener.enabled = false;
            }
            return;
        }
        // Outside mode 1000 the panel is hidden and the film lines are reset every frame, before
        // the message check, so they rest even while a message is showing.
        this.shinescoPanel.enabled = false;
        this.filmLineLpos = this.filmLine_L.transform.position;
        this.filmLine_L.transform.position = new Vector3(this.filmLineLpos.x, -3.21f, this.filmLineLpos.z);
        this.filmLineRpos = this.filmLine_R.transform.position;
        this.filmLine_R.transform.position = new Vector3(this.filmLineRpos.x, -3.21f, this.filmLineRpos.z);

        // While the message text is non-empty no camera changes, so the one active when the
        // message appeared stays.
        if (this.messageText.text != string.Empty) {
            return;
        }

        // First-person is never taken for EVcamfrag 50 to 61.
        if (this.GlobalSetScript.EVcamfrag < 50 || this.GlobalSetScript.EVcamfrag > 61) {
            // The first-person view needs all of these at once: "syukan_OK" in joutaiList, the
            // Rewired button held, no texture on otherPanel and ATfrag at 0; letting go of the
            // button falls back to the rules below on the next frame.
            if (this.GlobalSetScript.joutaiList.Contains("syukan_OK") && this.player0.GetButton("FirstPersonViewing") && this.otherPanel.texture == null && this.PCmotionScript.ATfrag == 0) {
                if (this.transform.name == "cam_syukan") {
                    this.CompCam.enabled = true;
                    this.CamAudioListener.enabled = true;
                    this.NowCamScript.NowCamera = this.gameObject;
                }
                else {
                    this.CompCam.enabled = false;
                    this.CamAudioListener.enabled = false;
                }
                return;
            }
        }

        this.bokoName = this.PCmoveScript.bokoName;
        // A camera named "cam_" plus bokoName always wins, for example "cam_yuka01" when bokoName
        // is "yuka01".
        if ("cam_" + this.bokoName == this.transform.name) {
            this.CompCam.enabled = true;
            this.CamAudioListener.enabled = true;
            this.NowCamScript.NowCamera = this.gameObject;

            switch (bokoName) {
                case "yuka01":
                    this.pos = this.transform.position;
                    // The camera follows the PC at a quarter of its x and 3 units above it, with z
                    // unchanged; PC x 4 and y 0 give x 0.091 and y 3.
                    this.transform.position = new Vector3(this.PC.transform.position.x * 0.25f - 0.909f, this.PC.transform.position.y + 3f, this.pos.z);
                    break;
                case "yuka06":
                    this.pos = this.transform.position;
                    // Only z follows the PC, at half its z minus 2; PC z 6 gives camera z 1.
                    this.transform.position = new Vector3(this.pos.x, this.pos.y, this.PC.transform.position.z * 0.5f - 2f);
                    break;
            }
        }
        else {
            // Every camera whose name does not match bokoName runs this switch; a bokoName that is
            // not listed turns it off here, and LateUpdate may turn it back on.
            switch (bokoName) {
                //ボコ名がここに登録されていなければカメラ分岐の必要がない
                case "yuka00":
                case "ajisai_00":
                case "ajisai_02":
                case "ajisai_03":
                case "ajisai_06":
                case "shida_00":
                case "shida_01":
                case "shida_02":
                case "koke_L_02":
                    // All three distances are measured every frame from the PC to each door; 1.7
                    // is the threshold used by each case below.
                    float DistanceCFromDoor1F_Open = Vector3.Distance(PC.transform.position, this.door_1F.transform.position);
                    float DistanceCFromDoorhnrS = Vector3.Distance(PC.transform.position, this.door_hnrS.transform.position);
                    float DistanceCFromDoorhnrW = Vector3.Distance(PC.transform.position, this.door_hnrW.transform.position);
                    // Boss visibility is refreshed only in this branch, so under other bokoName
                    // values the boss flags keep their last value.
                    if (this.BossImasuFrag01) {
                        if (this.uoModel.activeSelf) {
                            this.BossDetemasuFrag01 = true;
                        }
                        else {
                            this.BossDetemasuFrag01 = false;
                        }
                    }
                    if (this.BossImasuFrag02) {
                        if (this.skModel.activeSelf) {
                            this.BossDetemasuFrag02 = true;
                        }
                        else {
                            this.BossDetemasuFrag02 = false;
                        }
                    }
                    switch (this.transform.name) {
                        case "cam_Main":
                            // cam_Main is used only when neither boss model is active and the PC
                            // is more than 1.7 from all three doors; a PC 1.7 or closer to any
                            // door, or a visible boss, turns it off.
                            if (!this.BossDetemasuFrag01 && !this.BossDetemasuFrag02) {
                                if (DistanceCFromDoor1F_Open > 1.7f && DistanceCFromDoorhnrS > 1.7f && DistanceCFromDoorhnrW > 1.7f) {
                                    this.CompCam.enabled = true;
                                    this.CamAudioListener.enabled = true;
                                    this.NowCamScript.NowCamera = this.gameObject;
                                }
                                else {
                                    this.CompCam.enabled = false;
                                    this.CamAudioListener.enabled = false;
                                }
                            }
                            else {
                                this.CompCam.enabled = false;
                                this.CamAudioListener.enabled = false;
                            }
                            break;
                        case "BossCam01":
                            // The boss cameras take over as soon as their boss model is active,
                            // whatever the door distances.
                            if (this.BossDetemasuFrag01) {
                                this.CompCam.enabled = true;
                                this.CamAudioListener.enabled = true;
                                this.NowCamScript.NowCamera = this.gameObject;
                            }
                            else {
                                this.CompCam.enabled = false;
                                this.CamAudioListener.enabled = false;
                            }
                            break;
                        case "BossCam02":
                            if (this.BossDetemasuFrag02) {
                                this.CompCam.enabled = true;
                                this.CamAudioListener.enabled = true;
                                this.NowCamScript.NowCamera = this.gameObject;
                            }
                            else {
                                this.CompCam.enabled = false;
                                this.CamAudioListener.enabled = false;
                            }
                            break;
                        case "cam_1F":
                            // At 1.7 or less from door_1F this camera turns on and keeps its z 0.5
                            // behind the PC; PC z 3 puts the camera at z 2.5.
                            if (DistanceCFromDoor1F_Open <= 1.7f) {
                                this.CompCam.enabled = true;
                                this.CamAudioListener.enabled = true;
                                this.NowCamScript.NowCamera = this.gameObject;
                                this.pos = this.transform.position;
                                this.transform.position = new Vector3(this.pos.x, this.pos.y, this.PC.transform.position.z - 0.5f);

                            }
                            else {
                                this.CompCam.enabled = false;
                                this.CamAudioListener.enabled = false;
                            }
                            break;
                        case "cam_HnrS":
                            if (DistanceCFromDoorhnrS <= 1.7f) {
                                this.CompCam.enabled = true;
                                this.CamAudioListener.enabled = true;
                                this.NowCamScript.NowCamera = this.gameObject;
                                this.pos = this.transform.position;
                                this.transform.position = new Vector3(this.pos.x, this.pos.y, this.PC.transform.position.z - 0.5f);
                            }
                            else {
                                this.CompCam.enabled = false;
                                this.CamAudioListener.enabled = false;
                            }
                            break;
                        case "cam_HnrW":
                            if (DistanceCFromDoorhnrW <= 1.7f) {
                                this.CompCam.enabled = true;
                                this.CamAudioListener.enabled = true;
                                this.NowCamScript.NowCamera = this.gameObject;
                                this.pos = this.transform.position;
                                // This camera follows the PC along x, 0.5 past it, instead of
                                // along z as the other two door cameras do.
                                this.transform.position = new Vector3(this.PC.transform.position.x + 0.5f, this.pos.y, this.pos.z);
                            }
                            else {
                                this.CompCam.enabled = false;
                                this.CamAudioListener.enabled = false;
                            }
                            break;
                        default:
                            this.CompCam.enabled = false;
                            this.CamAudioListener.enabled = false;
                            break;
                    }
                    break;

                // For these bokoName values only cam_Main is used, with no door or boss check.
                case "doman":
                case "seman":
                case "zoneEffect":
                    if (this.transform.name == "cam_Main") {
                        this.CompCam.enabled = true;
                        this.CamAudioListener.enabled = true;
                        this.NowCamScript.NowCamera = this.gameObject;
                    }
                    else {
                        this.CompCam.enabled = false;
                        this.CamAudioListener.enabled = false;
                    }
                    break;

                case "kabe_monzen":
                    if (this.transform.name == "cam_yukaST") {
                        this.CompCam.enabled = true;
                        this.CamAudioListener.enabled = true;
                        this.NowCamScript.NowCamera = this.gameObject;
                    }
                    else {
                        this.CompCam.enabled = false;
                        this.CamAudioListener.enabled = false;
                    }
                    break;
                case "kabe_katsugiO":
                    if (this.transform.name == "cam_yuka01") {
                        this.CompCam.enabled = true;
                        this.CamAudioListener.enabled = true;
                        this.NowCamScript.NowCamera = this.gameObject;
                        this.pos = this.transform.position;
                        // Same following formula as the "yuka01" case above, applied while
                        // bokoName is "kabe_katsugiO".
                        this.transform.position = new Vector3(this.PC.transform.position.x * 0.25f - 0.909f, this.PC.transform.position.y + 3f, this.pos.z);
                    }
                    else {
                        this.CompCam.enabled = false;
                        this.CamAudioListener.enabled = false;
                    }
                    break;
                case "kabe_katsugiU":
                    if (this.transform.name == "cam_yuka06") {
                        this.CompCam.enabled = true;
                        this.CamAudioListener.enabled = true;
                        this.NowCamScript.NowCamera = this.gameObject;
                        this.pos = this.transform.position;
                        // Same following formula as the "yuka06" case above.
                        this.transform.position = new Vector3(this.pos.x, this.pos.y, this.PC.transform.position.z * 0.5f - 2f);
                    }
                    else {
                        this.CompCam.enabled = false;
                        this.CamAudioListener.enabled = false;
                    }
                    break;
                case "kabe_yayoiLook":
                    if (this.transform.name == "cam_yuka09") {
                        this.CompCam.enabled = true;
                        this.CamAudioListener.enabled = true;
                        this.NowCamScript.NowCamera = this.gameObject;
                    }
                    else {
                        this.CompCam.enabled = false;
                        this.CamAudioListener.enabled = false;
                    }
                    break;
                case "key_R":
                case "ef_hikari1":
                case "darani_model12":
                    if (this.transform.name == "cam_yuka07") {
                        this.CompCam.enabled = true;
                        this.CamAudioListener.enabled = true;
                        this.NowCamScript.NowCamera = this.gameObject;
                    }
                    else {
                        this.CompCam.enabled = false;
                        this.CamAudioListener.enabled = false;
                    }
                    break;
                // Any bokoName not listed turns off every camera not named after it; LateUpdate
                // then turns the current NowCamera back on.
                default:
                    this.CompCam.enabled = false;
                    this.CamAudioListener.enabled = false;
                    break;
            }
        }

        // Aiming runs after the camera choice and on every instance with LookAtFrag set, enabled
        // or not.
        if (this.LookAtFrag == true) {

            // Aiming is steady when the shake animator's state hash equals this value, and shake
            // offsets are added otherwise.
            if (this.shakeAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == 325334571) {
                //shakeモーションが動いていない時
                if (this.transform.name == "BossCam01" || this.transform.name == "BossCam02") {
                    if (this.BossImasuFrag01) {
                        Vector3 TargetPC1 = this.PC.transform.position;
                        float Distancex = Vector3.Distance(TargetPC1, this.uo.transform.position);
                        // The aim point rises 1.4 above the PC and drops 0.04 for each unit
                        // between the PC and "uo"; at 10 units it is 1.0 above the PC.
                        this.transform.LookAt(TargetPC1 + new Vector3(0, 1.4f - (Distancex * 0.04f), 0));
                    }
                    // When both bosses exist both LookAt calls run, and this second one sets the
                    // final rotation.
                    if (this.BossImasuFrag02) {
                        Vector3 TargetPC2 = this.PC.transform.position;
                        float Distancey = Vector3.Distance(TargetPC2, this.sk.transform.position);
                        // Here the sign is flipped, so the aim point rises with distance: 0.75
                        // plus 0.04 per unit, 1.15 at 10 units.
                        this.transform.LookAt(TargetPC2 + new Vector3(0, 0.75f - (Distancey * -0.04f), 0));
                    }
                }
                else {
                    this.transform.LookAt(this.LooktAtTarget.position + this.offset);
                }
            }
            else {
                //↑の逆 shakeモーションが動いているとき
                if (this.transform.name == "BossCam01" || this.transform.name == "BossCam02") {
                    if (this.BossImasuFrag01) {
                        Vector3 TargetPC1 = this.PC.transform.position;
                        float Distancex = Vector3.Distance(TargetPC1, this.uo.transform.position);
                        float Distancez = Vector3.Distance(TargetPC1, this.camShakeScript.ShakePos);
                        // The weight falls linearly from 1 when the PC is at ShakePos to 0 at 40
                        // units, and goes negative past 40; at 20 units it is 0.5.
                        float DistanceAdjustment = (40f - Distancez) * 0.025f;
                        // The offset is the camShake_temp object's position scaled by that weight
                        // and added to the aim point.
                        Vector3 RandomVec = this.camShake_temp.transform.position * DistanceAdjustment;
                        this.transform.LookAt(TargetPC1 + new Vector3(0, 1.4f - (Distancex * 0.04f), 0) + RandomVec);
                    }
                    if (this.BossImasuFrag02) {
                        Vector3 TargetPC2 = this.PC.transform.position;
                        float Distancey = Vector3.Distance(TargetPC2, this.sk.transform.position);
                        float Distancew = Vector3.Distance(TargetPC2, this.camShakeScript.ShakePos);
                        float DistanceAdjustment = (40f - Distancew) * 0.025f;
                        Vector3 RandomVec = this.camShake_temp.transform.position * DistanceAdjustment;
                        this.transform.LookAt(TargetPC2 + new Vector3(0, 0.75f - (Distancey * -0.04f), 0) + RandomVec);
                    }
                }
                else {
                    // Other cameras use the same distance weight but still aim at "chushiten" plus
                    // offset, not at the PC.
                    Vector3 TargetPC = this.PC.transform.position;
                    float Distance = Vector3.Distance(TargetPC, this.camShakeScript.ShakePos);
                    float DistanceAdjustment = (40f - Distance) * 0.025f;
                    Vector3 RandomVec = this.camShake_temp.transform.position * DistanceAdjustment;
                    this.transform.LookAt(this.LooktAtTarget.position + this.offset + RandomVec);
                }
            }



        }




    }

    /// <summary>
    /// Unity runs every Update before any LateUpdate, so NowCamera here already holds whichever
    /// camera claimed it this frame, including EVcam01 in mode 1000 or cam_syukan in first-person.
    /// </summary>
    void LateUpdate() {
        // These modes and the message check skip the pass as Update does; mode 1000 is not
        // skipped, which keeps EVcam01 as NowCamera.
        if (this.GlobalSetScript.EVcamfrag == 200 || (this.GlobalSetScript.EVcamfrag >= 40 && this.GlobalSetScript.EVcamfrag <= 42)) {
            return;
        }

        if (this.messageText.text != string.Empty) {
            return;
        }

        // Listed bokoName values are already settled in Update and fall through with no change;
        // only the default case acts.
        if ("cam_" + bokoName != this.transform.name) {
            switch (this.bokoName) {
                //ボコ名がここに登録されていなければカメラ分岐の必要がない
                case "yuka00":
                case "ajisai_00":
                case "ajisai_02":
                case "ajisai_03":
                case "ajisai_06":
                case "shida_00":
                case "shida_01":
                case "shida_02":
                case "koke_L_02":
                    break;
                case "doman":
                case "seman":
                case "zoneEffect":
                    break;
                case "kabe_monzen":
                    break;
                case "kabe_katsugiO":
                    break;
                case "kabe_katsugiU":
                    break;
                case "kabe_yayoiLook":
                    break;
                case "key_R":
                case "ef_hikari1":
                case "darani_model12":
                    break;
                default:
                    // Names are compared, so the camera that was current stays on; with an
                    // unlisted bokoName and no camera named after it, the picture does not change.
                    if (this.transform.name == this.NowCamScript.NowCamera.name) {
                        this.CompCam.enabled = true;
                        this.CamAudioListener.enabled = true;
                        this.NowCamScript.NowCamera = this.gameObject;
                    }
                    else {
                        this.CompCam.enabled = false;
                        this.CamAudioListener.enabled = false;
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Color grading is written back to exposure 0, saturation 0.8 and contrast 1, the values used
    /// with "soutaiIDOU", and bloom to threshold 0.8 and soft knee 0.8, the values used without it.
    /// </summary>
    void OnDestroy() {
        PostProcessingBehaviour ppb = GetComponent<PostProcessingBehaviour>();
        if (transform.name != "cam_syukan") {
            var bloom = ppb.profile.bloom.settings;
            bloom.bloom.threshold = 0.8f;
            bloom.bloom.softKnee = 0.8f;
            ppb.profile.bloom.settings = bloom;
        }

        var colorGrading = ppb.profile.colorGrading.settings;
        colorGrading.basic.postExposure = 0f;
        colorGrading.basic.saturation = 0.8f;
        colorGrading.basic.contrast = 1f;
        ppb.profile.colorGrading.settings = colorGrading;
    }
}
