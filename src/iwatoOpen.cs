/*
 * Plays a door-opening cutscene: a door and a rope animate while the event camera follows a
 * temporary clip, then normal camera control returns and the door is recorded as opened. Start
 * looks up the scene objects and components by name once, so it must run before the other methods.
 * iwatoHirakued begins the sequence, sets a running flag and plays the door sound one second
 * later. iwatoHiraku_End does nothing unless that flag is set; it unloads the temporary clip,
 * records the door as opened and, one second later, iwatoHiraku_After resets the camera and audio
 * and calls the scene's follow-up check.
 */
using UnityEngine;
using UnityEngine.UI; 

public class iwatoOpen : MonoBehaviour {


    GlobalSet GlobalSetScript;
    Image fadePanel;
    Fade FadeScript;
    GameObject message;

    GameObject PC;
    PCmotion PCmotionScript;
    Animator animator;

    GameObject camOya;
    GameObject target;
    Camera EVcam01;

    GameObject Event_SE1;
    eventSE eventSE1Script;
    GameObject Event_SE2;
    AudioSource Event_SE2_audioS;



    Animation animCam;
    AnimationClip camClip1;

    /// <summary>
    /// Set to true when the sequence starts and cleared by iwatoHiraku_End, so the end steps run
    /// once for each start.
    /// </summary>
    bool RTnowFrag_iwatoOpen;

    GameObject ef_kagami;
    GameObject iwatobira;
    GameObject simenawa_L;


    //事前ロードし保管するにゃPrefabら


    public GameObject kabe_BGMfade_prfb;

    public GameObject kabe_LastBossIN_a_prfb;
    public GameObject kabe_LastBossIN_b_prfb;
    public GameObject kabe_LastBossIN_c_prfb;


    public GameObject kabe_fusagimae_prfb;

    public GameObject camkabe_fusagi_prfb;




    // Use this for initialization
    void Start () {

        //------------------------------------------
        //大本
        GameObject GlobalNull = GameObject.Find("Global_Null");
        GlobalSetScript = GlobalNull.GetComponent<GlobalSet>();

        //
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        FadeScript = GlobalNull.GetComponent<Fade>();


        message = GameObject.Find("message");


        //----------------------------
        //ここから　キャラクター
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        animator = PC.GetComponent<Animator>();


        //カメラの上昇目標
        camOya = GameObject.Find("Cam_oya");

        target = GameObject.Find("FollowTarget");


        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();


        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();

        Event_SE2 = GameObject.Find("Event_SE2");
        Event_SE2_audioS = Event_SE2.GetComponent<AudioSource>();





    }



    /// <summary>
    /// Returns at once when ATfrag is 8 or higher; otherwise it resets ATfrag to 0 and holds
    /// EVcamfrag at 1000 until iwatoHiraku_End sets it to 1.
    /// </summary>
    void iwatoHirakued()
    {
        //ターン中だったり行動中だったらやめるにゃ
        if (PCmotionScript.ATfrag >= 8)
        {
            return;
        }

        message.SendMessage("mssr", "");

        GlobalSetScript.EVcamfrag = 1000;
        PCmotionScript.ATfrag = 0;

        RTnowFrag_iwatoOpen = true;

        // The screen goes fully black so the setup below stays hidden until the fade-in at the end
        // of this method.
        fadePanel.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        Event_SE2_audioS.Pause();

        //一応
        ef_kagami = GameObject.Find("ef_kagami");
        // The mirror effect is treated as stored away at (0, 100, 0); if it is anywhere else, PC
        // is told to put it back.
        if (ef_kagami.transform.position != new Vector3(0, 100f, 0))
        {
            PC.SendMessage("efKGModosu");
        }


        // Children 0 to 5 of PC are shown and child 6 is hidden, so this depends on the order of
        // PC's children.
        for (int j = 0; j <= 5; j++)
        {
            GameObject pcParts0 = PC.gameObject.transform.GetChild(j).gameObject;
            pcParts0.GetComponent<Renderer>().enabled = true;
        }
        GameObject pcParts = PC.gameObject.transform.GetChild(6).gameObject; //数多くす場合はfor文で変数使う
        pcParts.GetComponent<Renderer>().enabled = false;

        animator.SetInteger("nowKey", 0);


        //いったんカメラのAnimation作成
        animCam = GetComponent<Animation>();
        // The clip is added under its own name, and iwatoHiraku_End removes it by the literal
        // "camTemp_iwatoOpen", so the asset name must match that string.
        camClip1 = Resources.Load("Others/iwatoOpen/camTemp_iwatoOpen") as AnimationClip;
        animCam.AddClip(camClip1, camClip1.name);


        iwatobira = GameObject.Find("Scene_Dou/iwatobira");
        Animation iwatoAnimation = iwatobira.GetComponent<Animation>();
        iwatoAnimation.Play();


        simenawa_L = GameObject.Find("Scene_Dou/simenawa_L");
        Animation simenawaAnimation = simenawa_L.GetComponent<Animation>();
        simenawaAnimation.Play();


        animCam.Play(camClip1.name);
        EVcam01.fieldOfView = 40; //40だと開いている途中で、45だと開いた後にカットにゃ
        FadeScript.gamenFadeStart("IN", "Black");


        Invoke("iwatoOto", 1.0f);
    }





    public void iwatoOto()
    {
        eventSE1Script.playSE_EV("NoLayer", "SE_iwato",  0.78f);
    }





    public void iwatoHiraku_End()
    {
        // Without this check, a stray call would add another "iwato_Opened" entry and unload a
        // clip that was never loaded.
        if (RTnowFrag_iwatoOpen == false)
        {
            return;
        }

        //迷子探し・・とりあえずの死に止めにゃ
        fadePanel.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);

        RTnowFrag_iwatoOpen = false;

        animCam = GetComponent<Animation>();
        animCam.RemoveClip("camTemp_iwatoOpen");
        if (camClip1 != null)
        {
            Resources.UnloadAsset(camClip1);
        }
        camClip1 = null;
        Resources.UnloadUnusedAssets();//一応にゃ

        GlobalSetScript.EVcamfrag = 1;

        GlobalSetScript.joutaiList.Add("iwato_Opened");
        Event_SE2.SendMessage("ReStartPlay");

        // The camera parent is moved onto the follow target, so the normal camera starts again
        // from the player's position.
        camOya.transform.position = target.transform.position;

        Invoke("iwatoHiraku_After", 1.0f);
    }



    void iwatoHiraku_After()
    {
        EVcam01.fieldOfView = 45;

        eventSE1Script.EventSEstop();
        // The volume is set back to 1.0 for later sounds on this source.
        Event_SE1.GetComponent<AudioSource>().volume = 1.0f;


        GameObject dousei = GameObject.Find("Dou_World");
        iroiroDou iroiroDouScript = dousei.GetComponent<iroiroDou>();
        iroiroDouScript.iwatoAfter_judge();

    }



}
