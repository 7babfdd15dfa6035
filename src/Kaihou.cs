/*
 * Plays a scripted, timed scene in stages and then restores the scene to a fixed end state. Start
 * caches shared scene objects. RTEV_kaihou fades out and starts a chain in which each step
 * schedules the next by passing a method name to Invoke. Steps are guarded by RTskipFrag_kaihou,
 * so once that flag is set, any step still pending does nothing. The public methods
 * RTEV_kaihou_A2, RTEV_kaihou_kaiwa_pc1 and RTEV_kaihou_End are the points where outside calls
 * re-enter the chain. While GlobalSet.NowPlayRT is 6, Update moves the PC object with the clone
 * and drives animator integers from the current speaker key.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class kaihou : MonoBehaviour
{
    /// <summary>
    /// Shared state on Global_Null. This class reads LangN and writes NowPlayRT, EVcamfrag and
    /// joutaiList, and Update acts only while NowPlayRT is 6.
    /// </summary>
    private GlobalSet GlobalSetScript;

    // Fader
    private Image fadePanel;
    /// <summary>
    /// Taken from Global_Null rather than from fadePanel. fadePanel's color is also set directly to
    /// opaque black to hide scene changes between fades.
    /// </summary>
    private Fade FadeScript;

    // Message
    private GameObject message;
    private Message MessageScript;

    // SkipUI
    private GameObject skipUI;
    /// <summary>
    /// Scratch copy of skipUI's position. Transform.position is a struct, so the x value is edited
    /// on this copy and then assigned back.
    /// </summary>
    private Vector3 skipUIpos;

    // PC
    private GameObject PC;
    private PCmotion PCmotionScript;
    /// <summary>
    /// Animator on PC. Update and RTEV_kaihou_End set its "nowKey" integer, and
    /// RTEV_kaihou_kaiwa_pc1 fires its "goTalk_T" trigger.
    /// </summary>
    private Animator animator;

    // Cam
    private GameObject camOya;
    /// <summary>
    /// At the end of the scene camOya is moved to this object's position.
    /// </summary>
    private GameObject target;
    /// <summary>
    /// Parented under kaiwaCamOya during both conversations so the rotation applied in Update
    /// carries it along, and unparented at other times.
    /// </summary>
    private GameObject camTempLegacy;
    /// <summary>
    /// Field of view is 35 during the scene and is set back to 45 in RTEV_kaihou_After.
    /// </summary>
    private Camera EVcam01;

    // BGM,ME,SEの変数
    private GameObject BGM_Introer;
    private BGMplay BGMplayScript;
    private GameObject BGM_Looper;
    private BGMloop BGMloopScript;

    private GameObject ME_Introer;
    private MEplay MEplayScript;
    private GameObject ME_Looper;
    private MEloop MEloopScript;

    private GameObject Event_SE1;
    private eventSE eventSE1Script;

    // RT
    public GameObject PCprfb; // PCのクローン元
    private GameObject PCRT;
    /// <summary>
    /// Child 7 of the clone. Update copies its position and rotation onto PC while EVcamfrag is
    /// 1000.
    /// </summary>
    private GameObject woman;
    private GameObject PCRTmask;
    private GameObject PCRTmatsuge;
    private GameObject PCRTng;
    /// <summary>
    /// Legacy Animation on the clone. Clips are added under their asset names and removed by those
    /// same strings in RTEV_kaihou_End.
    /// </summary>
    private Animation animPCRT;
    private AnimationClip pcClipA;
    private AnimationClip pcClipB;

    // RT_Cam
    private Animation animCam;
    private AnimationClip camClipA1;
    private AnimationClip camClipA2;
    private AnimationClip camClipB;

    // RT_light
    private GameObject PointL6;
    /// <summary>
    /// Its color works as the scene's brightness. It drops to 0.05 in dark stages and rises by
    /// steps during the first conversation.
    /// </summary>
    private Light PointL6Light;

    // jc
    private GameObject tenugui_put;
    private GameObject ke;
    /// <summary>
    /// Its "ke_Now" integer is set from the speaker key in Update and reset to 0 in
    /// RTEV_kaihou_End.
    /// </summary>
    private Animator animatorKE;
    private GameObject jc;
    private Animator animatorJC;

    // kaiwaCam
    public GameObject kaiwaCamOyaprfb;
    public GameObject kaiwa2Nullprfb;
    /// <summary>
    /// Clone whose Y rotation Update advances each frame while kaiwaFrag_kaihou is true.
    /// </summary>
    private GameObject kaiwaCamOya;
    /// <summary>
    /// Clone used only as a stored pose for camTempLegacy at the start of the second conversation.
    /// </summary>
    private GameObject kaiwa2Null;

    // Skipスイッチ
    private bool RTskipFrag_kaihou;
    /// <summary>
    /// Gates the camera rotation, the hiding of clone renderers and the speaker-driven animator
    /// values in Update.
    /// </summary>
    private bool kaiwaFrag_kaihou;

    // Use this for initialization
    private void Start()
    {

        // GlobalSetの変数
        GameObject Global_Null = GameObject.Find("Global_Null");
        // GameObject.Find returns only active objects. If any name looked up in Start is missing,
        // the GetComponent call that follows throws NullReferenceException.
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

        // Fader
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>(); // フェードに使うゲームオブジェクトを指定
        FadeScript = Global_Null.GetComponent<Fade>();

        // Message
        message = GameObject.Find("message");
        MessageScript = message.GetComponent<Message>();

        // SkipUI
        skipUI = GameObject.Find("skipUI");

        // PC
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        animator = PC.GetComponent<Animator>();

        // Cam
        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");
        camTempLegacy = GameObject.Find("camTempLegacy");
        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

        // BGM,ME,SE
        BGM_Introer = GameObject.Find("BGM_Introer");
        BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
        BGM_Looper = GameObject.Find("BGM_Looper");
        BGMloopScript = BGM_Looper.GetComponent<BGMloop>();
        // The "A" variants of the ME objects are used. RTEV_kaihou_End fades ME_Looper, and
        // RTEV_kaihou_After stops MEloopScript.
        ME_Introer = GameObject.Find("ME_IntroerA");
        MEplayScript = ME_Introer.GetComponent<MEplay>();
        ME_Looper = GameObject.Find("ME_LooperA");
        MEloopScript = ME_Looper.GetComponent<MEloop>();
        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();
    }

    /// <summary>
    /// First step, with no skip guard. It fades out, fades the BGM through SendMessage, zeroes
    /// ATfrag on PCmotion, and after 2 s moves on to the water sound. The timeline is 0 s here, 2 s
    /// RTEV_kaihou_mizuOto, 4 s RTEV_kaihou_A1 and 5.5 s skip icon.
    /// </summary>
    private void RTEV_kaihou()
    {
        FadeScript.gamenFadeStart("OUT", "Black");
        BGM_Looper.SendMessage("BGMfadeOUT", 0.005f);
        message.SendMessage("mssr", string.Empty);
        PCmotionScript.ATfrag = 0;
        Invoke("RTEV_kaihou_mizuOto", 2f);
    }

    private void RTEV_kaihou_mizuOto()
    {
        // Value 1000 enables the pose copy in Update. That copy only starts 2 s later, when
        // RTEV_kaihou_A1 sets NowPlayRT to 6.
        GlobalSetScript.EVcamfrag = 1000;
        eventSE1Script.playSE_EV("NoLayer", "SE_mizupasya", 0.51f);
        Invoke("RTEV_kaihou_A1", 2f);
    }

    private void RTEV_kaihou_A1()
    {
        // フェードパネルを黒に
        fadePanel.color = new Color(0, 0, 0, 1);

        // skipスイッチオフ
        RTskipFrag_kaihou = false;

        // RT
        GlobalSetScript.NowPlayRT = 6;

        // kaiwaスイッチ
        kaiwaFrag_kaihou = false;

        // テキスト読み込み
        switch (GlobalSetScript.LangN) //{"日本語","英語","繁体字","簡体字"}
		{
			case 0: TextManager.Init(TextManager.LANGUAGE.JAPANESE, "Book_kaihou"); break; // "日本語"
			case 1: TextManager.Init(TextManager.LANGUAGE.ENGLISH, "Book_kaihou"); break; // "英語"
            case 2: TextManager.Init(TextManager.LANGUAGE.HANTAIJI, "Book_kaihou"); break; // "繁体字"
			case 3: TextManager.Init(TextManager.LANGUAGE.CHINESE, "Book_kaihou"); break; // "簡体字"
		}

        // light
        PointL6 = GameObject.Find("PointLight6");
        PointL6Light = PointL6.GetComponent<Light>();
        PointL6Light.color = new Color(0.25f, 0.25f, 0.2f, 1);

        // ke
        ke = GameObject.Find("ke");
        animatorKE = ke.GetComponent<Animator>();

        // jc
        jc = GameObject.Find("jc");
        animatorJC = jc.GetComponent<Animator>();
        jc.transform.position = new Vector3(8.285f, -2.936f, -13.720f);
        jc.transform.eulerAngles = new Vector3(0f, 105f, 0f);

        //PC消す
        for (int i = 0; i <= 6; i++)
        {
            GameObject modelParts = PC.gameObject.transform.GetChild(i).gameObject;
            modelParts.GetComponent<Renderer>().enabled = false;
        }

        //PC出す
        PCRT = Instantiate(PCprfb) as GameObject;
        PCRT.name = PCprfb.name;
        animPCRT = PCRT.GetComponent<Animation>();
        woman = PCRT.gameObject.transform.GetChild(7).gameObject;
        PCRTmask = PCRT.gameObject.transform.GetChild(0).gameObject;
        PCRTmask.GetComponent<Renderer>().enabled = false;
        PCRTmatsuge = PCRT.gameObject.transform.GetChild(6).gameObject;
        PCRTmatsuge.GetComponent<Renderer>().enabled = true;
        PCRTng = PCRT.gameObject.transform.GetChild(5).gameObject;
        PCRTng.GetComponent<Renderer>().enabled = false;

        tenugui_put = GameObject.Find("tenugui_put");
        // Hand bone of the clone, found by its full hierarchy path. The world pose is copied
        // before parenting, so tenugui_put keeps that pose relative to the hand and then follows
        // its animation.
        GameObject t_te = PCRT.transform.Find("woman/koshi/hara/mune/kata_R/ude_R/hiji_R/te_R/yubi_00R").gameObject;
        tenugui_put.transform.position = t_te.transform.position;
        tenugui_put.transform.eulerAngles = t_te.transform.eulerAngles;
        tenugui_put.transform.localScale = new Vector3(0.77f, 0.77f, 0.77f);
        tenugui_put.transform.parent = t_te.transform;

        //pcClip
        pcClipA = Resources.Load("RT/kaihou/RT_kaihou_A") as AnimationClip;
        pcClipB = Resources.Load("RT/kaihou/RT_kaihou_B") as AnimationClip;

        //Add
        animPCRT.AddClip(pcClipA, pcClipA.name);
        animPCRT.AddClip(pcClipB, pcClipB.name);

        //camClip読み込みPlay
        animCam = GetComponent<Animation>();
        camClipA1 = Resources.Load("RT/kaihou/camTemp_RT_kaihou_A1") as AnimationClip;
        camClipA2 = Resources.Load("RT/kaihou/camTemp_RT_kaihou_A2") as AnimationClip;
        camClipB = Resources.Load("RT/kaihou/camTemp_RT_kaihou_B") as AnimationClip;

        //Add
        animCam.AddClip(camClipA1, camClipA1.name);
        animCam.AddClip(camClipA2, camClipA2.name);
        animCam.AddClip(camClipB, camClipB.name);

        // Camera clip A1 runs until an outside call to RTEV_kaihou_A2 switches to A2.
        animCam.Play(camClipA1.name);
        EVcam01.fieldOfView = 35f;

        // クローン生成
        kaiwaCamOya = Instantiate(kaiwaCamOyaprfb) as GameObject;
        kaiwaCamOya.name = kaiwaCamOyaprfb.name;
        // Fixed world position for the first conversation. RTEV_kaihou_B1 moves it to a second
        // position.
        kaiwaCamOya.transform.position = new Vector3(8.241f, -2.428f, -14.304f);

        kaiwa2Null = Instantiate(kaiwa2Nullprfb) as GameObject;
        kaiwa2Null.name = kaiwa2Nullprfb.name;

        //pcAnim再生
        animPCRT.Play(pcClipA.name);

        // jcRun
        animatorJC.applyRootMotion = true;
        animatorJC.SetTrigger("go_jc_kaihou_A");

        FadeScript.gamenFadeStart("IN", "Black");

        //skipUI
        Invoke("RTEV_kaihou_skipIcon", 1.5f);

    }

    // skipUI
    private void RTEV_kaihou_skipIcon()
    {
        // スキップボタンを表示
        skipUIpos = skipUI.transform.position;
        // -91.09 is the shown x position. RTEV_kaihou_End moves the button back to -86.76.
        skipUIpos.x = -91.09f;
        skipUI.transform.position = skipUIpos;
    }

    ////SendMessage受け////

    // A2
    public void RTEV_kaihou_A2()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        // ライトOFF
        PointL6Light.color = new Color(0.05f, 0.05f, 0.04f, 1);

        animCam.Play(camClipA2.name);

        Invoke("RTEV_kaihou_chiKesu", 0.666f);
        Invoke("RTEV_kaihou_serifu_ao1", 2.333f);
        Invoke("RTEV_kaihou_serifu_pc1", 4.333f);
        // The target method is spelled RVEV_kaihou_kinuzure. The Invoke strings here and in
        // RTEV_kaihou_B1 must match that exact name, or Invoke finds no method.
        Invoke("RVEV_kaihou_kinuzure", 7.6f);
        Invoke("RTEV_kaihou_serifu_ao2", 8.8f);
    }

    // A
    private void RTEV_kaihou_chiKesu()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        // Hides jc's child 2. RTEV_kaihou_End hides it again, so skipping before this step gives
        // the same result.
        GameObject chiJC = jc.gameObject.transform.GetChild(2).gameObject;
        chiJC.GetComponent<Renderer>().enabled = false;
    }

    private void RTEV_kaihou_serifu_ao1()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        // The speaker key passed to serifu is one of the values Update switches on through
        // MessageScript.serifuIroMei, so it picks which animator acts.
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01), "aoi", 1.8f);

    }

    private void RTEV_kaihou_serifu_pc1()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02), "haruka", 3.5f);

    }

    private void RVEV_kaihou_kinuzure()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        eventSE1Script.playSE_EV("NoLayer", "SE_kinuzure", 0.47f);
    }

    private void RTEV_kaihou_serifu_ao2()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03), "aoi", 2.2f);
    }

    // kaiwa
    public void RTEV_kaihou_kaiwa_pc1()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        for (int i = 1; i <= 4; i++)
        {
            GameObject modelParts = PC.gameObject.transform.GetChild(i).gameObject;
            modelParts.GetComponent<Renderer>().enabled = true;
        }
        GameObject modelPartsNG = PC.gameObject.transform.GetChild(5).gameObject;
        modelPartsNG.GetComponent<Renderer>().enabled = false;
        tenugui_put.transform.parent = null;
        GameObject t_te = PC.transform.Find("woman/koshi/hara/mune/kata_R/ude_R/hiji_R/te_R/yubi_00R").gameObject;
        tenugui_put.transform.position = t_te.transform.position;
        tenugui_put.transform.eulerAngles = t_te.transform.eulerAngles;
        tenugui_put.transform.parent = t_te.transform;
        animator.SetTrigger("goTalk_T");
        animCam.Stop();
        camTempLegacy.transform.parent = kaiwaCamOya.transform;
        // Once true, Update hides clone children 0 to 6 every frame and rotates kaiwaCamOya.
        kaiwaFrag_kaihou = true;
        PointL6Light.color = new Color(0.05f, 0.05f, 0.04f, 1);

        MEplayScript.MEintro("ME_chenbaro1", "ME_chenbaro2", 0, 0.27f);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04), "haruka", 5.5f);
        // From here each line waits about its display time plus 0.1 s before scheduling the next;
        // for example ao1 shows for 3.5 s and calls pc2 after 3.6 s. The 19 delays from pc1 to
        // kaiwaOFF1_kaihou add up to 79.7 s.
        Invoke("RTEV_kaihou_kaiwa_ao1", 5.6f);
    }

    private void RTEV_kaihou_kaiwa_ao1()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        // The light steps up by 0.01 per line, from 0.05 in pc1 to 0.21 in pc5. It then rises by
        // 0.02 to 0.23 and 0.25, the value RTEV_kaihou_A1 started with.
        PointL6Light.color = new Color(0.06f, 0.06f, 0.05f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05), "aoi", 3.5f);
        Invoke("RTEV_kaihou_kaiwa_pc2", 3.6f);
    }

    private void RTEV_kaihou_kaiwa_pc2()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.07f, 0.07f, 0.06f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06), "haruka", 1.5f);
        Invoke("RTEV_kaihou_kaiwa_ao2", 1.6f);
    }

    private void RTEV_kaihou_kaiwa_ao2()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.08f, 0.08f, 0.07f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07), "aoi", 5.5f);
        Invoke("RTEV_kaihou_kaiwa_pc3", 5.6f);
    }

    private void RTEV_kaihou_kaiwa_pc3()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.09f, 0.09f, 0.08f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE08), "haruka", 4.5f);
        Invoke("RTEV_kaihou_kaiwa_si1", 4.6f);
    }

    private void RTEV_kaihou_kaiwa_si1()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.1f, 0.1f, 0.09f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE09), "shirou", 3.3f);
        Invoke("RTEV_kaihou_kaiwa_ao3", 3.4f);
    }

    private void RTEV_kaihou_kaiwa_ao3()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.11f, 0.11f, 0.1f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE10), "aoi", 3.5f);
        Invoke("RTEV_kaihou_kaiwa_ao4", 3.6f);
    }

    private void RTEV_kaihou_kaiwa_ao4()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.12f, 0.12f, 0.11f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE11), "aoi", 4.5f);
        Invoke("RTEV_kaihou_kaiwa_si2", 4.6f);
    }

    private void RTEV_kaihou_kaiwa_si2()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.13f, 0.13f, 0.12f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE12), "shirou", 4.5f);
        Invoke("RTEV_kaihou_kaiwa_si3", 4.6f);
    }

    private void RTEV_kaihou_kaiwa_si3()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.14f, 0.14f, 0.13f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE13), "shirou", 4.5f);
        Invoke("RTEV_kaihou_kaiwa_ao5", 4.6f);
    }

    private void RTEV_kaihou_kaiwa_ao5()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.15f, 0.15f, 0.14f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE14), "aoi", 3.3f);
        Invoke("RTEV_kaihou_kaiwa_ao6", 3.4f);
    }

    private void RTEV_kaihou_kaiwa_ao6()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.16f, 0.16f, 0.15f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE15), "aoi", 5.0f);
        Invoke("RTEV_kaihou_kaiwa_ao7", 5.1f);
    }

    private void RTEV_kaihou_kaiwa_ao7()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.17f, 0.17f, 0.15f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE16), "aoi", 4.2f);
        // Gap is 0.2 s after a 4.2 s line, instead of the usual 0.1 s.
        Invoke("RTEV_kaihou_kaiwa_pc4", 4.4f);
    }

    private void RTEV_kaihou_kaiwa_pc4()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.18f, 0.18f, 0.16f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE17), "haruka", 2.5f);
        Invoke("RTEV_kaihou_kaiwa_ao8", 2.6f);
    }

    private void RTEV_kaihou_kaiwa_ao8()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.19f, 0.19f, 0.17f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE18), "aoi", 5.5f);
        Invoke("RTEV_kaihou_kaiwa_ao9", 5.6f);
    }

    private void RTEV_kaihou_kaiwa_ao9()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.2f, 0.2f, 0.17f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE19), "aoi", 4f);
        Invoke("RTEV_kaihou_kaiwa_pc5", 4.1f);
    }

    private void RTEV_kaihou_kaiwa_pc5()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.21f, 0.21f, 0.18f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE20), "haruka", 4f);
        Invoke("RTEV_kaihou_kaiwa_ao10", 4.1f);
    }

    private void RTEV_kaihou_kaiwa_ao10()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.23f, 0.23f, 0.19f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE21), "aoi", 4.2f);
        Invoke("RTEV_kaihou_kaiwa_ao11", 4.3f);
    }

    private void RTEV_kaihou_kaiwa_ao11()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.25f, 0.25f, 0.2f, 1);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE22), "aoi", 4.2f);
        Invoke("kaiwaOFF1_kaihou", 4.3f);
    }

    /// <summary>
    /// Clears kaiwaFrag_kaihou first, because otherwise Update would hide the clone's renderers
    /// again on the next frame. Clone children 1 to 6 are shown with 5 hidden again, child 0 stays
    /// hidden, and PC is hidden. RTEV_kaihou_B1 then runs in the same call.
    /// </summary>
    private void kaiwaOFF1_kaihou()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        kaiwaFrag_kaihou = false;
        for (int i = 1; i <= 6; i++)
        {
            GameObject modelParts = PCRT.gameObject.transform.GetChild(i).gameObject;
            modelParts.GetComponent<Renderer>().enabled = true;
        }
        PCRTng = PCRT.gameObject.transform.GetChild(5).gameObject;
        PCRTng.GetComponent<Renderer>().enabled = false;
        for (int i = 0; i <= 6; i++)
        {
            GameObject modelParts = PC.gameObject.transform.GetChild(i).gameObject;
            modelParts.GetComponent<Renderer>().enabled = false;
        }
        RTEV_kaihou_B1();
    }

    private void RTEV_kaihou_B1()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        PointL6Light.color = new Color(0.25f, 0.25f, 0.2f, 1);

        // Detaches tenugui_put and sets a fixed world pose at scale 1. RTEV_kaihou_End writes the
        // same values, so skipping ends with the prop in the same place.
        tenugui_put.transform.parent = null;
        tenugui_put.transform.localScale = new Vector3(1f, 1f, 1f);
        tenugui_put.transform.position = new Vector3(7.58f, -2.675f, -14.586f);
        tenugui_put.transform.eulerAngles = new Vector3(0f, 71f, 169f);
        animPCRT.Play(pcClipB.name);

        animatorJC.SetTrigger("go_jc_kaihou_B");
        GameObject shitJC = jc.gameObject.transform.GetChild(4).gameObject;
        // Keeps jc's child 4 skinned mesh updating while off screen during stage B.
        // RTEV_kaihou_kaiwa_si4 and RTEV_kaihou_End set it back to false.
        shitJC.GetComponent<SkinnedMeshRenderer>().updateWhenOffscreen = true;

        // Detached from kaiwaCamOya before camera clip B plays, and reattached in
        // RTEV_kaihou_kaiwa_si4.
        camTempLegacy.transform.parent = null;
        animCam.Play(camClipB.name);

        kaiwaCamOya.transform.position = new Vector3(8.206f, -2.536f, -14.340f);

        // Offsets from this call are 0.5, 5.666, 7.333 and 10 s. The fade out leads to the second
        // conversation 3 s later.
        Invoke("RTEV_kaihou_serifu_pc2", 0.5f);
        Invoke("RTEV_kaihou_serifu_pc3", 5.666f);
        Invoke("RVEV_kaihou_kinuzure", 7.333f);
        Invoke("RTEV_kaihou_fadeOut", 10f);
    }

    private void RTEV_kaihou_serifu_pc2()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE23), "haruka", 5f);

    }

    private void RTEV_kaihou_serifu_pc3()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE24), "haruka", 3.3f);
        // Fades the ME loop that RTEV_kaihou_kaiwa_pc1 started.
        ME_Looper.SendMessage("MEfadeOUT", 0.005f);
    }

    private void RTEV_kaihou_fadeOut()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        FadeScript.gamenFadeStart("OUT", "Black");
        Invoke("RTEV_kaihou_kaiwa_si4", 3f);
    }

    /// <summary>
    /// Sets up the second conversation behind an opaque panel. The clone stops with woman turned to
    /// -45 degrees, and since EVcamfrag is still 1000, Update copies that pose onto PC. PC children
    /// 0 to 5 are shown and 6 is hidden. camTempLegacy takes kaiwa2Null's pose and is parented
    /// under kaiwaCamOya, and jc is placed and sent to sleep.
    /// </summary>
    private void RTEV_kaihou_kaiwa_si4()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        fadePanel.color = new Color(0, 0, 0, 1);

        animPCRT.Stop();
        woman.transform.eulerAngles = new Vector3(0f, -45f, 0f);
        for (int i = 0; i <= 5; i++)
        {
            GameObject modelParts = PC.gameObject.transform.GetChild(i).gameObject;
            modelParts.GetComponent<Renderer>().enabled = true;
        }
        GameObject modelPartsChi = PC.gameObject.transform.GetChild(6).gameObject;
        modelPartsChi.GetComponent<Renderer>().enabled = false;
        animCam.Stop();
        camTempLegacy.transform.position = kaiwa2Null.transform.position;
        camTempLegacy.transform.eulerAngles = kaiwa2Null.transform.eulerAngles;
        camTempLegacy.transform.parent = kaiwaCamOya.transform;
        jc.transform.position = new Vector3(8.500f, -2.936f, -13.822f);
        jc.transform.eulerAngles = new Vector3(0f, 90f, 0f);
        animatorJC.SetTrigger("go_jc_sleep");
        GameObject shitJC = jc.gameObject.transform.GetChild(4).gameObject;
        shitJC.GetComponent<SkinnedMeshRenderer>().updateWhenOffscreen = false;
        kaiwaFrag_kaihou = true;
        PointL6Light.color = new Color(0.05f, 0.05f, 0.04f, 1);
        FadeScript.gamenFadeStart("IN", "Black");

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE25), "shirou", 3.5f);
        // The 19 delays from here to RTEV_kaihou_fadeOut2, plus the 1 s before RTEV_kaihou_End,
        // add up to about 86.5 s.
        Invoke("RTEV_kaihou_kaiwa_si5", 3.6f);

    }

    private void RTEV_kaihou_kaiwa_si5()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE26), "shirou", 5.5f);
        Invoke("RTEV_kaihou_kaiwa_pc6", 5.6f);
    }

    private void RTEV_kaihou_kaiwa_pc6()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE27), "haruka", 3.5f);
        Invoke("RTEV_kaihou_kaiwa_si6", 3.6f);
    }

    private void RTEV_kaihou_kaiwa_si6()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE28), "shirou", 4.2f);
        Invoke("RTEV_kaihou_kaiwa_si7", 4.3f);
    }

    private void RTEV_kaihou_kaiwa_si7()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE29), "shirou", 5.0f);
        Invoke("RTEV_kaihou_kaiwa_si8", 5.1f);
    }

    private void RTEV_kaihou_kaiwa_si8()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE30), "shirou", 5.5f);
        // Waits 6 s after a 5.5 s line, leaving 0.5 s of gap.
        Invoke("RTEV_kaihou_kaiwa_si9", 6f);
    }

    private void RTEV_kaihou_kaiwa_si9()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE31), "shirou", 5.5f);
        Invoke("RTEV_kaihou_kaiwa_si10", 5.6f);
    }

    private void RTEV_kaihou_kaiwa_si10()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE32), "shirou", 4f);
        Invoke("RTEV_kaihou_kaiwa_pc7", 4.1f);
    }

    private void RTEV_kaihou_kaiwa_pc7()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE33), "haruka", 1.5f);
        // Waits 1.8 s after a 1.5 s line.
        Invoke("RTEV_kaihou_kaiwa_si11", 1.8f);
    }

    private void RTEV_kaihou_kaiwa_si11()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE34), "shirou", 5.5f);
        Invoke("RTEV_kaihou_kaiwa_si12", 5.6f);
    }

    private void RTEV_kaihou_kaiwa_si12()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE35), "shirou", 5.5f);
        Invoke("RTEV_kaihou_kaiwa_si13", 6f);
    }

    private void RTEV_kaihou_kaiwa_si13()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE36), "shirou", 4.5f);
        Invoke("RTEV_kaihou_kaiwa_pc8", 4.6f);
    }

    private void RTEV_kaihou_kaiwa_pc8()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE37), "haruka", 2.5f);
        Invoke("RTEV_kaihou_kaiwa_si14", 2.8f);
    }

    private void RTEV_kaihou_kaiwa_si14()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE38), "shirou", 4.2f);
        Invoke("RTEV_kaihou_kaiwa_si15", 4.3f);
    }

    private void RTEV_kaihou_kaiwa_si15()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE39), "shirou", 4.2f);
        Invoke("RTEV_kaihou_kaiwa_pc9", 4.3f);
    }

    private void RTEV_kaihou_kaiwa_pc9()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE40), "haruka", 3f);
        Invoke("RTEV_kaihou_kaiwa_si16", 3.1f);
    }

    private void RTEV_kaihou_kaiwa_si16()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE41), "shirou", 5.5f);
        Invoke("RTEV_kaihou_kaiwa_si17", 5.6f);
    }

    private void RTEV_kaihou_kaiwa_si17()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE42), "shirou", 3.8f);
        Invoke("RTEV_kaihou_kaiwa_si18", 3.9f);
    }

    private void RTEV_kaihou_kaiwa_si18()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE43), "shirou", 5.5f);
        Invoke("RTEV_kaihou_fadeOut2", 5.6f);
    }

    private void RTEV_kaihou_fadeOut2()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        FadeScript.gamenFadeStart("OUT", "Black");
        Invoke("RTEV_kaihou_End", 1f);
    }

    /// <summary>
    /// Public, so it can be called early from outside as well as reached from RTEV_kaihou_fadeOut2.
    /// CancelInvoke drops every pending Invoke on this component, including chain steps. The
    /// RTEV_kaihou_After call scheduled at the end of this method comes after that cancel, so it
    /// still runs.
    /// </summary>
    public void RTEV_kaihou_End()
    {
        if (RTskipFrag_kaihou) { return; } // skipしてたら動かない

        CancelInvoke(); // nullエラー防止
        BGM_Looper.SendMessage("BGMfadeOUT", 0.01f);
        ME_Looper.SendMessage("MEfadeOUT", 0.01f);
        fadePanel.color = new Color(0, 0, 0, 1);

        // スキップボタンを非表示
        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -86.76f;
        skipUI.transform.position = skipUIpos;

        MessageScript.serifuKesu();

        kaiwaFrag_kaihou = false;

        // skipスイッチオン
        RTskipFrag_kaihou = true;

        // RT
        GlobalSetScript.NowPlayRT = 0;

        // RT取り消し
        animPCRT = PCRT.GetComponent<Animation>();
        animCam = GetComponent<Animation>();

        // These strings must equal the clip asset names used in AddClip in RTEV_kaihou_A1.
        animCam.RemoveClip("camTemp_RT_kaihou_A1");
        animCam.RemoveClip("camTemp_RT_kaihou_A2");
        animCam.RemoveClip("camTemp_RT_kaihou_B");
        animPCRT.RemoveClip("RT_kaihou_A");
        animPCRT.RemoveClip("RT_kaihou_B");

        camClipA1 = null;
        camClipA2 = null;
        camClipB = null;
        pcClipA = null;
        pcClipB = null;

        Resources.UnloadAsset(camClipA1);
        Resources.UnloadAsset(camClipA2);
        Resources.UnloadAsset(camClipB);
        Resources.UnloadAsset(pcClipA);
        Resources.UnloadAsset(pcClipB);

        // Asks the engine to release assets with no remaining references. The RemoveClip calls
        // above drop the Animation components' references.
        Resources.UnloadUnusedAssets();

        // Stops the pose copy in Update. RTEV_kaihou_After sets it to 0 a second later.
        GlobalSetScript.EVcamfrag = 1;
        Destroy(PCRT);
        // Unparented before kaiwaCamOya is destroyed. Destroying a parent also destroys its
        // children.
        camTempLegacy.transform.parent = null;

        Destroy(kaiwaCamOya);
        Destroy(kaiwa2Null);

        GameObject dbClone = GameObject.Find("db_door_1F");

        Destroy(dbClone);

        GlobalSetScript.joutaiList.Add("jocyu_Kaihou"); // jocyu攻略フラグ

        // ライト消す
        PointL6Light.color = new Color(0.05f, 0.05f, 0.04f, 1);

        // Same pose as RTEV_kaihou_B1. Both the skipped and the played-through path leave the prop
        // here.
        tenugui_put.transform.parent = null;
        tenugui_put.transform.localScale = new Vector3(1f, 1f, 1f);
        tenugui_put.transform.position = new Vector3(7.58f, -2.675f, -14.586f);
        tenugui_put.transform.eulerAngles = new Vector3(0f, 71f, 169f);

        GameObject shitJC = jc.gameObject.transform.GetChild(4).gameObject;
        shitJC.GetComponent<SkinnedMeshRenderer>().updateWhenOffscreen = false;

        GameObject chiJC = jc.gameObject.transform.GetChild(2).gameObject;
        chiJC.GetComponent<Renderer>().enabled = false;

        animatorJC.applyRootMotion = false;

        animatorJC.SetTrigger("go_jc_sleep");

        // Repeats the end state of RTEV_kaihou_kaiwa_si4, so PC ends with children 0 to 5 shown
        // and 6 hidden. PC and jc are placed at fixed poses because the clone PC followed is being
        // destroyed.
        for (int i = 0; i <= 5; i++)
        {
            GameObject modelParts = PC.gameObject.transform.GetChild(i).gameObject;
            modelParts.GetComponent<Renderer>().enabled = true;
        }
        GameObject modelPartsChi = PC.gameObject.transform.GetChild(6).gameObject;
        modelPartsChi.GetComponent<Renderer>().enabled = false;
        // Zero is also the value Update gives these integers for characters that are not speaking.
        animator.SetInteger("nowKey", 0);
        animatorKE.SetInteger("ke_Now", 0);
        PC.transform.position = new Vector3(8.42f, -3.585f, -14.85f);
        PC.transform.eulerAngles = new Vector3(0f, -45f, 0f);
        jc.transform.position = new Vector3(8.500f, -2.936f, -13.822f);
        jc.transform.eulerAngles = new Vector3(0f, 90f, 0f);

        // Moves camOya to the follow target.
        camOya.transform.position = target.transform.position;

        // テキスト破棄
        TextManager.Clear();
        // RT終了時の音リセット
        Invoke("RTEV_kaihou_After", 1f);
    }


    /// <summary>
    /// Runs 1 s after RTEV_kaihou_End while the panel is still black. It resets field of view and
    /// SE volume, stops the event sound, ME and BGM loops, and clears EVcamfrag. It then fades in
    /// and starts the BGM intro.
    /// </summary>
    private void RTEV_kaihou_After()
    {
        EVcam01.fieldOfView = 45f;
        eventSE1Script.EventSEstop();
        Event_SE1.GetComponent<AudioSource>().volume = 1f;
        MEloopScript.MEstop();
        BGMloopScript.BGMstop();
        GlobalSetScript.EVcamfrag = 0;

        FadeScript.gamenFadeStart("IN", "Black");
        BGMplayScript.BGMintro("BGM_yamiji1", "BGM_yamiji2", 0, 0.23f);
    }


    /// <summary>
    /// Does work only while NowPlayRT is 6, which is set in RTEV_kaihou_A1 and cleared in
    /// RTEV_kaihou_End.
    /// </summary>
    private void Update()
    {
        // RT
        if (GlobalSetScript.NowPlayRT != 6)
        {
            return;
        }

        // Each frame PC takes the clone's woman pose, so PC is in place whenever its renderers are
        // turned on mid-scene.
        if (GlobalSetScript.EVcamfrag == 1000)
        {
            PC.transform.position = woman.transform.position;
            PC.transform.eulerAngles = woman.transform.eulerAngles;
        }

        // kaiwa時の回転
        if (kaiwaFrag_kaihou)
        {
            // Turns -1.7 degrees per second about local Y. Over the 79.7 s first conversation that
            // adds up to about 135 degrees.
            kaiwaCamOya.transform.Rotate(0f, -1.7f * Time.deltaTime, 0f);

            // 影消し
            for (int i = 0; i <= 6; i++)
            {
                GameObject modelParts = PCRT.gameObject.transform.GetChild(i).gameObject;
                modelParts.GetComponent<Renderer>().enabled = false;
            }

            // message伝達
            switch (MessageScript.serifuIroMei)
            {
                case "haruka":
                    animator.SetInteger("nowKey", 31);
                    animatorKE.SetInteger("ke_Now", 0);
                    animatorJC.SetInteger("jc_Now", 0);
                    break;

                case "shirou":
                    animator.SetInteger("nowKey", 0);
                    animatorKE.SetInteger("ke_Now", 2);
                    animatorJC.SetInteger("jc_Now", 0);
                    break;

                case "aoi":
                    animator.SetInteger("nowKey", 0);
                    animatorKE.SetInteger("ke_Now", 0);
                    animatorJC.SetInteger("jc_Now", 1);
                    break;
            }
        }
    }
}
