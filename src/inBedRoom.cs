/*
 * Stages a scripted scene that plays on an already loaded set, and returns the set to its normal
 * state when the scene ends. Start caches the scene objects it needs. RTEV_inBedRoom starts a
 * coroutine that waits one frame and one second, then RTEV_inBedRoom1 hides the main PC, spawns an
 * animated copy of it, starts the camera and character animations, and schedules footsteps and
 * lines with Invoke. RTEV_inBedRoom2 and RTEV_inBedRoom_kaiwa_pc1 are public and are entered from
 * outside this class. The second one starts a chain in which each line method shows a line and
 * then schedules the next one, ending in RTEV_inBedRoom_End. While GlobalSet.NowPlayRT is 10,
 * Update keeps the PC on the spawned copy and drives the conversation camera and the speaker
 * animations. Every scheduled step first checks RTskipFrag_inBedRoom.
 */
using UnityEngine;
using UnityEngine.PostProcessing;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class inBedRoom : MonoBehaviour
{
    private GlobalSet GlobalSetScript;
    private Image fadePanel;
    private Fade FadeScript;

    private GameObject message;
    private Message MessageScript;
    private GameObject skipUI;
    private Vector3 skipUIpos;

    private GameObject PC;
    private PCmotion PCmotionScript;
    private Animator animator;

    private GameObject camOya;
    private GameObject target;

    private GameObject camTempLegacy;
    private Camera EVcam01;

    private GameObject BGM_Introer;
    private BGMplay BGMplayScript;

    //ループ再生用
    private GameObject BGM_Looper;
    private BGMloop BGMloopScript;

    private GameObject ME_Looper;
    private MEloop MEloopScript;

    private GameObject Event_SE1;
    private eventSE eventSE1Script;

    public GameObject PCprfb; //シングルタップで生成するPCプレハブ

    private GameObject PCRT;         //シングルタップで生成するモーション再生用PC
    private GameObject woman;   //オサレPC
    private GameObject PCRTmask;        //アイキャッチ再生用PCマスク
    private GameObject PCRTmatsuge;        //アイキャッチ再生用PCマスク

    private Animation animPCRT;
    private AnimationClip pcClip;
    private Animation animCam;
    private AnimationClip camClip1;
    private AnimationClip camClip2;

    private GameObject PointL6;
    private Light PointL6Light;

    //仲間たあ
    private GameObject ke;
    private Animator animatorKE;

    private GameObject jc;
    private Animator animatorJC;

    private GameObject gl;
    private Animator animatorGL;
    private AudioSource AudioGL;

    private GameObject ro;
    private Animator animatorRO;

    //イベント中の音関連
    public AudioClip RT_itaRun;
    public AudioClip RT_itaWalk;

    public GameObject kaiwaCamOyaprfb; //選択肢決定後のPC再生用カメラオヤ
    private GameObject kaiwaCamOya;

    /// <summary>
    /// Guard flag checked first by every timed step and by End. RTEV_inBedRoom1 clears it, and End
    /// sets it, so End's teardown runs only once for each playthrough and any late Invoke callbacks
    /// do nothing.
    /// </summary>
    private bool RTskipFrag_inBedRoom = false;
    /// <summary>
    /// Set by RTEV_inBedRoom_kaiwa_pc1 and cleared by End. While it is true, Update rotates
    /// kaiwaCamOya, sets renderer visibility and applies the speaker poses every frame.
    /// </summary>
    private bool kaiwaFrag_inBedRoom = false;

    private GameObject ef_hikari6;
    /// <summary>
    /// Yaw rate for kaiwaCamOya in degrees per second, because Update multiplies it by
    /// Time.deltaTime. For example, -2.0 over a 4.3 s wait turns the rig about 8.6 degrees. The
    /// conversation steps change this value to vary the swing.
    /// </summary>
    private float CamOyaRot;

    /// <summary>
    /// Uses GameObject.Find, so all of these scene objects must exist and be active when this
    /// component starts, or the GetComponent calls that follow will throw.
    /// </summary>
    void Start()
    {
        //各種コンポーネント取得
        GameObject GarbageObj = GameObject.Find("Global_Null");
        GlobalSetScript = GarbageObj.GetComponent<GlobalSet>();
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        FadeScript = GarbageObj.GetComponent<Fade>();

        message = GameObject.Find("message");
        MessageScript = message.GetComponent<Message>();
        skipUI = GameObject.Find("skipUI");

        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        animator = PC.GetComponent<Animator>();

        //カメラオヤ
        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");

        //本命カメラ
        camTempLegacy = GameObject.Find("camTempLegacy");
        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

        BGM_Introer = GameObject.Find("BGM_Introer");
        BGMplayScript = BGM_Introer.GetComponent<BGMplay>();

        //ループ再生用
        BGM_Looper = GameObject.Find("BGM_Looper");
        BGMloopScript = BGM_Looper.GetComponent<BGMloop>();

        ME_Looper = GameObject.Find("ME_LooperA");
        MEloopScript = ME_Looper.GetComponent<MEloop>();

        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();

    }

    //RT開始点（単体シングルタップ用）
    void RTEV_inBedRoom()
    {
        //コルーチン用の空打ち
        StartCoroutine("Cor_inBedRoom");
    }

    /// <summary>
    /// Started by its string name, which means StopCoroutine("Cor_inBedRoom") can cancel it before
    /// RTEV_inBedRoom1 runs.
    /// </summary>
    IEnumerator Cor_inBedRoom()
    {
        // Waits one frame before the camera mode is switched.
        yield return null;

        // RTEV_inBedRoom1 sets this value again. Until then, Update does nothing because NowPlayRT
        // is not yet 10.
        GlobalSetScript.EVcamfrag = 1000;//見つめるモード

        yield return new WaitForSeconds(1.0f);

        RTEV_inBedRoom1();

        yield break;
    }




    /// <summary>
    /// Builds the whole scene in one frame. It resets the flags, blacks out the screen, picks the
    /// text book, places and triggers the animated objects, spawns PCRT and kaiwaCamOya, and
    /// schedules the opening timeline, with delays measured from this call.
    /// </summary>
    void RTEV_inBedRoom1()
    {
        message.SendMessage("mssr", "");
        GlobalSetScript.EVcamfrag = 1000;//見つめるモード

        PCmotionScript.ATfrag = 0;

        //フラグ類
        RTskipFrag_inBedRoom = false;
        // Update acts only while NowPlayRT is 10. End sets it back to 0.
        GlobalSetScript.NowPlayRT = 10;
        kaiwaFrag_inBedRoom = false;

        // Starts fully opaque, so the gamenFadeStart IN call further down fades in from black.
        fadePanel.color = new Color(0, 0, 0, 1);

        //POSTPROCESSING
        PostProcessingBehaviour POSTPROCESSINGBEHAVIOURcomp = transform.GetChild(0).gameObject.GetComponent<PostProcessingBehaviour>();
        // In the PostProcessing stack, bloom settings are a struct copy, so a change has no effect
        // until it is assigned back to the profile.
        var bloom = POSTPROCESSINGBEHAVIOURcomp.profile.bloom.settings;
        // The threshold is 1.0 when joutaiList contains "soutaiIDOU", and 0.75 otherwise. End and
        // OnDestroy both restore it to 0.75.
        if(GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            bloom.bloom.threshold = 1.0f;
        }
        else
        {
            bloom.bloom.threshold = 0.75f;
        }
        //セーブしたら元に戻す
        POSTPROCESSINGBEHAVIOURcomp.profile.bloom.settings = bloom;

        // LangN values 0 to 3 choose the language for the "Book_inBedRoom" text. Any other value
        // skips Init, so the TextManager.Get calls that follow rely on whatever state TextManager
        // was already in.
        switch(GlobalSetScript.LangN)
        {
            case 0:
                TextManager.Init(TextManager.LANGUAGE.JAPANESE, "Book_inBedRoom");
                break;
            case 1:
                TextManager.Init(TextManager.LANGUAGE.ENGLISH, "Book_inBedRoom");
                break;
            case 2:
                TextManager.Init(TextManager.LANGUAGE.HANTAIJI, "Book_inBedRoom");
                break;
            case 3:
                TextManager.Init(TextManager.LANGUAGE.CHINESE, "Book_inBedRoom");
                break;
        }


        //ライティング
        PointL6 = GameObject.Find("PointLight6");
        PointL6Light = PointL6.GetComponent<Light>();
        PointL6Light.color = new Color(0.05f, 0.05f, 0.04f, 1);

        //コーヒーKE
        ke = GameObject.Find("ke");
        animatorKE = ke.GetComponent<Animator>();

        //JC
        jc = GameObject.Find("jc");
        animatorJC = jc.GetComponent<Animator>();

        // Only jc, gl and ro get a start pose here. The ke object keeps its current transform.
        jc.transform.position = new Vector3(8.285f, -2.936f, -13.720f);
        jc.transform.eulerAngles = new Vector3(0.0f, 105.0f, 0.0f);

        //GL
        gl = GameObject.Find("gl");
        animatorGL = gl.GetComponent<Animator>();
        AudioGL = gl.GetComponent<AudioSource>();

        gl.transform.position = new Vector3(13.838f, -3.585f, -15.603f);
        gl.transform.eulerAngles = new Vector3(0.0f, -35.0f, 0.0f);

        //RO
        ro = GameObject.Find("ro");
        animatorRO = ro.GetComponent<Animator>();

        ro.transform.position = new Vector3(14.446f, -3.585f, -17.200f);
        ro.transform.eulerAngles = new Vector3(0.0f, -15.0f, 0.0f);

        //アニメーターパラメータの値をシリアル化
        animator.SetInteger("nowKey", 0);

        //PCの投影機能OFF
        for (int i = 0; i <= 6; i++)
        {
            // Hides the renderers on PC children 0 through 6, so PC must have at least seven
            // children, each with a Renderer. Update later copies the transform of the spawned
            // copy onto PC.
            GameObject childPC = PC.gameObject.transform.GetChild(i).gameObject;
            childPC.GetComponent<Renderer>().enabled = false;
        }


        //モーション再生用PC生成
        PCRT = (GameObject)Instantiate(PCprfb);
        // Gives the clone the prefab's name, so it does not carry Unity's "(Clone)" suffix.
        PCRT.name = PCprfb.name;
        // PCRT uses the legacy Animation component. Child 7 of the clone becomes woman, which is
        // the transform Update follows, and child 6 has its renderer turned off.
        animPCRT = PCRT.GetComponent<Animation>();

        //PCRTマスク取得
        woman = PCRT.gameObject.transform.GetChild(7).gameObject;

        //PCRT投影オフ
        GameObject childPCRT = PCRT.gameObject.transform.GetChild(6).gameObject;
        childPCRT.GetComponent<Renderer>().enabled = false;

        //クリップ取得
        pcClip = Resources.Load("RT/inBedRoom/RT_inBedRoom") as AnimationClip;
        // The clip is registered under its own name. End removes it by the literal "RT_inBedRoom",
        // so the resource's clip name must match that literal.
        animPCRT.AddClip(pcClip, pcClip.name);

        //カメラ関連
        //まず自暴自棄カメラを取得してコンポーネント付ける
        animCam = gameObject.GetComponent<Animation>();

        //クリップ取得
        camClip1 = Resources.Load("RT/inBedRoom/camTemp_RT_inBedRoom1") as AnimationClip;
        camClip2 = Resources.Load("RT/inBedRoom/camTemp_RT_inBedRoom2") as AnimationClip;
        // Both camera clips are added now, so RTEV_inBedRoom2 can switch to the second clip by
        // name. End removes both clips by literal names.
        animCam.AddClip(camClip1, camClip1.name);
        animCam.AddClip(camClip2, camClip2.name);

        animCam.Play(camClip1.name);

        // RTEV_inBedRoom_After resets the field of view to 45 one second after End.
        EVcam01.fieldOfView = 35.0f;

        //かいわカメラオヤ生成
        kaiwaCamOya = (GameObject)Instantiate(kaiwaCamOyaprfb);
        // kaiwaCamOya stays idle until RTEV_inBedRoom_kaiwa_pc1 parents camTempLegacy under it.
        kaiwaCamOya.name = kaiwaCamOyaprfb.name;

        kaiwaCamOya.transform.position = new Vector3(8.69721f, -2.44564f, -14.65f);
        // Initial yaw rate, which has no effect until kaiwaFrag_inBedRoom turns on rotation in
        // Update.
        CamOyaRot = -1.7f;

        //モーションスタート
        animPCRT.Play(pcClip.name);

        //ke
        animatorKE.applyRootMotion = true; //個別にルートモーション再生ON
        // Each animator gets root motion before its trigger, so its clip moves the object from the
        // pose set above. End turns root motion off again and resets the object's transform.
        animatorKE.SetTrigger("go_ke_inBedRoom");

        //JC
        animatorJC.applyRootMotion = true; //個別にルートモーション再生ON
        animatorJC.SetTrigger("go_jc_inBedRoom");

        //GL
        animatorGL.applyRootMotion = true; //個別にルートモーション再生ON
        animatorGL.SetTrigger("go_gl_inBedRoom");

        //RO
        animatorRO.applyRootMotion = true; //個別にルートモーション再生ON
        animatorRO.SetTrigger("go_ro_inBedRoom");

        //メインライト
        ef_hikari6 = GameObject.Find("ef_hikari6");
        // End turns this renderer back on.
        ef_hikari6.GetComponent<MeshRenderer>().enabled = false;


        //フェードスタート
        FadeScript.gamenFadeStart("IN", "Black");

        //音関連
        Invoke("setTimer_inBedRoom1", 0.266f);

        // At 1.5 s the skipUI is moved to a new x position. End moves it to another x position.
        Invoke("RTEV_inBedRoom_skipIcon", 1.5f);

        // Footstep timeline for the first set of steps. setTimer starts at 0.266 s and repeats
        // every 0.533 s from 0.276 s, which gives plays at 0.276, 0.809, 1.342 and 1.875 s. The
        // cancel at 2.0 s stops it after four steps.
        Invoke("delTimer_inBedRoom1", 2.0f);
        Invoke("RTEV_inBedRoom_serifu_gl1", 2.333f);

        //2回目
        Invoke("setTimer_inBedRoom2", 2.966f);

        // For the second set of steps, the first play is at 2.966 + 0.366 = 3.332 s, followed by
        // 3.698, 4.064 and 4.430 s. The cancel at 4.666 s stops it after four plays.
        Invoke("delTimer_inBedRoom2", 4.666f);
    }

    void RTEV_inBedRoom_skipIcon()
    {
        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -91.09f;
        skipUI.transform.position = skipUIpos;
    }

    //コルーチンやめとく
    void setTimer_inBedRoom1()
    {
        if (RTskipFrag_inBedRoom) { return; }

        // If a skip happens before this runs, no repeat is started. If a skip happens later, the
        // guard in ashiOto stops the sound, and End's CancelInvoke removes the repeat.
        InvokeRepeating("ashiOto_inBedRoom1", 0.01f, 0.533f);
    }

    //音再生関数
    void ashiOto_inBedRoom1()
    {
        if (RTskipFrag_inBedRoom) { return; }

        // Plays through gl's AudioSource, so each step sounds from that object's position.
        AudioGL.PlayOneShot(RT_itaWalk, 0.24f);
    }

    void delTimer_inBedRoom1()
    {
        if (RTskipFrag_inBedRoom) { return; }

        // Cancels only this method name, so the second footstep repeat is not affected.
        CancelInvoke("ashiOto_inBedRoom1");
    }

    void RTEV_inBedRoom_serifu_gl1()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01), "yayoi", 2.0f);
    }

    void setTimer_inBedRoom2()
    {
        if (RTskipFrag_inBedRoom) { return; }

        InvokeRepeating("ashiOto_inBedRoom2", 0.366f, 0.366f);
        // Starts the scene's music at the moment the second set of steps begins.
        BGMplayScript.BGMintro("BGM_Requiem1", "BGM_Requiem2", 0, 0.23f);
    }

    //音再生関数
    void ashiOto_inBedRoom2()
    {
        if (RTskipFrag_inBedRoom) { return; }

        AudioGL.PlayOneShot(RT_itaRun, 0.24f);
    }

    void delTimer_inBedRoom2()
    {
        if (RTskipFrag_inBedRoom) { return; }

        CancelInvoke("ashiOto_inBedRoom2");
    }
    

    //2回目の会話スクリプト
    public void RTEV_inBedRoom2()
    {
        // Switches the camera animation to the second clip, then schedules four lines at fixed
        // offsets of 1.0, 4.666, 8.333 and 11.666 s from this call.
        if (RTskipFrag_inBedRoom) { return; }

        //カメラモーション書き換え
        animCam.Play(camClip2.name);

        Invoke("RTEV_inBedRoom_serifu_jc1", 1.0f);
        Invoke("RTEV_inBedRoom_serifu_jc2", 4.666f);
        Invoke("RTEV_inBedRoom_serifu_ro1", 8.333f);
        Invoke("RTEV_inBedRoom_serifu_jc3", 11.666f);
    }

    void RTEV_inBedRoom_serifu_jc1()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02), "aoi", 3.2f);
    }

    void RTEV_inBedRoom_serifu_jc2()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03), "aoi", 3.2f);
    }

    void RTEV_inBedRoom_serifu_ro1()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04), "shigezou", 3.0f);
    }

    void RTEV_inBedRoom_serifu_jc3()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05), "aoi", 3.2f);
    }
    
    //会話ターン
    public void RTEV_inBedRoom_kaiwa_pc1()
    {
        // Begins the conversation chain. From here on, each step shows one line and uses Invoke to
        // schedule the next step 0.1 s later than the number it passed to serifu. A skip therefore
        // breaks the chain at the next step.
        if (RTskipFrag_inBedRoom) { return; }

        //カメラ止めてカメラオヤ入れ替え
        animCam.Stop();
        // The camera animation is stopped first, so that it no longer drives camTempLegacy. Once
        // the camera is parented under kaiwaCamOya, Update's rotation of kaiwaCamOya swings the
        // camera around that rig's position.
        camTempLegacy.transform.parent = kaiwaCamOya.transform;

        CamOyaRot = -1.77f;

        //会話スタート
        kaiwaFrag_inBedRoom = true;

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06), "haruka", 4.2f);
        Invoke("RTEV_inBedRoom_kaiwa_jc0", 4.3f);
    }

    void RTEV_inBedRoom_kaiwa_jc0()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07), "aoi", 2.5f);
        Invoke("RTEV_inBedRoom_kaiwa_gl1", 2.6f);
    }

    void RTEV_inBedRoom_kaiwa_gl1()
    {
        if (RTskipFrag_inBedRoom) { return; }

        // Several later steps also change CamOyaRot, which varies the turn speed of the rig as the
        // conversation goes on.
        CamOyaRot = -2.0f;

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE08), "yayoi", 4.2f);
        Invoke("RTEV_inBedRoom_kaiwa_gl2", 4.3f);
    }

    void RTEV_inBedRoom_kaiwa_gl2()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE09), "yayoi", 4.2f);
        Invoke("RTEV_inBedRoom_kaiwa_gl3", 4.3f);
    }

    void RTEV_inBedRoom_kaiwa_gl3()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE10), "yayoi", 4.2f);
        Invoke("RTEV_inBedRoom_kaiwa_gl4", 4.3f);
    }

    void RTEV_inBedRoom_kaiwa_gl4()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE11), "yayoi", 5.5f);
        Invoke("RTEV_inBedRoom_kaiwa_jc1", 5.6f);
    }

    void RTEV_inBedRoom_kaiwa_jc1()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE12), "aoi", 5.5f);
        Invoke("RTEV_inBedRoom_kaiwa_jc2", 5.6f);
    }

    void RTEV_inBedRoom_kaiwa_jc2()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE13), "aoi", 5.5f);
        Invoke("RTEV_inBedRoom_kaiwa_jc3", 5.6f);
    }

    void RTEV_inBedRoom_kaiwa_jc3()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE14), "aoi", 3.5f);
        Invoke("RTEV_inBedRoom_kaiwa_si1", 3.6f);
    }

    void RTEV_inBedRoom_kaiwa_si1()
    {
        if (RTskipFrag_inBedRoom) { return; }

        CamOyaRot = -1.77f;

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE15), "shirou", 3.8f);
        Invoke("RTEV_inBedRoom_kaiwa_jc4", 3.9f);
    }

    void RTEV_inBedRoom_kaiwa_jc4()
    {
        if (RTskipFrag_inBedRoom) { return; }

        CamOyaRot = -1.7f;

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE16), "aoi", 4.2f);
        Invoke("RTEV_inBedRoom_kaiwa_jc5", 4.3f);
    }

    void RTEV_inBedRoom_kaiwa_jc5()
    {
        if (RTskipFrag_inBedRoom) { return; }

        CamOyaRot = -1.62f;

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE17), "aoi", 5.5f);
        Invoke("RTEV_inBedRoom_kaiwa_si2", 5.6f);
    }

    void RTEV_inBedRoom_kaiwa_si2()
    {
        if (RTskipFrag_inBedRoom) { return; }

        CamOyaRot = -1.54f;

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE18), "shirou", 4.2f);
        Invoke("RTEV_inBedRoom_kaiwa_si3", 4.3f);
    }

    void RTEV_inBedRoom_kaiwa_si3()
    {
        if (RTskipFrag_inBedRoom) { return; }

        CamOyaRot = -1.5f;

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE19), "shirou", 4.2f);
        Invoke("RTEV_inBedRoom_kaiwa_jc6", 4.3f);
    }

    void RTEV_inBedRoom_kaiwa_jc6()
    {
        if (RTskipFrag_inBedRoom) { return; }

        CamOyaRot = -1.4f;

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE20), "aoi", 3.0f);
        Invoke("RTEV_inBedRoom_kaiwa_jc7", 3.1f);
    }

    void RTEV_inBedRoom_kaiwa_jc7()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE21), "aoi", 5.5f);
        Invoke("RTEV_inBedRoom_kaiwa_jc8", 5.6f);
    }

    void RTEV_inBedRoom_kaiwa_jc8()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE22), "aoi", 5.5f);
        Invoke("RTEV_inBedRoom_kaiwa_jc9", 5.6f);
    }

    void RTEV_inBedRoom_kaiwa_jc9()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE23), "aoi", 4.5f);
        Invoke("RTEV_inBedRoom_kaiwa_si4", 4.6f);
    }

    void RTEV_inBedRoom_kaiwa_si4()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE24), "shirou", 2.5f);
        Invoke("RTEV_inBedRoom_kaiwa_ro1", 2.6f);
    }

    void RTEV_inBedRoom_kaiwa_ro1()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE25), "shigezou", 4.5f);
        Invoke("RTEV_inBedRoom_kaiwa_ro2", 4.6f);
    }

    void RTEV_inBedRoom_kaiwa_ro2()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE26), "shigezou", 5.5f);
        Invoke("RTEV_inBedRoom_kaiwa_ro3", 5.6f);
    }

    void RTEV_inBedRoom_kaiwa_ro3()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE27), "shigezou", 5.5f);
        Invoke("RTEV_inBedRoom_kaiwa_ro4", 5.6f);
    }

    void RTEV_inBedRoom_kaiwa_ro4()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE28), "shigezou", 5.0f);
        Invoke("RTEV_inBedRoom_kaiwa_si5", 5.1f);
    }

    void RTEV_inBedRoom_kaiwa_si5()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE29), "shirou", 3.5f);
        Invoke("RTEV_inBedRoom_kaiwa_si6", 3.6f);
    }

    void RTEV_inBedRoom_kaiwa_si6()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE30), "shirou", 5.0f);
        Invoke("RTEV_inBedRoom_kaiwa_pc2", 5.1f);
    }

    void RTEV_inBedRoom_kaiwa_pc2()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE31), "haruka", 4.5f);
        Invoke("RTEV_inBedRoom_kaiwa_si7", 4.6f);
    }

    void RTEV_inBedRoom_kaiwa_si7()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE32), "shirou", 5.5f);
        Invoke("RTEV_inBedRoom_kaiwa_si8", 5.6f);
    }

    void RTEV_inBedRoom_kaiwa_si8()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE33), "shirou", 5.5f);
        Invoke("RTEV_inBedRoom_kaiwa_pc3", 5.6f);
    }

    void RTEV_inBedRoom_kaiwa_pc3()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE34), "haruka", 3.8f);
        Invoke("RTEV_inBedRoom_kaiwa_pc4", 3.9f);
    }

    void RTEV_inBedRoom_kaiwa_pc4()
    {
        if (RTskipFrag_inBedRoom) { return; }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE35), "haruka", 4.0f);
        // This is the last line of the chain. About 5.1 s after it is shown, the screen has faded
        // out and End runs.
        Invoke("RTEV_inBedRoom_fadeOut", 4.1f);
    }

    void RTEV_inBedRoom_fadeOut()
    {
        if (RTskipFrag_inBedRoom) { return; }

        FadeScript.gamenFadeStart("OUT", "Black");
        // The one-second delay gives the black fade time to play before End rebuilds the set
        // behind it.
        Invoke("RTEV_inBedRoom_End", 1.0f);
    }

    //End
    public void RTEV_inBedRoom_End()
    {
        if (RTskipFrag_inBedRoom) { return; }

        // Cancels every pending Invoke and InvokeRepeating on this component, including the
        // footsteps and the line chain. Invokes scheduled after this point, such as
        // RTEV_inBedRoom_After, still run.
        CancelInvoke();
        BGM_Looper.SendMessage("BGMfadeOUT", 0.01f);
        ME_Looper.SendMessage("MEfadeOUT", 0.01f);

        fadePanel.color = new Color(0, 0, 0, 1);

        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -86.76f;
        skipUI.transform.position = skipUIpos;

        MessageScript.serifuKesu();

        //会話フラグオフ
        kaiwaFrag_inBedRoom = false;
        // This is set only after the guard at the top has passed, so a second call to End returns
        // immediately.
        RTskipFrag_inBedRoom = true;

        // Setting NowPlayRT to 0 stops Update from moving PC or rotating the camera rig.
        GlobalSetScript.NowPlayRT = 0;

        //アニメーションクリップあれば消す
        animPCRT = PCRT.GetComponent<Animation>();
        animCam = GetComponent<Animation>();
        //ない場合が有りえるので要注意
        animCam.RemoveClip("camTemp_RT_inBedRoom1");
        // These clips are removed by name strings, which must match the names under which
        // RTEV_inBedRoom1 added them.
        animCam.RemoveClip("camTemp_RT_inBedRoom2");
        animPCRT.RemoveClip("RT_inBedRoom");

        //クリップの空打ち
        camClip1 = null;
        camClip2 = null;
        pcClip = null;

        //アンロード
        Resources.UnloadAsset(camClip1);
        Resources.UnloadAsset(camClip2);
        Resources.UnloadAsset(pcClip);

        // 未使用アセットのアンロード
        Resources.UnloadUnusedAssets();

        GlobalSetScript.EVcamfrag = 1;//通常EVモード
        // Destroying PCRT also destroys woman, so Update must not follow it again. The NowPlayRT
        // reset above ensures that.
        Destroy(PCRT);

        // camTempLegacy is detached before kaiwaCamOya is destroyed, so the camera object is not
        // destroyed with its parent.
        camTempLegacy.transform.parent = null;
        Destroy(kaiwaCamOya);

        //ライティング
        PointL6Light.color = new Color(0.05f, 0.05f, 0.04f, 1);

        //メインPCの投影再開
        for (int i = 0; i <= 5; i++)
        {
            // Shows PC children 0 through 5 and keeps child 6 hidden. This is the same split that
            // Update applies during the conversation.
            GameObject childPC = PC.gameObject.transform.GetChild(i).gameObject;
            childPC.GetComponent<Renderer>().enabled = true;
        }

        GameObject childPC6 = PC.gameObject.transform.GetChild(6).gameObject;
        childPC6.GetComponent<Renderer>().enabled = false;

        //アニメーターパラメータの値をシリアル化
        animator.SetInteger("nowKey", 0);

        animatorKE.applyRootMotion = false; //個別にルートモーション再生OFF
        animatorKE.SetTrigger("go_ke_Idl_T");
        animatorKE.SetInteger("ke_Now", 0);

        animatorJC.applyRootMotion = false; //個別にルートモーション再生OFF
        animatorJC.SetTrigger("go_jc_Idl");
        animatorJC.SetInteger("jc_Now", 0);

        animatorGL.applyRootMotion = false; //個別にルートモーション再生OFF
        animatorGL.SetTrigger("go_gl_Idl");
        animatorGL.SetInteger("gl_Now", 0);

        animatorRO.applyRootMotion = false; //個別にルートモーション再生OFF
        animatorRO.SetTrigger("go_ro_Idl");
        animatorRO.SetInteger("ro_Now", 0);

        //PC
        PC.transform.position = new Vector3(8.4f, -3.585f, -15.41f);
        PC.transform.eulerAngles = new Vector3(0.0f, -5.0f, 0.0f);

        //KE
        ke.transform.position = new Vector3(7.9f, -2.748f, -14.65f);
        ke.transform.eulerAngles = new Vector3(0.0f, 70.0f, 0.0f);

        //JC
        jc.transform.position = new Vector3(8.285f, -2.936f, -13.720f);
        jc.transform.eulerAngles = new Vector3(0.0f, 105.0f, 0.0f);

        //GL
        gl.transform.position = new Vector3(9.26f, -3.585f, -14.58f);
        gl.transform.eulerAngles = new Vector3(0.0f, -75.0f, 0.0f);

        //RO
        ro.transform.position = new Vector3(9.775f, -3.585f, -15.65f);
        ro.transform.eulerAngles = new Vector3(0.0f, -40.0f, 0.0f);

        // Moves the camera parent onto the follow target, which ends the scene's camera placement.
        camOya.transform.position = target.transform.position;

        ef_hikari6.GetComponent<MeshRenderer>().enabled = true;

        //POSTPROCESSING
        PostProcessingBehaviour POSTPROCESSINGBEHAVIOURcomp = transform.GetChild(0).gameObject.GetComponent<PostProcessingBehaviour>();
        var bloom = POSTPROCESSINGBEHAVIOURcomp.profile.bloom.settings;

        bloom.bloom.threshold = 0.75f;
        //セーブしたら元に戻す
        POSTPROCESSINGBEHAVIOURcomp.profile.bloom.settings = bloom;

        TextManager.Clear();

        // This call survives the earlier CancelInvoke because it is scheduled afterwards.
        Invoke("RTEV_inBedRoom_After", 1.0f);
    }

    /// <summary>
    /// Finishes the return to normal play one second after End. It resets the camera field of view,
    /// stops the event sound, music effects and loop music, sets EVcamfrag to 0, fades in from
    /// black and starts the next music.
    /// </summary>
    void RTEV_inBedRoom_After()
    {
        EVcam01.fieldOfView = 45.0f;//戻しとく
        eventSE1Script.EventSEstop();
        Event_SE1.GetComponent<AudioSource>().volume = 1.0f;
        MEloopScript.MEstop();
        BGMloopScript.BGMstop();

        GlobalSetScript.EVcamfrag = 0;//通常EVモード
        FadeScript.gamenFadeStart("IN", "Black");

        BGMplayScript.BGMintro("BGM_yamiji1", "BGM_yamiji2", 0, 0.23f);
    }

    void Update()
    {
        // Does nothing unless this scene is playing, so other scenes sharing GlobalSet are not
        // affected.
        if (GlobalSetScript.NowPlayRT != 10) { return; }
        if (GlobalSetScript.EVcamfrag == 1000)
        {
            // While EVcamfrag is 1000, PC copies the world position and rotation of woman, which
            // is child 7 of PCRT, every frame.
            PC.transform.position = woman.transform.position;
            PC.transform.eulerAngles = woman.transform.eulerAngles;
        }

        //会話シーンの場合(雷鳴の所も一緒でエエよ)
        if (kaiwaFrag_inBedRoom)
        {
            // Rotates around the local Y axis by CamOyaRot degrees per second. For example, -1.7
            // gives -0.0283 degrees in one frame at 60 fps.
            kaiwaCamOya.transform.Rotate(0.0f, CamOyaRot * Time.deltaTime, 0.0f);
            for (int i = 0; i <= 6; i++)
            {
                // Runs every frame while the conversation flag is set, keeping PCRT hidden and PC
                // visible even if something else changes these renderers.
                GameObject childPC = PCRT.gameObject.transform.GetChild(i).gameObject;
                childPC.GetComponent<Renderer>().enabled = false;
            }
            for (int i = 0; i <= 5; i++)
            {
                GameObject childPC = PC.gameObject.transform.GetChild(i).gameObject;
                childPC.GetComponent<Renderer>().enabled = true;
            }

            //どの台詞かで、話者ナンバー変更
            switch (MessageScript.serifuIroMei)
            {
                // The animator parameters follow the speaker key of the current line, and only the
                // speaking object gets a nonzero value. The "haruka" case sets nowKey to 31 and
                // all others to 0. A key that is not listed leaves the values from the last
                // matched line.
                case "haruka":
                    animator.SetInteger("nowKey", 31);//ルート平行移動再生ON
                    animatorKE.SetInteger("ke_Now", 0);
                    animatorJC.SetInteger("jc_Now", 0);
                    animatorGL.SetInteger("gl_Now", 0);
                    animatorRO.SetInteger("ro_Now", 0);
                    break;
                case "shirou":
                    animator.SetInteger("nowKey", 0);//ルート平行移動再生OFF
                    animatorKE.SetInteger("ke_Now", 2);
                    animatorJC.SetInteger("jc_Now", 0);
                    animatorGL.SetInteger("gl_Now", 0);
                    animatorRO.SetInteger("ro_Now", 0);
                    break;
                case "aoi":
                    animator.SetInteger("nowKey", 0);//ルート平行移動再生OFF
                    animatorKE.SetInteger("ke_Now", 0);
                    animatorJC.SetInteger("jc_Now", 1);
                    animatorGL.SetInteger("gl_Now", 0);
                    animatorRO.SetInteger("ro_Now", 0);
                    break;
                case "yayoi":
                    animator.SetInteger("nowKey", 0);//ルート平行移動再生OFF
                    animatorKE.SetInteger("ke_Now", 0);
                    animatorJC.SetInteger("jc_Now", 0);
                    animatorGL.SetInteger("gl_Now", 1);
                    animatorRO.SetInteger("ro_Now", 0);
                    break;
                case "shigezou":
                    animator.SetInteger("nowKey", 0);//ルート平行移動再生OFF
                    animatorKE.SetInteger("ke_Now", 0);
                    animatorJC.SetInteger("jc_Now", 0);
                    animatorGL.SetInteger("gl_Now", 0);
                    animatorRO.SetInteger("ro_Now", 1);
                    break;
            }

        }
    }

    void OnDestroy()
    {
        // Puts the bloom threshold back to 0.75 when this component is destroyed, so the 1.0 value
        // chosen for "soutaiIDOU" does not stay in the shared profile.
        PostProcessingBehaviour POSTPROCESSINGBEHAVIOURcomp = transform.GetChild(0).gameObject.GetComponent<PostProcessingBehaviour>();
        var bloom = POSTPROCESSINGBEHAVIOURcomp.profile.bloom.settings;

        bloom.bloom.threshold = 0.75f;
        //セーブしたら元に戻す
        POSTPROCESSINGBEHAVIOURcomp.profile.bloom.settings = bloom;
    }
}
