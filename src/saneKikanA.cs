/*
 * Runs a scripted in-scene cutscene. It waits for the fade panel's sound to finish, then places
 * the characters and a spawned copy of the player model. It plays camera and body clips loaded
 * from Resources and times subtitle lines with chained Invoke calls. The first half starts from
 * RTEV_saneKikanA; the public RTEV_saneKikanA2 starts the second half, which chains itself into a
 * conversation and then RTEV_saneKikanA_End. While GlobalSet.NowPlayRT is 19, Update keeps the
 * real player object on the animated copy and, during the conversation, sets each character's
 * animator from the current speaker. The end routine restores the scene, frees the clips and, a
 * second later, loads Scene_Non.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using UnityEngine.PostProcessing;

using Rewired;


/// <summary>
/// Holds references that Start looks up by object name, so every named object (Global_Null,
/// fadePanel, message, PC and the rest) must exist when the scene starts, or the later GetComponent
/// calls throw.
/// </summary>
public class saneKikanA : MonoBehaviour
{
    GlobalSet GlobalSetScript;

    Image fadePanel;
    AudioSource fadePanelaudioS;
    Fade FadeScript;

    GameObject message;
    Message MessageScript;

    GameObject skipUI;
    Vector3 skipUIpos;

    GameObject PC;
    PCmotion PCmotionScript;
    Animator animator;
    GameObject camOya;
    GameObject target;

    GameObject camTempLegacy;
    Camera EVcam01;

    GameObject BGM_Introer;
    BGMplay BGMplayScript;

    GameObject BGM_Looper;
    BGMloop BGMloopScript;

    GameObject ME_Looper;
    MEloop MEloopScript;

    GameObject Event_SE1;
    eventSE eventSE1Script;

    public GameObject PCprfb;
    GameObject PCRT;
    GameObject woman;
    GameObject PCRTmask;
    GameObject PCRTmatsuge;
    Animation animPCRT;
    AnimationClip pcClip;

    Animation animCam;
    AnimationClip camClip1;
    AnimationClip camClip2;
    AnimationClip camClip3;

    GameObject PointL6;
    Light PointL6Light;

    GameObject ke;
    Animator animatorKE;

    GameObject mn;
    Animator animatorMN;
    AudioSource AudioMN;

    GameObject jc;
    Animator animatorJC;

    GameObject gl;
    Animator animatorGL;

    GameObject ro;
    Animator animatorRO;

    /// <summary>
    /// Footstep clip played repeatedly through mn's AudioSource during the first seconds of the
    /// cutscene.
    /// </summary>
    public AudioClip RT_itaWalk;

    /// <summary>
    /// Prefab for the pivot that camTempLegacy is parented to during the conversation; Update spins
    /// it slowly.
    /// </summary>
    public GameObject kaiwaCamOyaprfb;
    GameObject kaiwaCamOya;

    /// <summary>
    /// Set to true only in RTEV_saneKikanA_End. Every timed callback and RTEV_saneKikanA2 return
    /// early once it is set, so callbacks still queued after the end cannot replay lines or camera
    /// moves.
    /// </summary>
    bool RTskipFrag_saneKikanA;
    /// <summary>
    /// True only during the conversation, from RTEV_saneKikanA_kaiwa_si1 to the end routine; it
    /// switches on the speaker-driven animator logic in Update.
    /// </summary>
    bool kaiwaFrag_saneKikanA;

    // Start is called before the first frame update
    void Start()
    {
        //GlobalSetの中身をゲット
        GameObject Global_Null = GameObject.Find("Global_Null");
        // Global_Null carries both GlobalSet and Fade, so the one lookup serves both.
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

        // Fadeの中身をゲット
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        fadePanelaudioS = fadePanel.GetComponent<AudioSource>();
        FadeScript = Global_Null.GetComponent<Fade>();

        //messageの中身をゲット
        message = GameObject.Find("message");
        MessageScript = message.GetComponent<Message>();

        //skipUIの中身をゲット
        skipUI = GameObject.Find("skipUI");

        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        animator = PC.GetComponent<Animator>();

        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");

        camTempLegacy = GameObject.Find("camTempLegacy");
        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

        //BGM_Introer（BGM再生担当）の中身をゲット
        BGM_Introer = GameObject.Find("BGM_Introer");
        BGMplayScript = BGM_Introer.GetComponent<BGMplay>();

        //BGM_Looper（BGM再生担当）の中身をゲット
        BGM_Looper = GameObject.Find("BGM_Looper");
        BGMloopScript = BGM_Looper.GetComponent<BGMloop>();

        //ME_Looper（ME再生担当）の中身をゲット
        ME_Looper = GameObject.Find("ME_LooperA");
        MEloopScript = ME_Looper.GetComponent<MEloop>();

        //Event_SE1（EVentSoundEffect再生担当）の中身をゲット
        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();
    }

    void RTEV_saneKikanA(){
        // The coroutine is started by its name string, so renaming Cor_saneKikanA breaks this call
        // without any compile error.
        StartCoroutine("Cor_saneKikanA");
    }

    IEnumerator Cor_saneKikanA(){
        // Waits one frame before the first isPlaying check, so a sound started in the same frame
        // is seen as playing.
        yield return null;

        // Holds the cutscene until the fade panel's AudioSource is silent; if that sound loops,
        // the cutscene never starts.
        while(fadePanelaudioS.isPlaying){
            yield return null;
        }

        // EVcamfrag = 1000 is the value Update checks to pin the player object to the animated
        // copy.
        GlobalSetScript.EVcamfrag = 1000;

        RTEV_saneKikanA1();

        yield break;
    }

    void RTEV_saneKikanA1(){
		// Sends mssr to the message object's components with an empty string before any lines are
		// shown.
		message.SendMessage("mssr",string.Empty);

        GlobalSetScript.EVcamfrag = 1000;

        // PCmotion.ATfrag is set to 0 before the cutscene starts.
        PCmotionScript.ATfrag = 0;

        RTskipFrag_saneKikanA = false;

        // NowPlayRT = 19 turns on the per-frame logic in Update; the end routine sets it back to
        // 0.
        GlobalSetScript.NowPlayRT = 19;

        kaiwaFrag_saneKikanA = false;

        // Sets the fade panel to opaque black so the staging below stays hidden until the fade-in
        // call at the end of this method.
        fadePanel.color = new Color(0.0f, 0.0f, 0.0f, 1f);

        PostProcessingBehaviour PPBscript = transform.GetChild(0).gameObject.GetComponent<PostProcessingBehaviour>();
        PostProcessingProfile profile = PPBscript.profile;
        // The bloom settings are read out, edited and then written back, because editing the read
        // value alone would not change the profile.
        var bloom = profile.bloom.settings;

        // The threshold is 1.0 when GlobalSet.joutaiList holds soutaiIDOU, and 0.75 otherwise.
        // 0.75 is the value the end routine and OnDestroy restore.
        if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
        {
            bloom.bloom.threshold = 0.75f;
        }
        else
        {
            bloom.bloom.threshold = 1.0f;
        }

        profile.bloom.settings = bloom;

        // LangN picks which text set TextManager loads, with 0 to 3 mapped to its LANGUAGE values.
        // Any other value skips Init here, so the later TextManager.Get calls read whatever was
        // loaded before.
        switch(GlobalSetScript.LangN){
            case 0:
            TextManager.Init(TextManager.LANGUAGE.JAPANESE, "Book_saneKikanA");
            break;
            case 1:
            TextManager.Init(TextManager.LANGUAGE.ENGLISH, "Book_saneKikanA");
            break;
            case 2:
            TextManager.Init(TextManager.LANGUAGE.HANTAIJI, "Book_saneKikanA");
            break;
            case 3:
            TextManager.Init(TextManager.LANGUAGE.CHINESE, "Book_saneKikanA");
            break;
        }

        PointL6 = GameObject.Find("PointLight6");
        PointL6Light = PointL6.GetComponent<Light>();
        // This dim point-light color is the same one the end routine sets again.
        PointL6Light.color = new Color(0.05f, 0.05f, 0.04f, 1.0f);

        ke = GameObject.Find("ke");
        animatorKE = ke.GetComponent<Animator>();
        // Each character gets a fixed start pose. The first four are repeated in
        // RTEV_saneKikanA_goKaiwa and the end routine, while mn gets a different pose there.
        ke.transform.position = new Vector3(7.9f, -2.748f, -14.65f);
        ke.transform.eulerAngles = new Vector3(0f, 135f, 0f);

        mn = GameObject.Find("mn");
        animatorMN = mn.GetComponent<Animator>();
        mn.transform.position = new Vector3(13.47f, -3.58f, -15.36f);
        mn.transform.eulerAngles = new Vector3(0f, -43.2f, 0f);
        AudioMN = mn.GetComponent<AudioSource>();

        jc = GameObject.Find("jc");
        animatorJC = jc.GetComponent<Animator>();
        jc.transform.position = new Vector3(8.285f, -2.936f, -13.72f);
        jc.transform.eulerAngles = new Vector3(0f, 105f, 0f);

        gl = GameObject.Find("gl");
        animatorGL = gl.GetComponent<Animator>();
        gl.transform.position = new Vector3(9.26f, -3.585f, -14.58f);
        gl.transform.eulerAngles = new Vector3(0f, -145f, 0f);

        ro = GameObject.Find("ro");
        animatorRO = ro.GetComponent<Animator>();
        ro.transform.position = new Vector3(9.775f, -3.585f, -15.65f);
        ro.transform.eulerAngles = new Vector3(0f, -90f, 0f);

        animator.SetInteger("nowKey",0);

        // Hides renderers on PC children 0 to 6 so that only the spawned PCRT copy is visible
        // during the animated part.
        for(int i = 0;i <= 6;i++){
            GameObject ChaRen = PC.gameObject.transform.GetChild(i).gameObject;
            ChaRen.GetComponent<Renderer>().enabled = false;
        }

        // The clone keeps the prefab's name, without Unity's default clone suffix.
        PCRT = Instantiate(PCprfb) as GameObject;
        PCRT.name = PCprfb.name;
        animPCRT = PCRT.GetComponent<Animation>();

        woman = PCRT.gameObject.transform.GetChild(7).gameObject;

        // This local hides the field of the same name, so the PCRTmask field is never assigned
        // here.
        GameObject PCRTmask = PCRT.gameObject.transform.GetChild(6).gameObject;
        PCRTmask.GetComponent<Renderer>().enabled = false;

        // The clip is added under its own asset name. The end routine removes it by the literal
        // name RT_saneKikanA, so the asset name and that string must match.
        pcClip = Resources.Load("RT/saneKikanA/RT_saneKikanA") as AnimationClip;
        animPCRT.AddClip(pcClip,pcClip.name);

        // The camera clips run on this object's own Animation component. The three clip names must
        // match the strings removed in the end routine.
        animCam = GetComponent<Animation>();

        camClip1 = Resources.Load("RT/saneKikanA/camTemp_RT_saneKikan1") as AnimationClip;
        camClip2 = Resources.Load("RT/saneKikanA/camTemp_RT_saneKikan2") as AnimationClip;
        camClip3 = Resources.Load("RT/saneKikanA/camTemp_RT_saneKikan3") as AnimationClip;
        animCam.AddClip(camClip1,camClip1.name);
        animCam.AddClip(camClip2,camClip2.name);
        animCam.AddClip(camClip3,camClip3.name);
        animCam.Play(camClip1.name);
        EVcam01.fieldOfView = 50f;

        // The conversation pivot is created now but only takes the camera in
        // RTEV_saneKikanA_kaiwa_si1.
        kaiwaCamOya = Instantiate(kaiwaCamOyaprfb) as GameObject;
        kaiwaCamOya.name = kaiwaCamOyaprfb.name;
        kaiwaCamOya.transform.position = new Vector3(8.785f, -2.608f, -15.064f);

        animPCRT.Play(pcClip.name);

        // Root motion is on so the four trigger animations can move mn, jc, gl and ro across the
        // scene; the end routine turns it off again.
        animatorMN.applyRootMotion = true;
        animatorMN.SetTrigger("go_mn_saneKikanA");

        animatorJC.applyRootMotion = true;
        animatorJC.SetTrigger("go_jc_saneKikanA");

        animatorGL.applyRootMotion = true;
        animatorGL.SetTrigger("go_gl_saneKikanA");

        animatorRO.applyRootMotion = true;
        animatorRO.SetTrigger("go_ro_saneKikanA");

        FadeScript.gamenFadeStart("IN","Black");
        // Starts BGM_Requiem1 as the intro with BGM_Requiem2 as its follow-up, passing the extra
        // arguments 0 and 0.23.
        BGMplayScript.BGMintro("BGM_Requiem1","BGM_Requiem2",0,0.23f);

        // Delays are measured from this call. Footsteps start at 0.333 s and stop at 1.966 s, the
        // skip icon moves at 1.5 s, and two lines show at 1.666 s and 3.766 s.
        Invoke("setTimer_saneKikanA",0.333f);
        Invoke("RTEV_saneKikanA_skipIcon",1.500f);
        Invoke("RTEV_saneKikanA_serifu_jc1",1.666f);
        Invoke("delTimer_saneKikanA",1.966f);
        Invoke("RTEV_saneKikanA_serifu_gl1",3.766f);
    }

    void RTEV_saneKikanA_skipIcon(){
        skipUIpos = skipUI.transform.position;
        // Shifts the skip prompt to a fixed x. The end routine moves it to a different x.
        skipUIpos.x = -91.09f;
        skipUI.transform.position = skipUIpos;
    }

    void setTimer_saneKikanA(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        // Repeats every 0.533 s starting 0.01 s from now. With this call at 0.333 s, steps land
        // near 0.343, 0.876, 1.409 and 1.942 s; delTimer at 1.966 s cancels the next one, so the
        // footstep plays four times.
        InvokeRepeating("ashiOto_saneKikanA",0.01f,0.533f);
    }

    void ashiOto_saneKikanA(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        // PlayOneShot lets steps overlap on mn's AudioSource at volume 0.24.
        AudioMN.PlayOneShot(RT_itaWalk,0.24f);
    }

    void delTimer_saneKikanA(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        CancelInvoke("ashiOto_saneKikanA");
    }

    void RTEV_saneKikanA_serifu_jc1(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        // The speaker string passed to serifu is later read back as MessageScript.serifuIroMei,
        // which picks the animator states in Update.
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01),"aoi",2.000f);
    }

    void RTEV_saneKikanA_serifu_gl1(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02),"yayoi",3.000f);
    }

    /// <summary>
    /// Starts the second half with camera clip 2. Delays run from this call: two lines at 0.333 s
    /// and 3.8 s, fade out at 7.333 s, re-staging at 8.666 s and the first conversation line at
    /// 9.666 s.
    /// </summary>
    public void RTEV_saneKikanA2(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        animCam.Play(camClip2.name);

        Invoke("RTEV_saneKikanA_serifu_mn1",0.333f);
        Invoke("RTEV_saneKikanA_serifu_mn2",3.800f);
        Invoke("RTEV_saneKikanA_FadeOut",7.333f);
        Invoke("RTEV_saneKikanA_goKaiwa",8.666f);
        Invoke("RTEV_saneKikanA_kaiwa_si1",9.666f);
    }

    void RTEV_saneKikanA_serifu_mn1(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03),"sanetaka",3.4f);
    }

    void RTEV_saneKikanA_serifu_mn2(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04),"sanetaka",3.2f);
    }

    void RTEV_saneKikanA_FadeOut(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        // Fades to black; the same method is reused before the end routine.
        FadeScript.gamenFadeStart("OUT","Black");
    }

    void RTEV_saneKikanA_goKaiwa(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        // Forces full black so the jump to the conversation poses is never seen, even if the
        // fade-out has not finished.
        fadePanel.color = new Color(0.0f, 0.0f, 0.0f, 1f);

        // PCRT gets the same pose that the end routine later gives the real PC, so the switch back
        // looks seamless.
        PCRT.transform.position = new Vector3(8.62f, -3.585f, -14.63f);
        PCRT.transform.eulerAngles  = new Vector3(0f, -175f, 0f);

        ke.transform.position = new Vector3(7.9f, -2.748f, -14.65f);
        ke.transform.eulerAngles = new Vector3(0f, 135f, 0f);

        mn.transform.position = new Vector3(8.33f, -3.58f, -15.78f);
        mn.transform.eulerAngles = new Vector3(0f, 0f, 0f);

        jc.transform.position = new Vector3(8.285f, -2.936f, -13.72f);
        jc.transform.eulerAngles = new Vector3(0f, 105f, 0f);

        gl.transform.position = new Vector3(9.26f, -3.585f, -14.58f);
        gl.transform.eulerAngles = new Vector3(0f, -145f, 0f);

        ro.transform.position = new Vector3(9.775f, -3.585f, -15.65f);
        ro.transform.eulerAngles = new Vector3(0f, -90f, 0f);

        // Sends mn back to the idle trigger, since its walk trigger from Start moved it elsewhere.
        animatorMN.SetTrigger("go_mn_Idl_S");

        animCam.Play(camClip3.name);
        // Narrows the view for clip 3; the end routine later sets 45.
        EVcam01.fieldOfView = 35f;
    }

    void RTEV_saneKikanA_kaiwa_si1(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        // Stops all camera clips before parenting camTempLegacy to the pivot. A running clip would
        // otherwise keep driving the camera's transform.
        animCam.Stop();
        camTempLegacy.transform.parent = kaiwaCamOya.transform;

        // From here Update swaps visibility to the real PC each frame and drives the animators by
        // speaker.
        kaiwaFrag_saneKikanA = true;

        FadeScript.gamenFadeStart("IN","Black");

        // Each conversation step shows a line for its duration, then schedules the next step 0.1 s
        // later so the lines never overlap.
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05),"shirou",4.200f);

        Invoke("RTEV_saneKikanA_kaiwa_si2",4.300f);
    }

    void RTEV_saneKikanA_kaiwa_si2(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06),"shirou",5.200f);

        Invoke("RTEV_saneKikanA_kaiwa_mn1",5.300f);
    }

    void RTEV_saneKikanA_kaiwa_mn1(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07),"sanetaka",2.8f);

        Invoke("RTEV_saneKikanA_kaiwa_mn2",2.9f);
    }

    void RTEV_saneKikanA_kaiwa_mn2(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE08),"sanetaka",2.8f);

        Invoke("RTEV_saneKikanA_kaiwa_pc1",2.9f);
    }

    void RTEV_saneKikanA_kaiwa_pc1(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE09),"haruka",3.5f);

        Invoke("RTEV_saneKikanA_kaiwa_mn3",3.6f);
    }

    void RTEV_saneKikanA_kaiwa_mn3(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE10),"sanetaka",5.2f);

        Invoke("RTEV_saneKikanA_kaiwa_mn4",5.3f);
    }

    void RTEV_saneKikanA_kaiwa_mn4(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE11),"sanetaka",4.500f);

        Invoke("RTEV_saneKikanA_kaiwa_mn5",4.6f);
    }

    void RTEV_saneKikanA_kaiwa_mn5(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE12),"sanetaka",5.900f);

        // The fade starts 5.0 s into the final 5.9 s line, and the end routine runs at 6.0 s.
        Invoke("RTEV_saneKikanA_FadeOut",5.000f);

        Invoke("RTEV_saneKikanA_End",6.000f);
    }

    /// <summary>
    /// Public so it can also be called from outside. After the first run RTskipFrag_saneKikanA is
    /// true, so any further call returns at once.
    /// </summary>
    public void RTEV_saneKikanA_End(){
        if(RTskipFrag_saneKikanA){
            return;
        }

        // Cancels every pending Invoke on this component, including the footstep repeat and any
        // queued lines.
        CancelInvoke();

        //まず音をすべて止める
        BGM_Looper.SendMessage("BGMfadeOUT",0.01f);

        ME_Looper.SendMessage("MEfadeOUT",0.01f);


        fadePanel.color = new Color(0.0f, 0.0f, 0.0f, 1f);

        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -86.76f;
        skipUI.transform.position = skipUIpos;

        MessageScript.serifuKesu();

        kaiwaFrag_saneKikanA = false;

        // Set before the cleanup below so no callback that is already running can start the scene
        // again.
        RTskipFrag_saneKikanA = true;

        GlobalSetScript.NowPlayRT = 0;

        animPCRT = PCRT.GetComponent<Animation>();
        animCam = GetComponent<Animation>();
        // These names must match the clip asset names used in the AddClip calls in
        // RTEV_saneKikanA1.
        animCam.RemoveClip("camTemp_RT_saneKikan1");
        animCam.RemoveClip("camTemp_RT_saneKikan2");
        animCam.RemoveClip("camTemp_RT_saneKikan3");
        animPCRT.RemoveClip("RT_saneKikanA");
        camClip1 = null;
        camClip2 = null;
        camClip3 = null;
        pcClip = null;
        Resources.UnloadAsset(camClip1);
        Resources.UnloadAsset(camClip2);
        Resources.UnloadAsset(camClip3);
        Resources.UnloadAsset(pcClip);
        Resources.UnloadUnusedAssets();

        // EVcamfrag leaves 1000 here, which stops Update from pulling PC to the destroyed copy's
        // child; RTEV_saneKikanA_After then sets it to 34.
        GlobalSetScript.EVcamfrag	= 1;

        // PCRT is destroyed and camTempLegacy is unparented first, so destroying kaiwaCamOya does
        // not take the camera with it.
        Destroy(PCRT);
        camTempLegacy.transform.parent = null;
        Destroy(kaiwaCamOya);

        PointL6Light.color = new Color(0.05f, 0.05f, 0.04f, 1.0f);


        //PC,ke移動
        for(int i = 0;i <= 5;i++){
            // Shows PC children 0 to 5 again and keeps child 6 hidden, matching what Update set
            // during the conversation.
            GameObject ChaRen = PC.gameObject.transform.GetChild(i).gameObject;
            ChaRen.GetComponent<Renderer>().enabled = true;
        }

        GameObject ChaRen2 = PC.gameObject.transform.GetChild(6).gameObject;
        ChaRen2.GetComponent<Renderer>().enabled = false;


        animator.SetInteger("nowKey",0);

        // Each animator returns to idle with root motion off and its *_Now integer at 0, the state
        // Update uses when nobody is speaking.
        animatorKE.applyRootMotion = false;
        animatorKE.SetTrigger("go_ke_Idl_T");
        animatorKE.SetInteger("ke_Now",0);

        animatorMN.applyRootMotion = false;
        animatorMN.SetTrigger("go_mn_Idl_S");
        animatorMN.SetInteger("mn_Now",0);

        animatorJC.applyRootMotion = false;
        animatorJC.SetTrigger("go_jc_Idl");
        animatorJC.SetInteger("jc_Now",0);

        animatorGL.applyRootMotion = false;
        animatorGL.SetTrigger("go_gl_Idl");
        animatorGL.SetInteger("gl_Now",0);

        animatorRO.applyRootMotion = false;
        animatorRO.SetTrigger("go_ro_Idl");
        animatorRO.SetInteger("ro_Now",0);


        PC.transform.position = new Vector3(8.62f, -3.585f, -14.63f);
        PC.transform.eulerAngles  = new Vector3(0f, -175f, 0f);

        ke.transform.position = new Vector3(7.9f, -2.748f, -14.65f);
        ke.transform.eulerAngles = new Vector3(0f, 135f, 0f);

        mn.transform.position = new Vector3(8.33f, -3.58f, -15.78f);
        mn.transform.eulerAngles = new Vector3(0f, 0f, 0f);

        jc.transform.position = new Vector3(8.285f, -2.936f, -13.72f);
        jc.transform.eulerAngles = new Vector3(0f, 105f, 0f);

        gl.transform.position = new Vector3(9.26f, -3.585f, -14.58f);
        gl.transform.eulerAngles = new Vector3(0f, -145f, 0f);

        ro.transform.position = new Vector3(9.775f, -3.585f, -15.65f);
        ro.transform.eulerAngles = new Vector3(0f, -90f, 0f);


        //カメラ戻す
        camOya.transform.position = target.transform.position;

        PostProcessingBehaviour PPBscript = transform.GetChild(0).gameObject.GetComponent<PostProcessingBehaviour>();
        PostProcessingProfile profile = PPBscript.profile;
        var bloom = profile.bloom.settings;
        // The threshold is reset to 0.75 whichever value RTEV_saneKikanA1 chose.
        bloom.bloom.threshold = 0.75f;
        profile.bloom.settings = bloom;

        TextManager.Clear();

        // Waits one second before stopping audio and loading the next scene, giving the sound
        // fades sent above time to run.
        Invoke("RTEV_saneKikanA_After",1.0f);
    }

    void RTEV_saneKikanA_After(){
        EVcam01.fieldOfView = 45f;

        eventSE1Script.EventSEstop();
        Event_SE1.GetComponent<AudioSource>().volume = 1.0f;

        MEloopScript.MEstop();

        BGMloopScript.BGMstop();

        //シーン移動
        GlobalSetScript.EVcamfrag	= 34;

	    // Loads Scene_Non with EVcamfrag at 34, which is the state the next scene receives through
	    // GlobalSet.
	    SceneManager.LoadScene("Scene_Non");
    }

    // Update is called once per frame
    void Update()
    {
        // Does nothing unless this cutscene is marked as playing, so the component is idle outside
        // it.
        if(GlobalSetScript.NowPlayRT != 19){
            return;
        }

        // While EVcamfrag is 1000, the real PC copies the pose of PCRT's child 7 each frame, so it
        // follows the animated body.
        if(GlobalSetScript.EVcamfrag == 1000){//カメラ動かない時は毎フレーム毎回セット
            PC.transform.position = woman.transform.position;
            PC.transform.eulerAngles  = woman.transform.eulerAngles;
        }

        if(kaiwaFrag_saneKikanA){
            // Turns the conversation pivot by -0.77 degrees per second, a slow orbit that does not
            // depend on frame rate.
            kaiwaCamOya.transform.Rotate(0, -0.77f * Time.deltaTime, 0);

            // In the conversation the real PC follows PCRT's root instead, and both loops below
            // run every frame so the real PC stays the visible one.
            PC.transform.position = PCRT.transform.position;
            PC.transform.eulerAngles  = PCRT.transform.eulerAngles;

            for(int j = 0;j <= 6;j++){
                GameObject PCRTRen = PCRT.gameObject.transform.GetChild(j).gameObject;
                PCRTRen.GetComponent<Renderer>().enabled = false;
            }

            for(int i = 0;i <= 5;i++){
                GameObject ChaRen = PC.gameObject.transform.GetChild(i).gameObject;
                ChaRen.GetComponent<Renderer>().enabled = true;
            }


            // The current speaker string sets one animator to its talking value (31 for the
            // player, 2 for ke, 1 for the others) and resets the rest to 0. An unmatched string
            // leaves the last values in place.
            switch(MessageScript.serifuIroMei){//現在の名前文字
                case "haruka":
                animator.SetInteger("nowKey",31);
                animatorKE.SetInteger("ke_Now",0);
                animatorMN.SetInteger("mn_Now",0);
                animatorJC.SetInteger("jc_Now",0);
                animatorGL.SetInteger("gl_Now",0);
                animatorRO.SetInteger("ro_Now",0);
                break;
                case "shirou":
                animator.SetInteger("nowKey",0);
                animatorKE.SetInteger("ke_Now",2);
                animatorMN.SetInteger("mn_Now",0);
                animatorJC.SetInteger("jc_Now",0);
                animatorGL.SetInteger("gl_Now",0);
                animatorRO.SetInteger("ro_Now",0);
                break;
                case "sanetaka":
                animator.SetInteger("nowKey",0);
                animatorKE.SetInteger("ke_Now",0);
                animatorMN.SetInteger("mn_Now",1);
                animatorJC.SetInteger("jc_Now",0);
                animatorGL.SetInteger("gl_Now",0);
                animatorRO.SetInteger("ro_Now",0);
                break;
                case "aoi":
                animator.SetInteger("nowKey",0);
                animatorKE.SetInteger("ke_Now",0);
                animatorMN.SetInteger("mn_Now",0);
                animatorJC.SetInteger("jc_Now",1);
                animatorGL.SetInteger("gl_Now",0);
                animatorRO.SetInteger("ro_Now",0);
                break;
                case "yayoi":
                animator.SetInteger("nowKey",0);
                animatorKE.SetInteger("ke_Now",0);
                animatorMN.SetInteger("mn_Now",0);
                animatorJC.SetInteger("jc_Now",0);
                animatorGL.SetInteger("gl_Now",1);
                animatorRO.SetInteger("ro_Now",0);
                break;
                case "shigezou":
                animator.SetInteger("nowKey",0);
                animatorKE.SetInteger("ke_Now",0);
                animatorMN.SetInteger("mn_Now",0);
                animatorJC.SetInteger("jc_Now",0);
                animatorGL.SetInteger("gl_Now",0);
                animatorRO.SetInteger("ro_Now",1);
                break;
            }
        }
    }

        /// <summary>
        /// Resets the bloom threshold on destroy as well, so it goes back to 0.75 even if the end
        /// routine never ran.
        /// </summary>
        void OnDestroy(){
            PostProcessingBehaviour PPBscript = transform.GetChild(0).gameObject.GetComponent<PostProcessingBehaviour>();
            PostProcessingProfile profile = PPBscript.profile;
            var bloom = profile.bloom.settings;
            bloom.bloom.threshold = 0.75f;
            profile.bloom.settings = bloom;
        }
}
