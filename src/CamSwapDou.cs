/*
 * Runs on each of several scene cameras and decides, every frame, whether this instance's own
 * Camera and AudioListener should be on; each branch that turns one on also writes this GameObject
 * into NowCam.NowCamera. Start caches scene objects by name, runs Boss_kakunin and sets
 * pixelation, bloom and colour grading from whether joutaiList holds "soutaiIDOU"; OnDestroy
 * writes fixed profile values back. Update reads shared state in a fixed order (EVcamfrag, the
 * message text, first-person input, then PCmove.bokoName and the boss flags) and, when LookAtFrag
 * is set, aims the camera with an optional shake offset. LateUpdate re-checks only areas its
 * switch does not list.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using Rewired;

public class CamSwapDou : MonoBehaviour
{
    /// <summary>
    /// Shared state read every frame: EVcamfrag selects the event mode, joutaiList holds string
    /// flags such as "soutaiIDOU", "syukan_OK" and "escape_ON", and NowPlayRT steers the film-line
    /// branch in the game-over mode.
    /// </summary>
    GlobalSet GlobalSetScript;
    /// <summary>
    /// Each branch that enables a camera stores that camera's GameObject in NowCamera, and
    /// LateUpdate compares instance names against it, so it acts as the record of which camera won
    /// the last switch.
    /// </summary>
    NowCam NowCamScript;
    /// <summary>
    /// An empty text is the gate for all area switching and aiming in Update and for everything in
    /// LateUpdate; while any text is shown, Update returns early and every camera keeps the state
    /// it had.
    /// </summary>
    Text messageText;
    GameObject PC;
    PCmove PCmoveScript;
    PCmotion PCmotionScript;
    /// <summary>
    /// Area key copied from PCmove; it is refreshed where Update reaches area selection and is then
    /// read by the aiming code and by LateUpdate, so on frames that return earlier those read the
    /// value from the last refresh.
    /// </summary>
    string bokoName;


    Camera CompCam;
    AudioListener CamAudioListener;
    /// <summary>
    /// When false, Update never changes this camera's rotation; camera switching still runs
    /// regardless of this flag.
    /// </summary>
    public bool LookAtFrag = false;
    /// <summary>
    /// Transform of the object named "chushiten"; with offset added it is the default aim point for
    /// cameras that have no special formula.
    /// </summary>
    Transform LooktAtTarget;
    /// <summary>
    /// World-space offset added to LooktAtTarget's position for the default aim; for example, a
    /// target at (0, 1, 0) with offset (0, 0.5, 2) makes the camera look at (0, 1.5, 2).
    /// </summary>
    public Vector3 offset;

    /// <summary>
    /// This object's world position, scaled by a distance factor, is added to the aim point
    /// whenever its child Animator is away from one fixed state; camShakeScript.ShakePos supplies
    /// the point that factor is measured from.
    /// </summary>
    GameObject camShake_temp;
    Animator shakeAnimator;
    camShake camShakeScript;

    //GameOver
    RawImage otherPanel;
    /// <summary>
    /// Shown only while EVcamfrag is 1000, and only by the EVcam01 instance; Start hides it, and
    /// every frame outside mode 1000 that gets past the 200 and 40 to 42 checks hides it again.
    /// </summary>
    RawImage shinescoPanel;


    /// <summary>
    /// These are moved only along y: parked at -3.21 outside the game-over mode and raised by 0.25
    /// units per second during it while at or below -2.58.
    /// </summary>
    GameObject filmLine_L, filmLine_R;
    Vector3 filmLineLpos, filmLineRpos;


    /// <summary>
    /// Scratch copy of the current position, so x (and z where the formula does not set it) is kept
    /// while the other axes are recomputed from the PC object's position.
    /// </summary>
    Vector3 pos;

    //Boss判定①
    GameObject uo;
    /// <summary>
    /// Filled by Boss_kakunin only when an active object named "uo" is found; uoModel is that
    /// object's second child, and its activeSelf decides BossDetemasuFrag01.
    /// </summary>
    GameObject uoModel;
    /// <summary>
    /// BossImasuFrag01 records that "uo" was found; BossDetemasuFrag01 records that its model child
    /// is active. Both are false when "uo" is absent, and only the second is re-read later in
    /// Update, inside the Dou_yuka12 case.
    /// </summary>
    public bool BossImasuFrag01 = false;
    public bool BossDetemasuFrag01 = false;

    //Boss判定②
    GameObject sk;
    /// <summary>
    /// First child of the "sk" object; its activeSelf is re-read every frame in the Dou_yuka7/8 and
    /// Dou_yuka9 group of areas to choose between cam_Main and BossCam02.
    /// </summary>
    GameObject skModel;
    /// <summary>
    /// Same meaning as the first boss's pair, for "sk"; when "sk" was not found at Start both stay
    /// false, so the areas that use them fall back to cam_Main or the save-zone split.
    /// </summary>
    bool BossImasuFrag02 = false, BossDetemasuFrag02 = false;

    //Boss判定③
    GameObject mz;
    /// <summary>
    /// First child of the "mz" object; its activeSelf decides whether Dou_yuka16 and Dou_yuka17 use
    /// the boss camera set or cam_Main.
    /// </summary>
    GameObject mzModel;
    /// <summary>
    /// Reference point for the BossCam aim height in the boss-3 cases, looked up by name only when
    /// "mz" is found.
    /// </summary>
    GameObject mzCamNull_1;
    bool BossImasuFrag03 = false, BossDetemasuFrag03 = false;



    /// <summary>
    /// Supplies camChangeSetFrag, which selects the boss-3 camera and aim per case, and mzHP, where
    /// a value above 50 selects Boss3camL over Boss3camM.
    /// </summary>
    iroiroDou iroiroDouScript;

    /// <summary>
    /// Vertical aim offset, recomputed right before each use, so it carries no meaning from one
    /// frame to the next.
    /// </summary>
    float cyushiP;

    /// <summary>
    /// Distance from the PC object to this object, compared with 0.515, splits cam_Main from
    /// cam_Dou_SZ in the Dou_yuka9 group of areas.
    /// </summary>
    GameObject save_Zone;

    /// <summary>
    /// Within 2 units of this object, the Dou_yuka20/21 areas hand the view to cam_Dou_yuka15
    /// instead of cam_Main.
    /// </summary>
    GameObject rift_oriba;

    /// <summary>
    /// Rewired player 0; its "FirstPersonViewing" button is polled with GetButton, which stays true
    /// for every frame the button is held.
    /// </summary>
    private Player player0;

    // Use this for initialization
    void Start()
    {
        //ゲーム内入力周り
        player0 = ReInput.players.GetPlayer(0);


        // All lookups run once and by exact object name; GameObject.Find returns only active
        // objects, so anything inactive or spawned after this point is not cached and the later
        // dereferences depend on these objects existing now.
        GameObject Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        NowCamScript = Global_Null.GetComponent<NowCam>();
        messageText = GameObject.Find("message").GetComponent<Text>();
        PC = GameObject.Find("PC");
        PCmoveScript = PC.GetComponent<PCmove>();
        PCmotionScript = PC.GetComponent<PCmotion>();

        // Camera and AudioListener on this same object are switched as a pair everywhere except
        // the 40 to 42 mode, so the enabled camera also owns the listening position.
        CompCam = GetComponent<Camera>();
        CamAudioListener = GetComponent<AudioListener>();

        LooktAtTarget = GameObject.Find("chushiten").transform;

        camShake_temp = GameObject.Find("camShake_temp");
        // The Animator is taken from a child of camShake_temp, while the camShake script sits on
        // camShake_temp itself.
        shakeAnimator = camShake_temp.GetComponentInChildren<Animator>();
        camShakeScript = camShake_temp.GetComponent<camShake>();

        otherPanel = GameObject.Find("otherPanel").GetComponent<RawImage>();
        shinescoPanel = GameObject.Find("shinescoPanel").GetComponent<RawImage>();

        // Hidden from the first frame so that only the game-over branch in Update can reveal it.
        shinescoPanel.enabled = false;

        filmLine_L = GameObject.Find("filmLine_L");
        filmLine_R = GameObject.Find("filmLine_R");

        // Initial copy, so the aiming code and LateUpdate have an area key even on frames where
        // Update returns before its own refresh.
        bokoName = PCmoveScript.bokoName;

        save_Zone = GameObject.Find("save_Zone");
        rift_oriba = GameObject.Find("rift_oriba");

        // Boss presence is fixed here; Update only re-reads model visibility for bosses found now,
        // so a boss object that appears later is ignored unless Boss_kakunin is called again.
        Boss_kakunin();

        iroiroDouScript = GameObject.Find("Dou_World").GetComponent<iroiroDou>();

        Pixelate pixe = GetComponent<Pixelate>();
        // Pixelate is on for every camera except in the "soutaiIDOU" state, and this is decided
        // once per instance at Start.
        if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            pixe.enabled = true;
        }
        else
        {
            pixe.enabled = false;
        }

        PostProcessingBehaviour postPro = GetComponent<PostProcessingBehaviour>();
        // cam_syukan keeps its bloom untouched; every other camera gets threshold 0.6, or 0.9
        // under "soutaiIDOU", with softKnee 0.6 in both cases.
        if (transform.name != "cam_syukan")
        {
            // BloomModel.Settings is a struct, so edits go to this local copy and only take effect
            // when assigned back below; skipping that assignment would silently drop them.
            BloomModel.Settings m_Bloom = postPro.profile.bloom.settings;
            if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
            {
                m_Bloom.bloom.threshold = 0.6f;
                m_Bloom.bloom.softKnee = 0.6f;
            }
            else
            {
                m_Bloom.bloom.threshold = 0.9f;
                m_Bloom.bloom.softKnee = 0.6f;
            }
            postPro.profile.bloom.settings = m_Bloom;
        }

        // Colour grading is edited for every camera, cam_syukan included: postExposure 0.3,
        // saturation 0.64 and contrast 1.2 normally, or the neutral 0, 0.8 and 1 under
        // "soutaiIDOU".
        ColorGradingModel.Settings m_ColorGrading = postPro.profile.colorGrading.settings;
        if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            m_ColorGrading.basic.postExposure = 0.3f;
            m_ColorGrading.basic.saturation = 0.64f;
            m_ColorGrading.basic.contrast = 1.2f;
        }
        else
        {
            m_ColorGrading.basic.postExposure = 0f;
            m_ColorGrading.basic.saturation = 0.8f;
            m_ColorGrading.basic.contrast = 1f; 
        }
        // Writing the struct back is what applies the edited values, as with bloom above.
        postPro.profile.colorGrading.settings = m_ColorGrading;
    }


    /// <summary>
    /// For each of the three bosses, a boss counts as present when an active object of that name is
    /// found and as shown when its model child is active; an absent boss clears both flags but
    /// leaves the object references from any earlier call in place.
    /// </summary>
    public void Boss_kakunin()
    {
        //Boss判定①
        if (GameObject.Find("uo") == null)
        {
            BossImasuFrag01 = false;
            BossDetemasuFrag01 = false;
        }
        else
        {
            BossImasuFrag01 = true;
            uo = GameObject.Find("uo");
            // The model is child index 1 for "uo" but index 0 for "sk" and "mz", so the "uo"
            // hierarchy must have at least two children.
            uoModel = uo.gameObject.transform.GetChild(1).gameObject;

            if (uoModel.activeSelf)
            {
                BossDetemasuFrag01 = true;
            }
            else
            {
                BossDetemasuFrag01 = false;
            }

        }


        //Boss判定②
        if (GameObject.Find("sk") == null)
        {
            BossImasuFrag02 = false;
            BossDetemasuFrag02 = false;
        }
        else
        {
            BossImasuFrag02 = true;
            sk = GameObject.Find("sk");
            skModel = sk.gameObject.transform.GetChild(0).gameObject;

            if (skModel.activeSelf)
            {
                BossDetemasuFrag02 = true;
            }
            else
            {
                BossDetemasuFrag02 = false;
            }

        }

        //Boss判定③
        if (GameObject.Find("mz") == null)
        {
            BossImasuFrag03 = false;
            BossDetemasuFrag03 = false;
        }
        else
        {
            BossImasuFrag03 = true;
            mz = GameObject.Find("mz");
            mzModel = mz.gameObject.transform.GetChild(0).gameObject;
            // mzCamNull_1 is only looked up on this path, so the boss-3 aim formulas that read it
            // are reachable only when "mz" was found.
            mzCamNull_1 = GameObject.Find("mzCamNull_1");

            if (mzModel.activeSelf)
            {
                BossDetemasuFrag03 = true;
            }
            else
            {
                BossDetemasuFrag03 = false;
            }

        }
    }



    // Update is called once per frame
    void Update()
    {
        // Mode 200 freezes everything: no camera is switched or aimed, and LateUpdate returns for
        // this value too.
        if (GlobalSetScript.EVcamfrag == 200)
        {
            return;
        }//リザルト,Clear文字出現

        // For 40 to 42 every instance turns its Camera off but leaves its AudioListener as it was,
        // then skips all switching and aiming.
        if (GlobalSetScript.EVcamfrag >= 40 && GlobalSetScript.EVcamfrag <= 42)
        {
            CompCam.enabled = false;
            return;
        }//ここ以下以降off

        // In mode 1000 only EVcam01 turns on and every other instance turns itself off; all of
        // them return before area selection and aiming.
        if (GlobalSetScript.EVcamfrag == 1000)
        {
            if (transform.name == "EVcam01")
            {//ゲームオーバーフィルムがONの時
                CompCam.enabled = true;
                CamAudioListener.enabled = true;
                NowCamScript.NowCamera = this.gameObject;
                shinescoPanel.enabled = true;

                // A nonzero NowPlayRT makes the film lines rise; zero snaps them straight to the
                // parked height.
                if (GlobalSetScript.NowPlayRT != 0)
                {//最後に戻ったのではなく、文章終わってから戻ってきた場合
                    if (filmLine_L.transform.position.y <= -2.58f)
                    {//ギリ登場してないとき
                        filmLineLpos = filmLine_L.transform.position;
                        // The rise is 0.25 units per second: from the parked -3.21 it takes about
                        // 2.5 seconds to pass -2.58, after which the else branch resets both lines
                        // to -3.21 and the climb starts again while this mode lasts.
                        float yPos_L = filmLine_L.transform.position.y + 0.25f * Time.deltaTime;
                        filmLine_L.transform.position = new Vector3(filmLineLpos.x, yPos_L, filmLineLpos.z);

                        filmLineRpos = filmLine_R.transform.position;
                        float yPos_R = filmLine_R.transform.position.y + 0.25f * Time.deltaTime;
                        filmLine_R.transform.position = new Vector3(filmLineRpos.x, yPos_R, filmLineRpos.z);
                    }
                    else
                    {//登場ずみの場合
                        // Both lines are set to the same height, so they stay level with each
                        // other regardless of where they were.
                        filmLineLpos = filmLine_L.transform.position;
                        filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f, filmLineLpos.z);
                        filmLineRpos = filmLine_R.transform.position;
                        filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f, filmLineRpos.z);
                    }
                }
                else
                {//最後から戻ってきた場合
                    filmLineLpos = filmLine_L.transform.position;
                    filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f, filmLineLpos.z);
                    filmLineRpos = filmLine_R.transform.position;
                    filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f, filmLineRpos.z);
                }
            }
            else
            {//それ以外のプレイヤーカメラはoff
                CompCam.enabled = false;
                CamAudioListener.enabled = false;
            }
            return;
        }
        else
        {//ゲームオーバーフィルムがOffの時
            // Every instance outside mode 1000 hides the panel and parks both lines at -3.21 each
            // frame, so the next game-over rise always starts from that height.
            shinescoPanel.enabled = false;

            filmLineLpos = filmLine_L.transform.position;
            filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f, filmLineLpos.z);
            filmLineRpos = filmLine_R.transform.position;
            filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f, filmLineRpos.z);



            // While any message text is shown, control jumps to the return at the end of this if,
            // so cameras keep their state and are not aimed.
            if (messageText.text == string.Empty)
            {//テキスト表示中の処理をスルー

                // EVcamfrag 50 to 61 skips only the first-person check; area-based selection below
                // still runs.
                if (GlobalSetScript.EVcamfrag >= 50 && GlobalSetScript.EVcamfrag <= 61)
                {
                    //シーン全体onでも周囲マップ閲覧をスルー

                }
                else
                {
                    //周囲マップ閲覧
                    if (GlobalSetScript.joutaiList.Contains("syukan_OK"))
                    {
                        // Releasing the button lets area selection take over again on the next
                        // frame, since nothing else holds cam_syukan on.
                        if (player0.GetButton("FirstPersonViewing"))
                        {
                            // First-person view is allowed when otherPanel has no texture or a
                            // texture named "syucyusen"; any other texture leaves the area cameras
                            // in charge.
                            if (otherPanel.texture == null)
                            {
                                // While ATfrag is nonzero the request is ignored and control falls
                                // through to the area cameras below.
                                if (PCmotionScript.ATfrag == 0)
                                {//攻撃モーション中ではない場合

                                    if (transform.name == "cam_syukan")
                                    {
                                        CompCam.enabled = true;
                                        CamAudioListener.enabled = true;
                                        NowCamScript.NowCamera = this.gameObject;
                                    }
                                    else
                                    {
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                    }
                                    // Returning here skips area selection and aiming for every
                                    // instance, so cam_syukan keeps whatever rotation it already
                                    // had.
                                    return;
                                }
                                else
                                {//攻撃モーション中の場合は何もしない
                                }
                            }
                            else
                            {
                                if (otherPanel.texture.name == "syucyusen")
                                {
                                    if (transform.name == "cam_syukan")
                                    {
                                        CompCam.enabled = true;
                                        CamAudioListener.enabled = true;
                                        NowCamScript.NowCamera = this.gameObject;
                                    }
                                    else
                                    {
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                    }
                                    return;
                                }
                                else
                                {//周囲マップ表示中でのキーを押した場合は何もしない
                                }
                            }
                        }
                    }
                    else
                    {//周囲マップ閲覧フラグがない場合は何もしない
                    }
                }

                    // Re-read every frame before it is compared with camera names, since PCmove
                    // can change the area at any time; the aiming code and LateUpdate then use
                    // this refreshed value.
                    bokoName = PCmoveScript.bokoName; //PCmoveの方で状態が変わっている場合がある
                    // Only a camera named "cam_" plus the area key takes the first switch, for
                    // example area "Dou_yuka5" matches "cam_Dou_yuka5"; every other camera takes
                    // the second switch.
                    if ("cam_" + bokoName == transform.name)
                    {//カメラ場所と一致する場合

                        switch (bokoName)
                        {

                            case "Dou_yuka1":
                                // Dou_yuka1's own camera is on only below y -3.7; at or above it
                                // cam_Dou_0 turns on in the second switch using the same
                                // threshold, so the two hand over without a frame where neither is
                                // on.
                                if (PC.transform.position.y >= -3.7f)
                                {
                                    CompCam.enabled = false;
                                    CamAudioListener.enabled = false;
                                }
                                else
                                {
                                    CompCam.enabled = true;
                                    CamAudioListener.enabled = true;
                                    NowCamScript.NowCamera = this.gameObject;
                                }

                                pos = transform.position;
                                // The camera follows the PC object on y and z while keeping x; for
                                // example, the PC object at y -4, z 10 puts the camera at y 1 -
                                // 6.084 = -5.084 and z 5 - 15.366 = -10.366. This runs whether or
                                // not the camera is enabled.
                                transform.position = new Vector3(pos.x, PC.transform.position.y * -0.25f - 6.084f, PC.transform.position.z * 0.5f - 15.366f);
                                break;

                            case "Dou_yuka5":
                                CompCam.enabled = true;
                                CamAudioListener.enabled = true;
                                NowCamScript.NowCamera = this.gameObject;

                                pos = transform.position;
                                // Camera y tracks the PC object one to one and z at half rate; for
                                // example, PC y 0, z 4 gives camera y 4.111 and z 2 + 2.111 =
                                // 4.111.
                                transform.position = new Vector3(pos.x, PC.transform.position.y + 4.111f, PC.transform.position.z * 0.5f + 2.111f);
                                break;

                            case "Dou_yuka13":
                                CompCam.enabled = true;
                                CamAudioListener.enabled = true;
                                NowCamScript.NowCamera = this.gameObject;

                                pos = transform.position;
                                // Only y moves, at three quarters of the PC object's height
                                // change; PC y 2 gives 1.5 - 2.385 = -0.885, with x and z kept.
                                transform.position = new Vector3(pos.x, PC.transform.position.y * 0.75f - 2.385f, pos.z);
                                break;

                            case "Dou_yuka14":
                                // This camera is on only while x is strictly between 37.76 and
                                // 42.25; outside that band cam_Main turns on in the second switch
                                // with the same bounds.
                                if (PC.transform.position.x >= 42.25f || PC.transform.position.x <= 37.76f)
                                {
                                    CompCam.enabled = false;
                                    CamAudioListener.enabled = false;
                                }
                                else
                                {
                                    CompCam.enabled = true;
                                    CamAudioListener.enabled = true;
                                    NowCamScript.NowCamera = this.gameObject;
                                }
                                break;

                            case "Dou_yuka15":
                                // This camera is on only while z is below 6; at z 6 or more
                                // cam_Dou_yuka14 takes over in the second switch.
                                if (PC.transform.position.z >= 6)
                                {
                                    CompCam.enabled = false;
                                    CamAudioListener.enabled = false;
                                }
                                else
                                {
                                    CompCam.enabled = true;
                                    CamAudioListener.enabled = true;
                                    NowCamScript.NowCamera = this.gameObject;
                                }
                                break;

                            // Any other area that has a camera named after it always uses that
                            // camera, with no position check.
                            default:
                                CompCam.enabled = true;
                                CamAudioListener.enabled = true;
                                NowCamScript.NowCamera = this.gameObject;
                                break;
                        }
                    }
                    else
                    {
                        // Cameras not named after the current area: each case names the single
                        // camera that may turn on, and every other instance turns itself off.
                        switch (bokoName)
                        {

                            case "Dou_yuka1":
                                if (PC.transform.position.y >= -3.7f)
                                {
                                    // Mirrors the Dou_yuka1 case above: cam_Dou_0 covers y -3.7
                                    // and above, and below that every non-matching camera is off.
                                    if (transform.name == "cam_Dou_0")
                                    {
                                        CompCam.enabled = true;
                                        CamAudioListener.enabled = true;
                                        NowCamScript.NowCamera = this.gameObject;
                                    }
                                    else
                                    {
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                    }
                                }
                                else
                                {
                                    CompCam.enabled = false;
                                    CamAudioListener.enabled = false;
                                }


                                break;

                            case "Dou_yuka14":
                                // Same band as the matching case, inverted: cam_Main is on exactly
                                // when the area's own camera is off.
                                if (PC.transform.position.x >= 42.25f || PC.transform.position.x <= 37.76f)
                                {
                                    if (transform.name == "cam_Main")
                                    {
                                        CompCam.enabled = true;
                                        CamAudioListener.enabled = true;
                                        NowCamScript.NowCamera = this.gameObject;
                                    }
                                    else
                                    {
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                    }
                                }
                                else
                                {
                                    CompCam.enabled = false;
                                    CamAudioListener.enabled = false;
                                }
                                break;

                            case "Dou_yuka15":
                                // Same z 6 threshold as the matching case, so cam_Dou_yuka14
                                // covers the part of Dou_yuka15 its own camera leaves.
                                if (PC.transform.position.z >= 6)
                                {
                                    if (transform.name == "cam_Dou_yuka14")
                                    {
                                        CompCam.enabled = true;
                                        CamAudioListener.enabled = true;
                                        NowCamScript.NowCamera = this.gameObject;
                                    }
                                    else
                                    {
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                    }
                                }
                                else
                                {
                                    CompCam.enabled = false;
                                    CamAudioListener.enabled = false;
                                }
                                break;


                            // The sk model's visibility is re-read each frame here, so the choice
                            // follows the model being shown or hidden; if "sk" was not found at
                            // Start both flags stay false and cam_Main is used.
                            case "Dou_yuka7":
                            case "Dou_yuka8":
                                //カメラでBOSSを判定

                                if (BossImasuFrag02)
                                {
                                    if (skModel.activeSelf)
                                    {
                                        BossDetemasuFrag02 = true;
                                    }
                                    else
                                    {
                                        BossDetemasuFrag02 = false;
                                    }
                                }

                                // cam_Main and BossCam02 are complements on the same flag; every
                                // other camera name is turned off in these areas.
                                switch (transform.name)
                                {
                                    case "cam_Main":
                                        if (!BossDetemasuFrag02)
                                        {
                                            CompCam.enabled = true;
                                            CamAudioListener.enabled = true;
                                            NowCamScript.NowCamera = this.gameObject;
                                        }
                                        else
                                        {
                                            CompCam.enabled = false;
                                            CamAudioListener.enabled = false;
                                        }
                                        break;

                                    case "BossCam02":
                                        if (BossDetemasuFrag02)
                                        {
                                            CompCam.enabled = true;
                                            CamAudioListener.enabled = true;
                                            NowCamScript.NowCamera = this.gameObject;
                                        }
                                        else
                                        {
                                            CompCam.enabled = false;
                                            CamAudioListener.enabled = false;
                                        }
                                        break;
                                    default:
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                        break;

                                }

                                break;

                            case "Dou_yuka9":
                            case "doman":
                            case "seman":
                            case "zoneEffect":
                                //カメラでBOSSを判定

                                if (BossImasuFrag02)
                                {
                                    if (skModel.activeSelf)
                                    {
                                        BossDetemasuFrag02 = true;
                                    }
                                    else
                                    {
                                        BossDetemasuFrag02 = false;
                                    }
                                }

                                // Same boss-2 rule as the Dou_yuka7/8 group, plus a split by
                                // distance to save_Zone while the boss model is hidden.
                                switch (transform.name)
                                {
                                    case "cam_Main":
                                        if (!BossDetemasuFrag02)
                                        {
                                            // Above 0.515 units from save_Zone cam_Main is on; at
                                            // or below it cam_Dou_SZ is on, so exactly one of the
                                            // two is chosen; a distance of 0.4 gives cam_Dou_SZ.
                                            float saveZone2Inkaku = Vector3.Distance(PC.transform.position, save_Zone.transform.position);
                                            if (saveZone2Inkaku > 0.515f)
                                            {
                                                CompCam.enabled = true;
                                                CamAudioListener.enabled = true;
                                                NowCamScript.NowCamera = this.gameObject;
                                            }
                                            else
                                            {
                                                CompCam.enabled = false;
                                                CamAudioListener.enabled = false;
                                            }
                                        }
                                        else
                                        {
                                            CompCam.enabled = false;
                                            CamAudioListener.enabled = false;
                                        }
                                        break;

                                    case "cam_Dou_SZ":
                                        if (!BossDetemasuFrag02)
                                        {
                                            float saveZone2Inkaku2 = Vector3.Distance(PC.transform.position, save_Zone.transform.position);
                                            if (saveZone2Inkaku2 <= 0.515f)
                                            {
                                                CompCam.enabled = true;
                                                CamAudioListener.enabled = true;
                                                NowCamScript.NowCamera = this.gameObject;
                                            }
                                            else
                                            {
                                                CompCam.enabled = false;
                                                CamAudioListener.enabled = false;
                                            }
                                        }
                                        else
                                        {
                                            CompCam.enabled = false;
                                            CamAudioListener.enabled = false;
                                        }
                                        break;


                                    // While the sk model is shown, BossCam02 wins over both
                                    // cam_Main and cam_Dou_SZ regardless of the save-zone
                                    // distance.
                                    case "BossCam02":
                                        if (BossDetemasuFrag02)
                                        {
                                            CompCam.enabled = true;
                                            CamAudioListener.enabled = true;
                                            NowCamScript.NowCamera = this.gameObject;
                                        }
                                        else
                                        {
                                            CompCam.enabled = false;
                                            CamAudioListener.enabled = false;
                                        }
                                        break;
                                    default:
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                        break;

                                }

                                break;

                            // Same pattern as the boss-2 areas but driven by the first boss:
                            // uoModel's visibility chooses between cam_Main and BossCam01.
                            case "Dou_yuka12":

                                //カメラでBOSSを判定
                                if (BossImasuFrag01)
                                {
                                    if (uoModel.activeSelf)
                                    {
                                        BossDetemasuFrag01 = true;
                                    }
                                    else
                                    {
                                        BossDetemasuFrag01 = false;
                                    }
                                }

                                switch (transform.name)
                                {
                                    case "cam_Main":
                                        if (!BossDetemasuFrag01)
                                        {
                                            CompCam.enabled = true;
                                            CamAudioListener.enabled = true;
                                            NowCamScript.NowCamera = this.gameObject;
                                        }
                                        else
                                        {
                                            CompCam.enabled = false;
                                            CamAudioListener.enabled = false;
                                        }
                                        break;

                                    case "BossCam01":
                                        if (BossDetemasuFrag01)
                                        {
                                            CompCam.enabled = true;
                                            CamAudioListener.enabled = true;
                                            NowCamScript.NowCamera = this.gameObject;
                                        }
                                        else
                                        {
                                            CompCam.enabled = false;
                                            CamAudioListener.enabled = false;
                                        }
                                        break;
                                    default:
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                        break;

                                }

                                break;


                            case "Dou_yuka2":
                            case "Dou_yuka3":
                            case "Dou_yuka4":
                            case "Dou_yuka6":
                            case "Dou_yuka10":
                            case "Dou_yuka11":
                                // These areas have no special camera, so cam_Main is the only one
                                // turned on.
                                if (transform.name == "cam_Main")
                                {
                                    CompCam.enabled = true;
                                    CamAudioListener.enabled = true;
                                    NowCamScript.NowCamera = this.gameObject;
                                }
                                else
                                {
                                    CompCam.enabled = false;
                                    CamAudioListener.enabled = false;
                                }
                                break;

                            case "Dou_yuka16":


                                //カメラでBOSSを判定
                                if (BossImasuFrag03)
                                {
                                    // Visibility of the mz model decides whether the boss camera
                                    // set is used at all; with it hidden or "mz" absent only
                                    // cam_Main is on.
                                    if (mzModel.activeSelf)
                                    {
                                        BossDetemasuFrag03 = true;
                                    }
                                    else
                                    {
                                        BossDetemasuFrag03 = false;
                                    }
                                }

                                //シーン３or本編カメラ判定
                                if (!BossDetemasuFrag03)
                                {//bossマップ外
                                    if (transform.name == "cam_Main")
                                    {
                                        CompCam.enabled = true;
                                        CamAudioListener.enabled = true;
                                        NowCamScript.NowCamera = this.gameObject;
                                    }
                                    else
                                    {
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                    }
                                }
                                else
                                {//bossマップ内
                                    // Values of camChangeSetFrag with no case here leave every
                                    // camera as it was, so none is turned on or off in this area.
                                    switch (iroiroDouScript.camChangeSetFrag)//シーン毎の条件分岐を追記
                                    {
                                        case 0:
                                        case 7:
                                        case 8:
                                            // x 3.1 splits the area: below it BossCam03 is on; at
                                            // or above it Boss3camL is on while mzHP is above 50,
                                            // otherwise Boss3camM. For example, x 5 with mzHP 50
                                            // selects Boss3camM.
                                            if (PC.transform.position.x < 3.1f)
                                            {//○にいるとき
                                                if (transform.name == "BossCam03")
                                                {
                                                    CompCam.enabled = true;
                                                    CamAudioListener.enabled = true;
                                                    NowCamScript.NowCamera = this.gameObject;
                                                }
                                                else
                                                {
                                                    CompCam.enabled = false;
                                                    CamAudioListener.enabled = false;
                                                }
                                            }
                                            else if (iroiroDouScript.mzHP > 50)
                                            {//○にいないとき　common.
                                                if (transform.name == "Boss3camL")
                                                {
                                                    CompCam.enabled = true;
                                                    CamAudioListener.enabled = true;
                                                    NowCamScript.NowCamera = this.gameObject;
                                                }
                                                else
                                                {
                                                    CompCam.enabled = false;
                                                    CamAudioListener.enabled = false;
                                                }
                                            }
                                            else
                                            {//○にいないとき モブ消えたとき
                                                if (transform.name == "Boss3camM")
                                                {
                                                    CompCam.enabled = true;
                                                    CamAudioListener.enabled = true;
                                                    NowCamScript.NowCamera = this.gameObject;
                                                    float distanceX = Mathf.Abs(PC.transform.position.x - 3.1f);
                                                    float FOVcam = this.GetComponent<Camera>().fieldOfView;
                                                    FOVcam = 45 + distanceX * 0.03f;
                                                }
                                                else
                                                {
                                                    CompCam.enabled = false;
                                                    CamAudioListener.enabled = false;
                                                }
                                            }
                                            break;


                                        // Case 1 always uses Boss3camR and case 2 always uses
                                        // Boss3camL, with no position or mzHP check.
                                        case 1:
                                            if (transform.name == "Boss3camR")
                                            {
                                                CompCam.enabled = true;
                                                CamAudioListener.enabled = true;
                                                NowCamScript.NowCamera = this.gameObject;
                                            }
                                            else
                                            {
                                                CompCam.enabled = false;
                                                CamAudioListener.enabled = false;
                                            }
                                            break;

                                        case 2:
                                            if (transform.name == "Boss3camL")
                                            {
                                                CompCam.enabled = true;
                                                CamAudioListener.enabled = true;
                                                NowCamScript.NowCamera = this.gameObject;
                                            }
                                            else
                                            {
                                                CompCam.enabled = false;
                                                CamAudioListener.enabled = false;
                                            }
                                            break;

                                    }
                                }
                                break;

                            // Same boss-3 camera set as Dou_yuka16, but here cases 7 and 8 map to
                            // fixed cameras (Boss3camR and Boss3camL) instead of the position and
                            // mzHP split, and case 0 always uses BossCam03.
                            case "Dou_yuka17":

                                //カメラでBOSSを判定
                                if (BossImasuFrag03)
                                {
                                    if (mzModel.activeSelf)
                                    {
                                        BossDetemasuFrag03 = true;
                                    }
                                    else
                                    {
                                        BossDetemasuFrag03 = false;
                                    }
                                }

                                //シーン３or本編カメラ判定
                                if (!BossDetemasuFrag03)
                                {//bossマップ外
                                    if (transform.name == "cam_Main")
                                    {
                                        CompCam.enabled = true;
                                        CamAudioListener.enabled = true;
                                        NowCamScript.NowCamera = this.gameObject;
                                    }
                                    else
                                    {
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                    }
                                }
                                else
                                {//bossマップ内

                                    switch (iroiroDouScript.camChangeSetFrag)//シーン毎の条件分岐を追記
                                    {
                                        case 0:
                                            if (transform.name == "BossCam03")
                                            {
                                                CompCam.enabled = true;
                                                CamAudioListener.enabled = true;
                                                NowCamScript.NowCamera = this.gameObject;
                                            }
                                            else
                                            {
                                                CompCam.enabled = false;
                                                CamAudioListener.enabled = false;
                                            }
                                            break;

                                        case 1:

                                            if (transform.name == "Boss3camR")
                                            {
                                                CompCam.enabled = true;
                                                CamAudioListener.enabled = true;
                                                NowCamScript.NowCamera = this.gameObject;
                                            }
                                            else
                                            {
                                                CompCam.enabled = false;
                                                CamAudioListener.enabled = false;
                                            }
                                            break;

                                        case 2:
                                            if (transform.name == "Boss3camL")
                                            {
                                                CompCam.enabled = true;
                                                CamAudioListener.enabled = true;
                                                NowCamScript.NowCamera = this.gameObject;
                                            }
                                            else
                                            {
                                                CompCam.enabled = false;
                                                CamAudioListener.enabled = false;
                                            }
                                            break;

                                        case 7:

                                            if (transform.name == "Boss3camR")
                                            {
                                                CompCam.enabled = true;
                                                CamAudioListener.enabled = true;
                                                NowCamScript.NowCamera = this.gameObject;
                                            }
                                            else
                                            {
                                                CompCam.enabled = false;
                                                CamAudioListener.enabled = false;
                                            }
                                            break;

                                        case 8:
                                            if (transform.name == "Boss3camL")
                                            {
                                                CompCam.enabled = true;
                                                CamAudioListener.enabled = true;
                                                NowCamScript.NowCamera = this.gameObject;
                                            }
                                            else
                                            {
                                                CompCam.enabled = false;
                                                CamAudioListener.enabled = false;
                                            }
                                            break;
                                    }
                                }
                                break;

                            case "Dou_yuka18":
                            case "Dou_yuka19":

                                // Without the "escape_ON" flag cam_Main is on; with it only
                                // escapeCam is on, and every other name is off in both states.
                                if (!GlobalSetScript.joutaiList.Contains("escape_ON"))
                                {
                                    if (transform.name == "cam_Main")
                                    {
                                        CompCam.enabled = true;
                                        CamAudioListener.enabled = true;
                                        NowCamScript.NowCamera = this.gameObject;
                                    }
                                    else
                                    {
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                    }

                                }
                                else
                                {
                                    if (transform.name == "escapeCam")
                                    {
                                        CompCam.enabled = true;
                                        CamAudioListener.enabled = true;
                                        NowCamScript.NowCamera = this.gameObject;
                                    }
                                    else
                                    {
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                    }
                                }
                                break;


                            case "Dou_yuka20":
                            case "Dou_yuka21":
                                Vector3 riftPC = PC.transform.position;
                                // Within 2 units of rift_oriba the view goes to cam_Dou_yuka15;
                                // beyond that cam_Main is on, for example a distance of 2.5 gives
                                // cam_Main.
                                float saveZone2Inkaku3 = Vector3.Distance(riftPC, rift_oriba.transform.position);
                                if (saveZone2Inkaku3 > 2f)
                                {
                                    if (transform.name == "cam_Main")
                                    {
                                        CompCam.enabled = true;
                                        CamAudioListener.enabled = true;
                                        NowCamScript.NowCamera = this.gameObject;
                                    }
                                    else
                                    {
                                        CompCam.enabled = false;
                                        CamAudioListener.enabled = false;
                                    }
                                }
                                else//戻り用
                                {
                                    // While the button is held inside the 2-unit radius this case
                                    // changes nothing, so each camera keeps whatever state it had
                                    // on the previous frame.
                                    if (!player0.GetButton("FirstPersonViewing"))
                                    {
                                        if (transform.name == "cam_Dou_yuka15")
                                        {
                                            CompCam.enabled = true;
                                            CamAudioListener.enabled = true;
                                            NowCamScript.NowCamera = this.gameObject;
                                        }
                                        else
                                        {
                                            CompCam.enabled = false;
                                            CamAudioListener.enabled = false;
                                        }
                                    }
                                }

                                break;

                            // Any area not listed turns every non-matching camera off, which
                            // leaves only the area's own "cam_" camera on.
                            default:
                                CompCam.enabled = false;
                                CamAudioListener.enabled = false;
                                break;

                        }
                    }



            }//ここ以下は表示文章無しの処理
            else
            {
                // Returning here also skips the aiming below, so no camera rotates while text is
                // shown.
                return;
            }

        }//今アクティブなカメラのデバもOn


        //カメラシェイク
        if (LookAtFrag)
        {
                


            // The animator's base-layer state is compared with one fixed hash; only that state
            // aims without shake, and any other state, transitions included, takes the shake
            // branch below.
            if (shakeAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == 325334571)
            {//アニメーション中ではない場合そのままターゲットを向く
                // Only the three boss cameras use the boss formulas; which formula applies depends
                // on the boss flags, not on which of the three this is, and when several flags are
                // set the last LookAt call decides the rotation.
                if (transform.name == "BossCam01" || transform.name == "BossCam02" || transform.name == "BossCam03")
                {
                    if (BossImasuFrag01)
                    {
                        Vector3 APC = PC.transform.position;
                        float uoInKaku = Vector3.Distance(APC, uo.transform.position);
                        // The aim height drops as the PC object moves away from "uo": 1.4 - d *
                        // 0.04, so at a distance of 10 the camera looks 1.0 above the PC object.
                        transform.LookAt(APC + new Vector3(0, 1.4f - uoInKaku * 0.04f, 0));

                    }

                    if (BossImasuFrag02)
                    {
                        Vector3 APC = PC.transform.position;
                        float skInKaku = Vector3.Distance(APC, sk.transform.position);
                        // Here the height grows with distance, since 1.0 - d * -0.04 equals 1.0 +
                        // 0.04 * d; at a distance of 10 the aim point is 1.4 above the PC object.
                        transform.LookAt(APC + new Vector3(0, 1.0f - skInKaku * -0.04f, 0));
                    }

                    if (BossImasuFrag03)
                    {
                        // Boss-3 aiming is defined only for Dou_yuka16 and Dou_yuka17; in any
                        // other area this branch leaves the rotation from the earlier flags or
                        // from the previous frame.
                        switch (bokoName)
                        {
                            case "Dou_yuka16":


                                switch (iroiroDouScript.camChangeSetFrag)//シーン毎の条件分岐を追記
                                {
                                    case 0:
                                    case 7:
                                    case 8:
                                        // The same 3.1 split and mzHP check as the switching code,
                                        // so each aim rule matches the camera that is turned on.
                                        if (PC.transform.position.x < 3.1f)
                                        {//○にいるとき
                                            Vector3 APC = PC.transform.position;
                                            float mzInKaku = Vector3.Distance(APC, mzCamNull_1.transform.position);
                                            // Height is 1.4 + 0.04 * d from mzCamNull_1; at a
                                            // distance of 5 the aim point is 1.6 above the PC
                                            // object.
                                            transform.LookAt(APC + new Vector3(0, 1.4f - mzInKaku * -0.04f, 0));
                                        }
                                        else if (iroiroDouScript.mzHP > 50)
                                        {//○にいないとき　common.
                                            transform.LookAt(LooktAtTarget.position + offset);
                                        }
                                        else
                                        {//○にいないとき モブ消えたとき
                                            // Aims at a point 5 units toward negative x from the
                                            // PC object, at the same height.
                                            transform.LookAt(PC.transform.position + new Vector3(-5, 0, 0));
                                        }
                                        break;

                                    case 1:
                                        transform.LookAt(LooktAtTarget.position + offset);
                                        break;

                                    case 2:
                                        transform.LookAt(LooktAtTarget.position + offset);
                                        break;

                                }


                                break;

                            case "Dou_yuka17":

                                switch (iroiroDouScript.camChangeSetFrag)//シーン毎の条件分岐を追記
                                {
                                    case 0:
                                        Vector3 APC = PC.transform.position;
                                        float mzInKaku = Vector3.Distance(APC, mzCamNull_1.transform.position);
                                        transform.LookAt(APC + new Vector3(0, 1.4f - mzInKaku * -0.04f, 0));
                                        break;

                                    case 1:
                                        transform.LookAt(LooktAtTarget.position + offset);
                                        break;

                                    case 2:
                                        transform.LookAt(LooktAtTarget.position + offset);
                                        break;

                                    case 7:
                                        // Cases 7 and 8 in this area aim at one fixed world point,
                                        // independent of the PC object's position.
                                        transform.LookAt(new Vector3(-3, -12.68f, 24));
                                        break;

                                    case 8:
                                        transform.LookAt(new Vector3(-3, -12.68f, 24));
                                        break;
                                }
                                break;
                        }
                    }
                }
                else
                {
                    switch (transform.name)
                    {
                        case "cam_Dou_yuka1":
                            // The target height works out to 0.25 * y - 3.641; for example, PC y
                            // -4 gives cyushiP -0.641 and an aim height of -4.641.
                            cyushiP = PC.transform.position.y * -0.75f - 3.641f;
                            transform.LookAt(PC.transform.position + new Vector3(0, cyushiP, 0));
                            break;

                        case "cam_Dou_yuka5":
                            // The target height works out to 0.75 * y - 3.26; for example, PC y 0
                            // gives cyushiP -3.89 and an aim height of -3.26.
                            cyushiP = PC.transform.position.y * -0.25f - 3.89f;
                            transform.LookAt(PC.transform.position + new Vector3(0, cyushiP + 0.63f, 0));
                            break;


                        default:
                            // Every other camera looks at the "chushiten" object plus offset.
                            transform.LookAt(LooktAtTarget.position + offset);
                            break;
                    }
                }

                
            }
            else
            {
                // Shake branch: the aim points are the same as in the branch above, each with
                // camshakePower2 added to the target.
                if (transform.name == "BossCam01" || transform.name == "BossCam02" || transform.name == "BossCam03")
                {
                    if (BossImasuFrag01)
                    {
                        Vector3 APC = PC.transform.position;
                        float uoInKaku = Vector3.Distance(APC, uo.transform.position);
                        float camShakeInKaku = Vector3.Distance(APC, camShakeScript.ShakePos);
                        // The shake weight falls linearly with the PC object's distance from
                        // ShakePos: 1 at 0, 0.5 at 20, 0 at 40, and negative beyond 40, which
                        // flips the offset.
                        float camShakeJYUU = (40 - camShakeInKaku) * 0.025f;
                        // camShake_temp's world position is used directly as the offset vector, so
                        // it is measured from the world origin; at (0, 0.2, 0) with weight 0.5 the
                        // target shifts up by 0.1.
                        Vector3 camshakePower2 = camShake_temp.transform.position * camShakeJYUU;

                        transform.LookAt(APC + new Vector3(0, 1.4f - uoInKaku * 0.04f, 0) + camshakePower2);
                    }

                    if (BossImasuFrag02)
                    {
                        Vector3 APC = PC.transform.position;
                        float skInKaku = Vector3.Distance(APC, sk.transform.position);
                        float camShakeInKaku = Vector3.Distance(APC, camShakeScript.ShakePos);
                        float camShakeJYUU = (40 - camShakeInKaku) * 0.025f;
                        Vector3 camshakePower2 = camShake_temp.transform.position * camShakeJYUU;

                        transform.LookAt(APC + new Vector3(0, 1.0f - skInKaku * -0.04f, 0) + camshakePower2);
                    }


                    if (BossImasuFrag03)
                    {
                        // The shake offset is computed once before the area switch so every boss-3
                        // case adds the same vector.
                        Vector3 APC = PC.transform.position;
                        float camShakeInKaku = Vector3.Distance(APC, camShakeScript.ShakePos);
                        float camShakeJYUU = (40 - camShakeInKaku) * 0.025f;
                        Vector3 camshakePower2 = camShake_temp.transform.position * camShakeJYUU;
                        switch (bokoName)
                        {
                            case "Dou_yuka16":

                                switch (iroiroDouScript.camChangeSetFrag)//シーン毎の条件分岐を追記
                                {
                                    case 0:
                                    case 7:
                                    case 8:
                                        if (PC.transform.position.x < 3.1f)
                                        {//○にいるとき

                                            float mzInKaku = Vector3.Distance(APC, mzCamNull_1.transform.position);
                                            transform.LookAt(APC + new Vector3(0, 1.4f - mzInKaku * -0.04f, 0) + camshakePower2);
                                        }
                                        else if (iroiroDouScript.mzHP > 50)
                                        {//○にいないとき common
                                            transform.LookAt(LooktAtTarget.position + offset + camshakePower2);
                                        }
                                        else
                                        {//○にいないとき モブ消えたとき
                                            transform.LookAt(PC.transform.position + new Vector3(-5, 0, 0) + camshakePower2);
                                        }
                                        break;

                                    case 1:
                                        transform.LookAt(LooktAtTarget.position + offset + camshakePower2);
                                        break;

                                    case 2:
                                        transform.LookAt(LooktAtTarget.position + offset + camshakePower2);
                                        break;

                                }




                                break;

                            case "Dou_yuka17":

                                switch (iroiroDouScript.camChangeSetFrag)//シーン毎の条件分岐を追記
                                {
                                    case 0:

                                        float mzInKaku = Vector3.Distance(APC, mzCamNull_1.transform.position);
                                        transform.LookAt(APC + new Vector3(0, 1.4f - mzInKaku * -0.04f, 0) + camshakePower2);
                                        break;

                                    case 1:
                                        transform.LookAt(LooktAtTarget.position + offset + camshakePower2);
                                        break;

                                    case 2:
                                        transform.LookAt(LooktAtTarget.position + offset + camshakePower2);
                                        break;


                                    case 7:
                                        transform.LookAt(new Vector3(-3, -12.68f, 24) + camshakePower2);
                                        break;

                                    case 8:
                                        transform.LookAt(new Vector3(-3, -12.68f, 24) + camshakePower2);
                                        break;
                                }
                                break;
                        }


                    }
                }
                else
                {
                    // Non-boss cameras use the same distance-weighted offset, added to their own
                    // aim formulas from the unshaken branch.
                    Vector3 APC = PC.transform.position;
                    float camShakeInKaku = Vector3.Distance(APC, camShakeScript.ShakePos);
                    float camShakeJYUU = (40 - camShakeInKaku) * 0.025f;
                    Vector3 camshakePower2 = camShake_temp.transform.position * camShakeJYUU;

                    switch (transform.name)
                    {
                        case "cam_Dou_yuka1":
                            cyushiP = PC.transform.position.y * -0.75f - 3.641f;
                            transform.LookAt(PC.transform.position + new Vector3(0, cyushiP, 0) + camshakePower2);
                            break;

                        case "cam_Dou_yuka5":
                            cyushiP = PC.transform.position.y * -0.25f - 3.89f;
                            transform.LookAt(PC.transform.position + new Vector3(0, cyushiP + 0.63f, 0) + camshakePower2);
                            break;


                        default:
                            transform.LookAt(LooktAtTarget.position + offset + camshakePower2);
                            break;
                    }
                }

            }




        }//カメラ揺れ終わり
    }



    /// <summary>
    /// Runs after every Update and only repairs cameras in areas that its switch does not list;
    /// only modes 200 and 40 to 42 stop it, not mode 1000.
    /// </summary>
    void LateUpdate()
    {

        if (GlobalSetScript.EVcamfrag == 200 || (GlobalSetScript.EVcamfrag >= 40 && GlobalSetScript.EVcamfrag <= 42))
        {
            return;
        }//リザルト,Clear文字出現
        

        // As in Update, nothing is changed while message text is shown.
        if (messageText.text == string.Empty)
        {
            // The camera named after the current area is left exactly as Update set it.
            if ("cam_" + bokoName == transform.name)
            {//カメラ場所と一致する場合

            }
            else
            {

                // Listed areas already chose their camera in Update, so their cases do nothing;
                // only areas missing from this list reach the default.
                switch (bokoName)
                {
                    case "Dou_yuka1":

                        break;

                    case "Dou_yuka14":

                        break;

                    case "Dou_yuka15":

                        break;


                    case "Dou_yuka7":
                    case "Dou_yuka8":

                        break;

                    case "Dou_yuka9":
                    case "doman":
                    case "seman":
                    case "zoneEffect":

                        break;

                    case "Dou_yuka12":

                        break;

                    case "Dou_yuka2":
                    case "Dou_yuka3":
                    case "Dou_yuka4":
                    case "Dou_yuka6":
                    case "Dou_yuka10":
                    case "Dou_yuka11":
                        break;

                    case "Dou_yuka16":

                        break;

                    case "Dou_yuka17":

                        break;

                    case "Dou_yuka18":
                    case "Dou_yuka19":

                        break;

                    case "Dou_yuka20":
                    case "Dou_yuka21":

                        break;


                    default:
                        // Compared by name, so an instance whose name equals the current
                        // NowCamera's stays on and re-registers itself, while every other instance
                        // is turned off.
                        if(transform.name == NowCamScript.NowCamera.name)
                        {
                            CompCam.enabled = true;
                            CamAudioListener.enabled = true;
                            NowCamScript.NowCamera = this.gameObject;
                        }
                        else
                        {
                            CompCam.enabled = false;
                            CamAudioListener.enabled = false;
                        }
                        break;

                }
            }
        }
    }


    /// <summary>
    /// Writes fixed values back to the profile regardless of the joutaiList state seen at Start.
    /// </summary>
    private void OnDestroy()
    {
        PostProcessingBehaviour postPro = GetComponent<PostProcessingBehaviour>();
        if (transform.name != "cam_syukan")
        {
            BloomModel.Settings m_Bloom = postPro.profile.bloom.settings;
            // These bloom values equal the ones Start sets outside "soutaiIDOU", and cam_syukan is
            // again skipped.
            m_Bloom.bloom.threshold = 0.6f;
            m_Bloom.bloom.softKnee = 0.6f;
            postPro.profile.bloom.settings = m_Bloom;
        }

        ColorGradingModel.Settings m_ColorGrading = postPro.profile.colorGrading.settings;
        // These colour values equal the ones Start sets under "soutaiIDOU", not the other branch's
        // 0.3, 0.64 and 1.2.
        m_ColorGrading.basic.postExposure = 0f;
        m_ColorGrading.basic.saturation = 0.8f;
        m_ColorGrading.basic.contrast = 1f;
        // As in Start, the struct copy only takes effect once assigned back to the profile.
        postPro.profile.colorGrading.settings = m_ColorGrading;
    }

}
