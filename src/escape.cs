/*
 * Runs a scripted escape event and the chase that follows it. RTEV_escape1, called with 7 or 8,
 * sets up scene state, spawns a copy of the PC prefab, picks L or R animation clips for that copy
 * and the camera, and schedules timed steps with Invoke. The public stages RTEV_escape2, 3 and 4
 * are not invoked within this class; each returns early once RTskipFrag_escape is set.
 * RTEV_escape_End cancels pending invokes, restores the PC and the world, and hands off to
 * RTEV_escape_After. After escapePart_Go adds "escape_ON", LateUpdate scales chase animator speeds
 * by the distance from the PC to the camera and checks for contacts, and Ending_Go fades out
 * before loading "Scene_Non".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

/// <summary>
/// All scene references are looked up by name in Start, so the named objects must exist and be
/// active when the scene starts.
/// </summary>
public class escape : MonoBehaviour {
    GlobalSet GlobalSetScript;
    Image fadePanel;
    Fade FadeScript;
    GameObject message;
    Text messageText;
    Message MessageScript;
    GameObject skipUI;
    Vector3 skipUIpos;
    GameObject bar_boss;
    GameObject Dou_World;
    iroiroDou iroiroDouScript;
    keSetUp keSetUpScript;
    GameObject PC;
    PCmotion PCmotionScript;
    PCcollide PCcollideScript;
    Animator animator;
    Camera EVcam01;
    GameObject BGM_Introer;
    BGMplay BGMplayScript;
    GameObject BGM_Looper;
    BGMloop BGMloopScript;
    GameObject ME_Introer;
    MEplay MEplayScript;
    GameObject ME_Looper;
    MEloop MEloopScript;
    GameObject Event_SE1;
    eventSE eventSE1Script;
    GameObject Event_SE2;
    eventSE eventSE2Script;
    camShake camShakeScript;
    GameObject kemuriMaker;
    EFkemuri EFkemuriScript;
    public GameObject PCprfb;
    /// <summary>
    /// Runtime copy of PCprfb that plays the event clips while the real PC is hidden; it is
    /// destroyed in RTEV_escape_End.
    /// </summary>
    GameObject PCRT;
    /// <summary>
    /// Child 7 of PCRT; while EVcamfrag is 1000, Update copies its transform onto the real PC each
    /// frame.
    /// </summary>
    GameObject woman;
    Animation animPCRT;
    AnimationClip pcClip1;
    AnimationClip pcClip2;
    Animation animCam;
    AnimationClip camClip1;
    AnimationClip camClip2;
    AnimationClip camClip3;
    AnimationClip camClip4;
    GameObject mz;
    Animator animatorMZ;
    mzLastControl mzLastControlScript;
    GameObject col_mz;
    GameObject ef_kagami;
    MeshRenderer sajikiRend;
    GameObject tsuriishi;
    Animation tsuriishi_anim;
    GameObject escapeCamOya;
    Animator escapeCamOya_Anim;
    Animation escapeCam_anim;
    /// <summary>
    /// Set from mzAtNomber: "L" for 7 and "R" for 8. It picks the mz trigger suffix and the clip
    /// names that RTEV_escape_End removes.
    /// </summary>
    string LorR;
    /// <summary>
    /// Set once the event has started the sekasu BGM, so RTEV_escape_After does not restart it.
    /// </summary>
    bool BGMsekasuFrag;
    /// <summary>
    /// Set by RTEV_escape_End; every guarded step checks it first, so steps that are already
    /// scheduled or called from outside become no-ops after a skip.
    /// </summary>
    bool RTskipFrag_escape;
    /// <summary>
    /// Turns on the contact checks in LateUpdate. hikare_Start sets it, and the first contact
    /// clears it so HdeadProcess runs once.
    /// </summary>
    bool ChaseStartFrag;
    public AudioClip RT_ishiRun;
    public AudioClip SE_bakibaki;
    public GameObject Para_oya_prfb;
    public GameObject PT_ParaL_prfb;
    public GameObject hikareDead_rot_prfb;
    Animator hikareDead_rot_Anim;
    /// <summary>
    /// The three children of the hikareDead_rot instance that LateUpdate measures against; they are
    /// assigned only in escapePart_Go.
    /// </summary>
    GameObject hikareDead_rotM;
    GameObject hikareDead_rotR;
    GameObject hikareDead_rotL;
    public GameObject PT_escape_prfb;
    // Use this for initialization
    void Start() {

        // GameObject.Find returns null for a missing or inactive object, and the GetComponent
        // chained after it would then throw, so every lookup here is a precondition of the scene.
        GlobalSetScript = GameObject.Find("Global_Null").GetComponent<GlobalSet>();
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        FadeScript = GameObject.Find("Global_Null").GetComponent<Fade>();
        message = GameObject.Find("message");
        messageText = message.GetComponent<Text>();
        MessageScript = message.GetComponent<Message>();
        skipUI = GameObject.Find("skipUI");
        bar_boss = GameObject.Find("bar_boss");
        Dou_World = GameObject.Find("Dou_World");
        iroiroDouScript = Dou_World.GetComponent<iroiroDou>();
        keSetUpScript = Dou_World.GetComponent<keSetUp>();
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        PCcollideScript = PC.GetComponent<PCcollide>();
        animator = PC.GetComponent<Animator>();
        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
        BGM_Introer = GameObject.Find("BGM_Introer");
        BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
        BGM_Looper = GameObject.Find("BGM_Looper");
        BGMloopScript = BGM_Looper.GetComponent<BGMloop>();
        ME_Introer = GameObject.Find("ME_IntroerA");
        MEplayScript = ME_Introer.GetComponent<MEplay>();
        ME_Looper = GameObject.Find("ME_LooperA");
        MEloopScript = ME_Looper.GetComponent<MEloop>();

        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();
        Event_SE2 = GameObject.Find("Event_SE2");
        eventSE2Script = Event_SE2.GetComponent<eventSE>();
        GameObject camShake_oya = GameObject.Find("camShake_temp");
        camShakeScript = camShake_oya.GetComponent<camShake>();
        kemuriMaker = GameObject.Find("kemuriMaker");
        EFkemuriScript = kemuriMaker.GetComponent<EFkemuri>();
        // A path passed to Find is matched against the hierarchy, so escapeCamOya must sit
        // directly under SetCam_Dou.
        escapeCamOya = GameObject.Find("SetCam_Dou/escapeCamOya");
        escapeCamOya_Anim = escapeCamOya.GetComponent<Animator>();

        GameObject escapeCam = GameObject.Find("SetCam_Dou/escapeCamOya/escapeCam");
        escapeCam_anim = escapeCam.GetComponent<Animation>();
        // The contact checks stay off until hikare_Start runs.
        ChaseStartFrag = false;

    }
    // RT15EV_escape ------------------------------
    void RTEV_escape1(int mzAtNomber) {
        // Sends "mssr" with an empty string to the message object before the event text is loaded.
        message.SendMessage("mssr", string.Empty);
        // While EVcamfrag is 1000, Update pins the PC to the woman and LateUpdate returns early;
        // RTEV_escape_After resets it to 0.
        GlobalSetScript.EVcamfrag = 1000;
        PCmotionScript.ATfrag = 0;
        RTskipFrag_escape = false;
        // Update acts only while NowPlayRT is 21; RTEV_escape_End sets it back to 0.
        GlobalSetScript.NowPlayRT = 21;
        // The panel starts fully opaque so that the fade-in at the end of this method reveals the
        // already staged scene.
        fadePanel.color = new Color(0f, 0f, 0f, 1);
        // LangN values 0 to 3 each load "Book_escape" in one language; any other value makes no
        // Init call here.
        switch (GlobalSetScript.LangN) {
            case 0:
                TextManager.Init(TextManager.LANGUAGE.JAPANESE, "Book_escape");
                break;
            case 1:
                TextManager.Init(TextManager.LANGUAGE.ENGLISH, "Book_escape");
                break;
            case 2:
                TextManager.Init(TextManager.LANGUAGE.HANTAIJI, "Book_escape");
                break;
            case 3:
                TextManager.Init(TextManager.LANGUAGE.CHINESE, "Book_escape");
                break;
        }
        BGMsekasuFrag = false;
        Vector3 bar_pos = bar_boss.transform.position;
        bar_pos.y = -6.15f;
        bar_boss.transform.position = bar_pos;
        ef_kagami = GameObject.Find("ef_kagami");
        // Unity's Vector3 != compares approximately, so a position very close to (0,100,0) also
        // counts as parked and skips efKGModosu.
        if (ef_kagami.transform.position != new Vector3(0, 100, 0)) {
            PC.SendMessage("efKGModosu");
        }
        // Replaces the reset list with a new one instead of appending to the old one.
        GlobalSetScript.enResetFrag = new List<string>() { "gk", "kt", "db", "ks", "mk", "nr", "hm", "jt" };
        Dou_World.SendMessage("SetENposList", "enSetCol_Boss1Rev");
        // Remove does nothing if "Battle_Boss3" is absent, and Add does not check for duplicates.
        GlobalSetScript.joutaiList.Remove("Battle_Boss3");
        GlobalSetScript.joutaiList.Add("Clear_Boss3");
        GameObject sajikiGO = GameObject.Find("Scene_Dou/sajiki");
        sajikiRend = sajikiGO.GetComponent<MeshRenderer>();
        tsuriishi = GameObject.Find("Scene_Dou/tsuriishi");
        tsuriishi_anim = tsuriishi.GetComponent<Animation>();

        mz = GameObject.Find("mz");
        animatorMZ = mz.GetComponent<Animator>();
        mzLastControlScript = mz.GetComponent<mzLastControl>();
        GameObject kenbyou_Go = mz.gameObject.transform.GetChild(0).gameObject;
        Renderer kenbyou_Rend = kenbyou_Go.GetComponent<Renderer>();
        // Setting a color on sharedMaterial changes it for every renderer that uses that material,
        // not only this child.
        kenbyou_Rend.sharedMaterial.SetColor("_Color", new Color(0.63f, 0.63f, 0.63f, 1));
        // The chained .gameObject throws if this path under mz is not found. col_mz is later the
        // 2-unit contact point in LateUpdate.
        col_mz = mz.transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama/col_mz").gameObject;
        GameObject lastKabe = GameObject.Find("Last_kabecol");
        // These objects must still be active when this runs, because Find skips inactive objects.
        lastKabe.SetActive(false);
        GameObject VSBossCol_01 = GameObject.Find("VS_BossCol_03");
        VSBossCol_01.SetActive(false);
        GameObject dou_ykkb = GameObject.Find("Dou_ykkb");
        GameObject dou_kabecol = dou_ykkb.transform.Find("Dou_kabecol").gameObject;
        GameObject dou_camkabe = dou_ykkb.transform.Find("Dou_camkabe").gameObject;
        dou_kabecol.SetActive(true);
        dou_camkabe.SetActive(true);
        //RT
        switch (mzAtNomber) {
            case 7:
                LorR = "L";
                break;
            case 8:
                LorR = "R";
                break;
        }
        //ここからPCと女中の処理
        animator.SetInteger("nowKey", 0);
        //PC同時出現による影響をキャンセル
        for (int i = 0; i <= 6; i++) {
            GameObject PCchild_GoU = PC.gameObject.transform.GetChild(i).gameObject;
            PCchild_GoU.GetComponent<Renderer>().enabled = false;
        }
        PCRT = Instantiate(PCprfb) as GameObject;
        // Resetting the name drops the "(Clone)" suffix that Instantiate adds.
        PCRT.name = PCprfb.name;
        //PCは女中に追従させるのみ
        animPCRT = PCRT.GetComponent<Animation>();
        woman = PCRT.gameObject.transform.GetChild(7).gameObject;
        //男娘を無効に
        GameObject mzGo = PCRT.gameObject.transform.GetChild(6).gameObject;
        mzGo.GetComponent<Renderer>().enabled = false;
        //PCのメッシュ調整
        keSetUpScript.kaeruKataPCRT();
        //死体アニメを登録
        switch (mzAtNomber) {
            case 7:
                pcClip1 = Resources.Load("RT/escape/RT_escape_L1") as AnimationClip;
                pcClip2 = Resources.Load("RT/escape/RT_escape_L2") as AnimationClip;
                break;
            case 8:
                pcClip1 = Resources.Load("RT/escape/RT_escape_R1") as AnimationClip;
                pcClip2 = Resources.Load("RT/escape/RT_escape_R2") as AnimationClip;
                break;
        }
        // Clips are registered under their asset names, which RTEV_escape_End later removes as
        // literal strings, so the resource file names and those strings must match.
        animPCRT.AddClip(pcClip1, pcClip1.name);
        animPCRT.AddClip(pcClip2, pcClip2.name);
        //カメラアニメを登録
        animCam = GetComponent<Animation>();
        switch (mzAtNomber) {
            case 7:
                camClip1 = Resources.Load("RT/escape/camTemp_RT_escape_L1") as AnimationClip;
                camClip2 = Resources.Load("RT/escape/camTemp_RT_escape_L2") as AnimationClip;
                camClip3 = Resources.Load("RT/escape/camTemp_RT_escape_L3") as AnimationClip;
                camClip4 = Resources.Load("RT/escape/camTemp_RT_escape_L4") as AnimationClip;
                break;
            case 8:
                camClip1 = Resources.Load("RT/escape/camTemp_RT_escape_R1") as AnimationClip;
                camClip2 = Resources.Load("RT/escape/camTemp_RT_escape_R2") as AnimationClip;
                camClip3 = Resources.Load("RT/escape/camTemp_RT_escape_R3") as AnimationClip;
                camClip4 = Resources.Load("RT/escape/camTemp_RT_escape_R4") as AnimationClip;
                break;
        }
        animCam.AddClip(camClip1, camClip1.name);
        animCam.AddClip(camClip2, camClip2.name);
        animCam.AddClip(camClip3, camClip3.name);
        animCam.AddClip(camClip4, camClip4.name);
        animCam.Play(camClip1.name);
        // Narrowed for the event; RTEV_escape_After sets it back to 45.
        EVcam01.fieldOfView = 35;
        //CamBakk
        mz.transform.position = new Vector3(-17f, -19.63f, 24f);
        mz.transform.eulerAngles = new Vector3(0, 90, 0);
        //PCBakk
        animPCRT.Play(pcClip1.name);
        // Root motion lets the escape trigger move mz; RTEV_escape_End turns it off again.
        animatorMZ.applyRootMotion = true;
        // For example, mzAtNomber 8 gives the trigger "go_mz_escapeR".
        animatorMZ.SetTrigger("go_mz_escape" + LorR);
        tsuriishi_anim.Play();
        eventSE1Script.playSE_EV("NoLayer", "SE_dead_uo", 0.43f);
        FadeScript.gamenFadeStart("IN", "Black");
        // All delays count from this call. Text appears at 2.333 and 6.4 s, the roar at 10.333 s,
        // the spawners start at 10.666 and 11.666 s, and the rock sound plays at 11.166 s.
        Invoke("RTEV_escape_skipIcon", 1.5f);
        Invoke("RTEV_escape_serifu_mz1", 2.333f);
        Invoke("RTEV_escape_serifu_mz2", 6.4f);
        Invoke("RTEV_escape_hoeru", 10.333f);
        Invoke("RTEV_escape_ParaL1", 10.666f);
        Invoke("RTEV_escape_iwaOto", 11.166f);
        Invoke("RTEV_escape_ParaL2", 11.666f);
    }
    //skipUI
    void RTEV_escape_skipIcon() {
        // Moves the skip icon to its shown x position; RTEV_escape_End moves it back to -86.76.
        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -91.09f;
        skipUI.transform.position = skipUIpos;
        MEplayScript.MEintro("ME_jinzou", "nashi", 0, 0.78f);
    }
    void RTEV_escape_serifu_mz1() {
        // Every delayed step repeats this guard, because an Invoke scheduled before a skip can
        // still fire in the same frame as the skip, before CancelInvoke.
        if (RTskipFrag_escape) { return; }
        // Hidden here and shown again in RTEV_escape_End.
        sajikiRend.enabled = false;
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01), "syokuin", 4f);
        eventSE2Script.playSE_EV("NoLayer", "SE_mzVoice7", 0.59f);
    }
    void RTEV_escape_serifu_mz2() {
        if (RTskipFrag_escape) { return; }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02), "syokuin", 4f);
        eventSE1Script.playSE_EV("NoLayer", "SE_mzVoice6", 0.59f);
    }
    void RTEV_escape_hoeru() {
        if (RTskipFrag_escape) { return; }
        eventSE2Script.playSE_EV("NoLayer", "SE_Attack_mz1", 0.59f);
        eventSE1Script.playSE_EV("ON", "SE_goro", 0.66f);
        MEloopScript.MEstop();
    }
    void RTEV_escape_ParaL1() {
        // These are not guarded by the skip flag. They repeat every 2 s until CancelInvoke, which
        // RTEV_escape_End calls before starting them again.
        InvokeRepeating("forParaLPT1", 0f, 2);
    }
    void RTEV_escape_ParaL2() {
        InvokeRepeating("forParaLPT2", 0f, 2);
    }
    void forParaLPT1() {
        // Because Find only sees active objects, a new instance is made once the previous
        // PT_ParaL1 is destroyed or deactivated, so at most one active copy exists under this
        // name.
        GameObject PT_ParaL1 = GameObject.Find("PT_ParaL1");
        if (PT_ParaL1 == null) {
            PT_ParaL1 = Instantiate(PT_ParaL_prfb) as GameObject;
            PT_ParaL1.name = "PT_ParaL1";
        }
    }
    void forParaLPT2() {
        // The same check as forParaLPT1, using the same prefab under a second name so that two
        // copies can exist at once.
        GameObject PT_ParaL2 = GameObject.Find("PT_ParaL2");
        if (PT_ParaL2 == null) {
            PT_ParaL2 = Instantiate(PT_ParaL_prfb) as GameObject;
            PT_ParaL2.name = "PT_ParaL2";
        }
    }


    void RTEV_escape_iwaOto() {
        if (RTskipFrag_escape) { return; }
        MEplayScript.MEintro("SE_hashi_Break", "nashi", 0, 0.39f);
        // Fades the ME just started in with a step of 0.0025.
        ME_Introer.SendMessage("MEfadeIN", 0.0025f);
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03), "haruka", 2f);
    }

    /// <summary>
    /// Delays count from this call: smoke and BGM at 1.633 s, the second PC clip at 3.333 s.
    /// </summary>
    public void RTEV_escape2() {
        if (RTskipFrag_escape) { return; }
        animCam.Play(camClip2.name);
        Invoke("RTEV_escape_iwaKemuri", 1.633f);
        Invoke("RTEV_escape_pcMot2", 3.333f);

    }
    void RTEV_escape_iwaKemuri() {
        if (RTskipFrag_escape) { return; }
        // Spawns the smoke at a fixed world position with a Y value of 60 and plays the landing
        // sound.
        string kemuriPrfbName = "escape_iwaKemuri";
        Vector3 kemuriPos = new Vector3(10.4f, -15.6f, 24f);
        float kemuriY = 60f;
        EFkemuriScript.cloneKemuri(kemuriPrfbName, kemuriPos, kemuriY);
        eventSE2Script.playSE_EV("OFF", "SE_dosunL", 1f);
        BGMplayScript.BGMintro("BGM_sekasu1", "BGM_sekasu2", 0, 0.39f);
        // If a skip comes before this point, RTEV_escape_After starts this BGM itself.
        BGMsekasuFrag = true;
    }

    void RTEV_escape_pcMot2() {
        if (RTskipFrag_escape) { return; }
        animPCRT.Play(pcClip2.name);
    }

    public void RTEV_escape3() {
        if (RTskipFrag_escape) { return; }

        // Called again in RTEV_escape_End.
        iroiroDouScript.moroSet_Dou();
        //三つ目の死体へ //ここではラグデッドに行かない
        animPCRT.Play(pcClip2.name);
        animCam.Play(camClip3.name);
        // The line appears 0.333 s after the camera switches to camClip3.
        Invoke("RTEV_escape_serifu_si1", 0.333f);
    }
    void RTEV_escape_serifu_si1() {
        if (RTskipFrag_escape) { return; }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04), "shirou", 3f);
    }

    /// <summary>
    /// Delays from this call: text at 0.333 s, footsteps from 1.9 s, fade-out at 3.333 s.
    /// </summary>
    public void RTEV_escape4() {
        if (RTskipFrag_escape) { return; }
        animCam.Play(camClip4.name);
        //恵留巳(PC)セリフ
        Invoke("RTEV_escape_serifu_pc2", 0.333f);
        Invoke("RTEV_escape_setTimer_pc", 1.9f);
        //FadeOUT
        Invoke("RTEV_escapeFadeOut", 3.333f);

    }
    void RTEV_escape_serifu_pc2() {
        if (RTskipFrag_escape) { return; }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05), "haruka", 3f);
    }
    void RTEV_escape_setTimer_pc() {
        if (RTskipFrag_escape) { return; }
        // The first step lands 0.4 s after this call, at 2.3 s into stage 4, so steps at 2.3, 2.7
        // and 3.1 s come before the fade-out at 3.333 s. They keep repeating until CancelInvoke.
        InvokeRepeating("escape_ashiOto_pc", 0.4f, 0.4f);
    }
    //開始1.9f 間隔0.4f
    void escape_ashiOto_pc() {
        if (RTskipFrag_escape) { return; }
        PCmotionScript.playSE_pc2("OFF", RT_ishiRun, 1f);
    }
    void RTEV_escapeFadeOut() {
        if (RTskipFrag_escape) { return; }
        // Screen goes black; the screen stays dark through cleanup until RTEV_escape_After fades
        // back in.
        FadeScript.gamenFadeStart("OUT", "Black");
    }

    //強制終了処理
    public void RTEV_escape_End() {
        // Makes cleanup run once per event; the flag is set partway down.
        if (RTskipFrag_escape) { return; }
        // Drops every pending Invoke and InvokeRepeating on this component, including the spawners
        // and the footsteps.
        CancelInvoke();
        eventSE1Script.EventSEstop();
        GameObject eventSE01GO = GameObject.Find("Event_SE1");
        AudioSource eventSE01AS = eventSE01GO.GetComponent<AudioSource>();
        // Each Event SE source is found again by name and its volume is put back to 1 after being
        // stopped.
        eventSE01AS.volume = 1;
        eventSE2Script.EventSEstop();
        GameObject eventSE02GO = GameObject.Find("Event_SE2");
        AudioSource eventSE02AS = eventSE02GO.GetComponent<AudioSource>();
        eventSE02AS.volume = 1;

        // Keeps the screen black so the resets below are not seen before RTEV_escape_After fades
        // in.
        fadePanel.color = new Color(0f, 0f, 0f, 1);
        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -86.76f;
        skipUI.transform.position = skipUIpos;
        MessageScript.serifuKesu();
        RTskipFrag_escape = true;
        // Stops Update from pinning the PC to the woman. EVcamfrag stays 1000 until
        // RTEV_escape_After, so LateUpdate stays idle meanwhile.
        GlobalSetScript.NowPlayRT = 0;
        //Anim削除
        animPCRT = PCRT.GetComponent<Animation>();
        animCam = GetComponent<Animation>();
        // LorR picks which clip set to remove; the names match what RTEV_escape1 registered.
        switch (LorR) {
            case "L":
                animCam.RemoveClip("camTemp_RT_escape_L1");
                animCam.RemoveClip("camTemp_RT_escape_L2");
                animCam.RemoveClip("camTemp_RT_escape_L3");
                animCam.RemoveClip("camTemp_RT_escape_L4");
                animPCRT.RemoveClip("RT_escape_L1");
                animPCRT.RemoveClip("RT_escape_L2");
                break;
            case "R":
                animCam.RemoveClip("camTemp_RT_escape_R1");
                animCam.RemoveClip("camTemp_RT_escape_R2");
                animCam.RemoveClip("camTemp_RT_escape_R3");
                animCam.RemoveClip("camTemp_RT_escape_R4");
                animPCRT.RemoveClip("RT_escape_R1");
                animPCRT.RemoveClip("RT_escape_R2");
                break;

        }

        camClip1 = null;
        camClip2 = null;
        camClip3 = null;
        camClip4 = null;
        pcClip1 = null;
        pcClip2 = null;
        Resources.UnloadAsset(camClip1);
        Resources.UnloadAsset(camClip2);
        Resources.UnloadAsset(camClip3);
        Resources.UnloadAsset(camClip4);
        Resources.UnloadAsset(pcClip1);
        Resources.UnloadAsset(pcClip2);
        Resources.UnloadUnusedAssets();

        // Destroying PCRT also removes its woman child; Update no longer reads it, because
        // NowPlayRT is now 0.
        Destroy(PCRT);
        tsuriishi_anim.Stop();
        // Puts tsuriishi at a fixed end pose whether or not its animation finished.
        tsuriishi.transform.position = new Vector3(13.83f, -13.96f, 24f);
        tsuriishi.transform.eulerAngles = new Vector3(-12.29f, 100.9f, -115.04f);

        // With "kamen_ON", children 0 to 5 are shown and 6 is hidden; without it, 0 is hidden and
        // 1 to 6 are shown. Either way six of the seven children come back.
        if (GlobalSetScript.joutaiList.Contains("kamen_ON")) {
            for (int i = 0; i <= 5; i++) {
                GameObject PCchild_GoO = PC.gameObject.transform.GetChild(i).gameObject;
                PCchild_GoO.GetComponent<Renderer>().enabled = true;
            }
            GameObject PCchild_GoT = PC.gameObject.transform.GetChild(6).gameObject;
            PCchild_GoT.GetComponent<Renderer>().enabled = false;
        }
        else {
            GameObject PCchild_GoO = PC.gameObject.transform.GetChild(0).gameObject;
            PCchild_GoO.GetComponent<Renderer>().enabled = false;

            for (int i = 1; i <= 6; i++) {
                GameObject PCchild_GoT = PC.gameObject.transform.GetChild(i).gameObject;
                PCchild_GoT.GetComponent<Renderer>().enabled = true;
            }
        }
        // The PC counterpart of the kaeruKataPCRT call made in RTEV_escape1.
        keSetUpScript.kaeruKataPC();
        // ↑戻す
        animator.SetInteger("nowKey", 0);
        // Root motion was enabled only for the escape trigger; the trigger for the hoeru state set
        // next uses the same L or R suffix.
        animatorMZ.applyRootMotion = false;


        switch (LorR) {
            case "L":
                animatorMZ.SetTrigger("mzGo_hoeru7");
                break;
            case "R":
                animatorMZ.SetTrigger("mzGo_hoeru8");
                break;
        }

        // Clears the text loaded in RTEV_escape1; no text is fetched after this point in the
        // class.
        TextManager.Clear();
        GameObject kabe_fusagimae = GameObject.Find("kabe_fusagimae");
        kabe_fusagimae.transform.position = new Vector3(4f, -15.48f, 12.35f);
        kabe_fusagimae.transform.eulerAngles = new Vector3(-90, 90, 90);
        sajikiRend.enabled = true;
        iroiroDouScript.moroSet_Dou();

        // Restarts the four spawners after CancelInvoke. Para1 and ParaL1 start now and Para2 and
        // ParaL2 after 1 s, each repeating every 2 s, so the pairs spawn 1 s apart.
        RTEV_escape_Para1();
        RTEV_escape_ParaL1();
        Invoke("RTEV_escape_Para2", 1);
        Invoke("RTEV_escape_ParaL2", 1);

        // Control returns to play 2 s later.
        Invoke("RTEV_escape_After", 2);
    }
    void RTEV_escape_After() {
        EVcam01.fieldOfView = 45;
        MEloopScript.MEstop();
        // BGMsekasuFrag is false only if the skip came before RTEV_escape_iwaKemuri, so the BGM is
        // started here in that case only.
        if (!(BGMsekasuFrag)) {
            BGMloopScript.BGMstop();
            BGMplayScript.BGMintro("BGM_sekasu1", "BGM_sekasu2", 0, 0.39f);
        }
        MEplayScript.MEintro("SE_goro", "SE_goro", 0, 0.78f);

        // Places the PC at a fixed start pose for the chase and sets its controller radius.
        PC.transform.position = new Vector3(3.949f, -15.6f, 11.814f);
        PC.transform.eulerAngles = new Vector3(0, -175, 0);
        CharacterController characon = PC.GetComponent<CharacterController>();
        characon.radius = 0.33f;
        Vector3 shakerPos = PC.transform.position;
        // The shake is centred on the PC's new position and is passed the value 2.
        camShakeScript.camShake_ON(shakerPos, 2);

        // Resetting to 0 lets LateUpdate run fully once "escape_ON" is present.
        GlobalSetScript.EVcamfrag = 0;
        FadeScript.gamenFadeStart("IN", "Black");
    }



    // Update is called once per frame
    void Update() {
        // Runs only during this event; the pin below also needs EVcamfrag 1000, which RTEV_escape1
        // sets.
        if (GlobalSetScript.NowPlayRT != 21) { return; }
        //EVカメラ1(。。。の死体カメラ)
        if (GlobalSetScript.EVcamfrag == 1000) {
            PC.transform.position = woman.transform.position;
            PC.transform.eulerAngles = woman.transform.eulerAngles;
        }
    }
    void RTEV_escape_Para1() {
        InvokeRepeating("forParaPT1", 0f, 2);
    }
    void RTEV_escape_Para2() {
        InvokeRepeating("forParaPT2", 0f, 2);
    }
    void forParaPT1() {
        GameObject Para_oya1 = GameObject.Find("Para_oya1");
        if (Para_oya1 == null) {
            Para_oya1 = Instantiate(Para_oya_prfb) as GameObject;
            Para_oya1.name = "Para_oya1";
        }
    }
    void forParaPT2() {
        GameObject Para_oya2 = GameObject.Find("Para_oya2");
        if (Para_oya2 == null) {
            Para_oya2 = Instantiate(Para_oya_prfb) as GameObject;
            Para_oya2.name = "Para_oya2";
        }
    }
    void escapePart_Go() {
        // Starts the chase. The trigger for mz, the hikareDead_rot instance and the camera parent
        // animator are the three animators whose speed LateUpdate controls.
        animatorMZ.SetTrigger("go_mz_oikake");
        GameObject hkrdRot_Go = Instantiate(hikareDead_rot_prfb) as GameObject;
        hkrdRot_Go.name = hikareDead_rot_prfb.name;
        hikareDead_rot_Anim = hkrdRot_Go.GetComponent<Animator>();
        hikareDead_rot_Anim.SetTrigger("go_hkrdRot");
        // Each chained .gameObject throws if that child name is missing from the prefab.
        hikareDead_rotM = hkrdRot_Go.transform.Find("hikareDead_rotM").gameObject;
        hikareDead_rotR = hkrdRot_Go.transform.Find("hikareDead_rotR").gameObject;
        hikareDead_rotL = hkrdRot_Go.transform.Find("hikareDead_rotL").gameObject;
        // Within this class, "escape_ON" is added only here, after hikareDead_rot_Anim is
        // assigned; that makes the speed writes in LateUpdate safe to reach. A second call adds a
        // duplicate entry and a second instance.
        GlobalSetScript.joutaiList.Add("escape_ON");

        escapeCamOya_Anim.SetTrigger("goCamOikake");
        eventSE1Script.playSE_EV("OFF", "SE_unari_uo", 1f);
    }
    public void mzLast_agoJimen() {
        // Spawns the smoke at a fixed position with a Y value of 25, plays the landing sound and
        // starts the default clip on escapeCam.
        string kemuriPrfbName = "mz_LastagoJimen";
        Vector3 kemuriPos = new Vector3(-12.18f, -12.62f, 9.22f);
        float kemuriY = 25f;
        EFkemuriScript.cloneKemuri(kemuriPrfbName, kemuriPos, kemuriY);
        eventSE2Script.playSE_EV("OFF", "SE_dosunL", 1f);
        escapeCam_anim.Play();
    }
    /// <summary>
    /// Needs escapePart_Go first, because it reads hikareDead_rotM.
    /// </summary>
    public void hikare_Start() {
        mzLastControlScript.playSE_mz("ON", SE_bakibaki, 1.0f);
        GameObject PT_escape_Go = Instantiate(PT_escape_prfb) as GameObject;
        PT_escape_Go.name = PT_escape_prfb.name;
        PT_escape_Go.transform.position = hikareDead_rotM.transform.position;
        PT_escape_Go.transform.eulerAngles = hikareDead_rotM.transform.eulerAngles;
        // Parenting the effect to hikareDead_rotM makes it follow that object.
        PT_escape_Go.transform.parent = hikareDead_rotM.transform;
        // Turns on the contact checks in LateUpdate.
        ChaseStartFrag = true;
    }
    void LateUpdate() {
        // Three gates: the chase must have started, no event camera must be running, and ATfrag
        // must be under 8.
        if (GlobalSetScript.joutaiList.Contains("escape_ON") == false) { return; }
        if (GlobalSetScript.EVcamfrag == 1000) { return; }
        if (PCmotionScript.ATfrag >= 8) { return; }
        //追跡スピードを決める
        Vector3 PCpos = PC.transform.position;
        Vector3 cam_pos = escapeCamOya.transform.position;
        float betuDist = Vector3.Distance(PCpos, cam_pos);
        // Speed falls 0.015 for each unit of distance: 10 units give 0.85, 40 give 0.4, and it
        // reaches 0 at about 66.7 units.
        float CamPCmutch = 1f - (betuDist * 0.015f);
        //例外処理
        //メッセージ表示中
        if (messageText.text != string.Empty) {
            animatorMZ.speed = 0f;
            hikareDead_rot_Anim.speed = 0f;
            escapeCamOya_Anim.speed = 0f;
            return;
        }
        //通常時     
        animatorMZ.speed = CamPCmutch;
        hikareDead_rot_Anim.speed = CamPCmutch;
        escapeCamOya_Anim.speed = CamPCmutch;
        // Ending_Go sets EVcamfrag to 1, which stops the contact checks while speeds still update.
        if (GlobalSetScript.EVcamfrag >= 1) { return; }
        // Each hikareDead child hits within 0.7 units and col_mz within 2. The first hit clears
        // ChaseStartFrag, so HdeadProcess and the 2 s hikare_End run once.
        if (ChaseStartFrag == true) {
            Vector3 hkrdRot00pos = hikareDead_rotM.transform.position;
            float dist00 = Vector3.Distance(PCpos, hkrdRot00pos);
            if (dist00 < 0.7f) {
                ChaseStartFrag = false;
                PCcollideScript.HdeadProcess();
                Invoke("hikare_End", 2f);
                return;
            }
            Vector3 hkrdRot01pos = hikareDead_rotR.transform.position;
            float dist01 = Vector3.Distance(PCpos, hkrdRot01pos);
            if (dist01 < 0.7f) {
                ChaseStartFrag = false;
                PCcollideScript.HdeadProcess();
                Invoke("hikare_End", 2f);
                return;
            }
            Vector3 hkrdRot02pos = hikareDead_rotL.transform.position;
            float dist02 = Vector3.Distance(PCpos, hkrdRot02pos);
            if (dist02 < 0.7f) {
                ChaseStartFrag = false;
                PCcollideScript.HdeadProcess();
                Invoke("hikare_End", 2f);
                return;
            }
            Vector3 col_mz_pos = col_mz.transform.position;
            float dist_col_mz = Vector3.Distance(PCpos, col_mz_pos);
            if (dist_col_mz < 2f) {
                ChaseStartFrag = false;
                PCcollideScript.HdeadProcess();
                Invoke("hikare_End", 2f);
                return;
            }
        }
    }
    void hikare_End() {
        // Fades the ME out with a step of 0.05 and stops the sound started in hikare_Start.
        ME_Looper.SendMessage("MEfadeOUT", 0.05f);
        mzLastControlScript.playSE_mz("Stop", SE_bakibaki, 0.59f);
    }
    void Ending_Go() {
        // Uses the same ATfrag limit as LateUpdate, so no ending starts in that state.
        if (PCmotionScript.ATfrag >= 8) { return; }
        GlobalSetScript.EVcamfrag = 1;
        PCmotionScript.SEpc1_fadeOUT(0.02f);
        BGM_Looper.SendMessage("BGMfadeOUT", 0.02f);
        ME_Looper.SendMessage("MEfadeOUT", 0.05f);
        mzLastControlScript.playSE_mz("Stop", SE_bakibaki, 0.59f);
        // Both fade calls go to white; the scene loads 2 s later.
        FadeScript.gamenFadeStart("OUT", "White");
        FadeScript.gamenFadeStart_L("OUT", "White");
        Invoke("GoToEnding", 2f);
    }
    void GoToEnding() {
        PCmotionScript.playSE_pc1("Stop", RT_ishiRun, 0.85f);
        MEloopScript.MEstop();
        BGMloopScript.BGMstop();
        // The value is set just before LoadScene, which loads in single mode and so destroys this
        // object and runs OnDestroy.
        GlobalSetScript.EVcamfrag = 90;
        SceneManager.LoadScene("Scene_Non");
    }
    void OnDestroy() {
        // Drops any Invoke or InvokeRepeating still pending on this component.
        CancelInvoke();
    }
}
