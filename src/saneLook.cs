using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class saneLook : MonoBehaviour
{
    GameObject Global_Null;
    GlobalSet GlobalSetScript;
    Image fadePanel;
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
    GameObject ME_Looper;
    MEloop MEloopScript;
    GameObject Event_SE1;
    eventSE eventSE1Script;
    public GameObject PCprfb;
    GameObject PCRT;
    GameObject woman;
    Animation animPCRT;
    AnimationClip pcClipA;
    AnimationClip pcClipB;
    Animation animCam;
    AnimationClip camClip;
    GameObject mn;
    Animator animatorMN;
    public GameObject kaiwaCamOyaprfb;
    GameObject kaiwaCamOya;

    /// <summary>
    /// Reset to false in RTEV_saneLook_A and set true by RTEV_saneLook_End; every guarded step
    /// returns when it is true.
    /// </summary>
    bool RTskipFrag_saneLook;
    /// <summary>
    /// True only during the conversation, from RTEV_saneLook_kaiwa_mn1 to kaiwaOFF_saneLook or End;
    /// Update swaps renderers and speaker poses while it holds.
    /// </summary>
    bool kaiwaFrag_saneLook;

    /// <summary>
    /// Looks up all scene objects by name. If any name is absent, the GetComponent call that
    /// follows throws.
    /// </summary>
    void Start()
    {
        Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        FadeScript = Global_Null.GetComponent<Fade>();
        message = GameObject.Find("message");
        MessageScript = message.GetComponent<Message>();
        skipUI = GameObject.Find("skipUI");

        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        animator = PC.GetComponent<Animator>();
        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");
        camTempLegacy = GameObject.Find("camTempLegacy");
        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
        BGM_Introer = GameObject.Find("BGM_Introer");
        BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
        BGM_Looper = GameObject.Find("BGM_Looper");
        ME_Looper = GameObject.Find("ME_LooperA");
        MEloopScript = ME_Looper.GetComponent<MEloop>();
        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();
    }

    void RTEV_saneLook()
    {
        message.SendMessage("mssr", string.Empty);
        GlobalSetScript.EVcamfrag = 1000;
        PCmotionScript.ATfrag = 0;
        fadePanel.color = new Color(0f, 0f, 0f, 1f);
        // Only LangN values 0 to 3 initialise TextManager here. Any other value leaves it as it
        // was before this method ran.
        switch (GlobalSetScript.LangN)
        {
            case 0:
                TextManager.Init(TextManager.LANGUAGE.JAPANESE, "Book_saneLook");
                break;
            case 1:
                TextManager.Init(TextManager.LANGUAGE.ENGLISH, "Book_saneLook");
                break;
            case 2:
                TextManager.Init(TextManager.LANGUAGE.HANTAIJI, "Book_saneLook");
                break;
            case 3:
                TextManager.Init(TextManager.LANGUAGE.CHINESE, "Book_saneLook");
                break;
        }
        eventSE1Script.playSE_EV("OFF", "SE_kinuzure", 0.8f);
        Invoke("RTEV_saneLook_A", 2f);
    }

    /// <summary>
    /// Sets NowPlayRT to 18 first. Update does nothing until then, and kaiwaCamOya is created later
    /// in this same method, before any frame can run.
    /// </summary>
    void RTEV_saneLook_A()
    {
        RTskipFrag_saneLook = false;
        GlobalSetScript.NowPlayRT = 18;
        kaiwaFrag_saneLook = false;

        GameObject kabe_sanemae = GameObject.Find("kabe_sanemae");
        Destroy(kabe_sanemae);

        mn = GameObject.Find("mn");
        animatorMN = mn.GetComponent<Animator>();
        mn.transform.position = new Vector3(43.19f, -19.62f, -11.69f);
        mn.transform.eulerAngles = new Vector3(0f, -90f, 0f);
        animator.SetInteger("nowKey", 0);

        for (int i = 0; i <= 6; i++)
        {
            GameObject child = PC.gameObject.transform.GetChild(i).gameObject;
            child.GetComponent<Renderer>().enabled = false;
        }
        PCRT = Instantiate(PCprfb);
        PCRT.name = PCprfb.name;
        animPCRT = PCRT.GetComponent<Animation>();
        woman = PCRT.gameObject.transform.GetChild(7).gameObject;
        GameObject manBone = PCRT.gameObject.transform.GetChild(6).gameObject;
        manBone.GetComponent<Renderer>().enabled = false;
        pcClipA = Resources.Load("RT/saneLook/RT_saneLook_A") as AnimationClip;
        pcClipB = Resources.Load("RT/saneLook/RT_saneLook_B") as AnimationClip;
        // Clips are registered under their asset names, which must match the literal names
        // RTEV_saneLook_End removes.
        animPCRT.AddClip(pcClipA, pcClipA.name);
        animPCRT.AddClip(pcClipB, pcClipB.name);

        animCam = GetComponent<Animation>();
        camClip = Resources.Load("RT/saneLook/camTemp_RT_saneLook") as AnimationClip;
        animCam.AddClip(camClip, camClip.name);

        kaiwaCamOya = Instantiate(kaiwaCamOyaprfb);
        kaiwaCamOya.name = kaiwaCamOyaprfb.name;
        kaiwaCamOya.transform.position = new Vector3(43.476f, -18.947f, -11.514f);

        animPCRT.Play(pcClipA.name);
        animatorMN.applyRootMotion =  true;
        animatorMN.SetTrigger("go_mn_saneLook_A");
        animCam.Play(camClip.name);
        EVcam01.fieldOfView = 35f;

        FadeScript.gamenFadeStart("IN", "Black");
        BGM_Looper.SendMessage("BGMfadeOUT", 0.01f);

        // Times count from this call: the first line at 0.5 s, the skip icon at 1.5 s and the
        // second line at 4 s. None of these schedules the conversation.
        Invoke("RTEV_saneLook_serifu_pc1", 0.5f);
        Invoke("RTEV_saneLook_skipIcon", 1.5f);
        Invoke("RTEV_saneLook_serifu_mn1", 4f);
    }

    void RTEV_saneLook_skipIcon()
    {
        // Only x changes; y and z are kept from the current position.
        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -91.09f;
        skipUI.transform.position = skipUIpos;
        // BGMintro starts these two audio clips together with the skip icon, 1.5 s after setup.
        BGMplayScript.BGMintro("ME_chenbaro1", "ME_chenbaro2", 0, 0.49f);
    }

    void RTEV_saneLook_serifu_pc1()
    {
        if(RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01), "haruka", 3f);
    }

    void RTEV_saneLook_serifu_mn1()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02), "sanetaka", 3f);
    }

    /// <summary>
    /// Nothing in this class calls this method, so the conversation chain starts only when another
    /// component calls it. Each step shows a line, then invokes the next step 0.1 s after that
    /// line's display time ends. For example, 4 s here leads to the next step at 4.1 s.
    /// </summary>
    public void RTEV_saneLook_kaiwa_mn1()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        // Stops the camera clip before parenting camTempLegacy to kaiwaCamOya. After that, the
        // slow rotation in Update swings the camera around that rig.
        animCam.Stop();
        camTempLegacy.transform.parent = kaiwaCamOya.transform;
        kaiwaFrag_saneLook = true;
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03), "sanetaka", 4f);
        Invoke("RTEV_saneLook_kaiwa_pc1", 4.1f);
    }

    void RTEV_saneLook_kaiwa_pc1()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04), "haruka", 4f);
        Invoke("RTEV_saneLook_kaiwa_mn2", 4.1f);
    }

    void RTEV_saneLook_kaiwa_mn2()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05), "sanetaka", 2.8f);
        Invoke("RTEV_saneLook_kaiwa_mn3", 2.9f);
    }

    void RTEV_saneLook_kaiwa_mn3()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06), "sanetaka", 5f);
        Invoke("RTEV_saneLook_kaiwa_mn4", 5.1f);
    }

    void RTEV_saneLook_kaiwa_mn4()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07), "sanetaka", 5f);
        Invoke("RTEV_saneLook_kaiwa_pc2", 5.1f);
    }

    void RTEV_saneLook_kaiwa_pc2()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE08), "haruka", 4.2f);
        Invoke("RTEV_saneLook_kaiwa_mn5", 4.3f);
    }

    void RTEV_saneLook_kaiwa_mn5()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE09), "sanetaka", 4.2f);
        Invoke("RTEV_saneLook_kaiwa_pc3", 4.3f);
    }

    void RTEV_saneLook_kaiwa_pc3()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE10), "haruka", 3.8f);
        Invoke("RTEV_saneLook_kaiwa_pc4", 3.9f);
    }

    void RTEV_saneLook_kaiwa_pc4()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE11), "haruka", 5f);
        Invoke("RTEV_saneLook_kaiwa_mn6", 5.1f);
    }

    void RTEV_saneLook_kaiwa_mn6()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE12), "sanetaka", 3f);
        Invoke("kaiwaOFF_saneLook", 3.1f);
    }

    void kaiwaOFF_saneLook()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        kaiwaFrag_saneLook = false;
        for (int i = 0; i <= 5; i++)
        {
            GameObject child = PCRT.gameObject.transform.GetChild(i).gameObject;
            child.GetComponent<Renderer>().enabled = true;
        }
        for (int i = 0; i <= 6; i++)
        {
            GameObject child = PC.gameObject.transform.GetChild(i).gameObject;
            child.GetComponent<Renderer>().enabled = false;
        }
        RTEV_saneLook_B();
    }

    /// <summary>
    /// Schedules the closing beats relative to this call: a line at 2 s, a sound at 4.666 s, a fade
    /// out at 6 s and End at 7.333 s.
    /// </summary>
    void RTEV_saneLook_B()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        animPCRT.Play(pcClipB.name);
        animatorMN.SetTrigger("go_mn_saneLook_B");
        Invoke("RTEV_saneLook_serifu_pc2", 2f);
        Invoke("RTEV_saneLookOto", 4.666f);
        Invoke("RTEV_saneLookFadeOut", 6f);
        Invoke("RTEV_saneLook_End", 7.333f);
    }

    void RTEV_saneLook_serifu_pc2()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE13), "haruka", 5f);
    }

    void RTEV_saneLookOto()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        eventSE1Script.playSE_EV("OFF", "SE_dousa", 0.59f);
    }

    void RTEV_saneLookFadeOut()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        FadeScript.gamenFadeStart("OUT", "Black");
    }

    /// <summary>
    /// Public, so it can also end the cutscene early. CancelInvoke drops all pending steps. Setting
    /// RTskipFrag_saneLook makes any later guarded call, including a second End, return at once.
    /// </summary>
    public void RTEV_saneLook_End()
    {
        if (RTskipFrag_saneLook == true)
        {
            return;
        }
        CancelInvoke();

        fadePanel.color = new Color(0f, 0f, 0f, 1f);
        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -86.76f;
        skipUI.transform.position = skipUIpos;
        MessageScript.serifuKesu();
        kaiwaFrag_saneLook = false;
        RTskipFrag_saneLook = true;
        // NowPlayRT 0 stops Update's per-frame work. EVcamfrag stays 1000 until
        // RTEV_saneLook_After resets it 2 s later.
        GlobalSetScript.NowPlayRT = 0;

        animPCRT = PCRT.GetComponent<Animation>();
        animCam = GetComponent<Animation>();
        animCam.RemoveClip("camTemp_RT_saneLook");
        animPCRT.RemoveClip("RT_saneLook_A");
        animPCRT.RemoveClip("RT_saneLook_B");
        camClip = null;
        pcClipA = null;
        pcClipB = null;
        Resources.UnloadAsset(camClip);
        Resources.UnloadAsset(pcClipA);
        Resources.UnloadAsset(pcClipB);
        Resources.UnloadUnusedAssets();
        Destroy(PCRT);
        // Unparents the camera before kaiwaCamOya is destroyed; otherwise Destroy would take the
        // camera with it as a child.
        camTempLegacy.transform.parent = null;
        Destroy(kaiwaCamOya);
        // The flag is added on every pass through End. Because End returns early once the skip
        // flag is set, only the first call adds it.
        GlobalSetScript.joutaiList.Add("jocyu_Katsugi");
        // Two outfit states. With kamen_ON, children 0 to 5 are shown and 6 hidden. Otherwise
        // child 0 is hidden and children 1 to 6 are shown.
        if (GlobalSetScript.joutaiList.Contains("kamen_ON") == true)
        {
            for (int i = 0; i <= 5; i++)
            {
                GameObject child = PC.gameObject.transform.GetChild(i).gameObject;
                child.GetComponent<Renderer>().enabled = true;
            }
            GameObject bone = PC.gameObject.transform.GetChild(6).gameObject;
            bone.GetComponent<Renderer>().enabled = false;
        }
        else
        {
            GameObject fuku = PC.gameObject.transform.GetChild(0).gameObject;
            fuku.GetComponent<Renderer>().enabled = false;
            for (int i = 1; i <= 6; i++)
            {
                GameObject child = PC.gameObject.transform.GetChild(i).gameObject;
                child.GetComponent<Renderer>().enabled = true;
            }
        }
        animatorMN.applyRootMotion = false;

        // Places the player at a fixed pose. mn then takes that same pose and becomes its child,
        // so from here on mn moves with the player.
        PC.transform.position = new Vector3(43.19f, -19.63f, -10f);
        PC.transform.eulerAngles = new Vector3(0f, -110f, 0f);
        animator.SetInteger("nowKey", 10);
        animatorMN = mn.GetComponent<Animator>();
        animatorMN.SetInteger("mn_Now", 10);
        mn.transform.position = PC.transform.position;
        mn.transform.eulerAngles = PC.transform.eulerAngles;
        mn.transform.parent = PC.transform;

        eventSE1Script.playSE_EV("OFF", "SE_kinuzure", 0.8f);
        camOya.transform.position = target.transform.position;

        GameObject Dou_World = GameObject.Find("Dou_World");
        nrSet nrSetScript = Dou_World.GetComponent<nrSet>();
        nrSetScript.nurikabeSetUp();
        // Replaces the list with these eight entries before Dou_World is told which position list
        // to use.
        GlobalSetScript.enResetFrag = new List<string>() { "gk", "kt", "db", "ks", "mk", "nr", "hm", "jt" };
        Dou_World.SendMessage("SetENposList", "INsaneKatsugi");

        TextManager.Clear();
        Invoke("RTEV_saneLook_After", 2f);
    }

    /// <summary>
    /// Runs 2 s after End. It restores the field of view from 35 to 45, stops event sound and ME,
    /// restores full volume, clears EVcamfrag and fades back in.
    /// </summary>
    void RTEV_saneLook_After()
    {
        EVcam01.fieldOfView = 45f;
        eventSE1Script.EventSEstop();
        Event_SE1.GetComponent<AudioSource>().volume = 1f;
        MEloopScript.MEstop();
        GlobalSetScript.EVcamfrag = 0;
        FadeScript.gamenFadeStart("IN", "Black");
    }

    void Update()
    {
        if (GlobalSetScript.NowPlayRT != 18)
        {
            return;
        }
        if(GlobalSetScript.EVcamfrag == 1000)
        {
            PC.transform.position = woman.transform.position;
            PC.transform.eulerAngles = woman.transform.eulerAngles;
        }
        // Rotate works in degrees, so the rig turns about 0.95 degrees per second around y,
        // regardless of frame rate.
        kaiwaCamOya.transform.Rotate(0f, -0.95f * Time.deltaTime, 0f);
        if (kaiwaFrag_saneLook == true)
        {
            for (int i = 0; i <= 6; i++)
            {
                GameObject child = PCRT.gameObject.transform.GetChild(i).gameObject;
                child.GetComponent<Renderer>().enabled = false;
            }
            for (int i = 0; i <= 5; i++)
            {
                GameObject child = PC.gameObject.transform.GetChild(i).gameObject;
                child.GetComponent<Renderer>().enabled = true;
            }

            // Poses both characters by whoever is speaking: haruka gives 71 and 20, sanetaka gives
            // 70 and 21. Any other name leaves the animator values unchanged.
            switch (MessageScript.serifuIroMei)
            {
                case "haruka":
                    animator.SetInteger("nowKey", 71);
                    animatorMN.SetInteger("mn_Now", 20);
                    break;
                case "sanetaka":
                    animator.SetInteger("nowKey", 70);
                    animatorMN.SetInteger("mn_Now", 21);
                    break;
            }
        }
    }
}
