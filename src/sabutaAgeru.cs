/*
 * Plays a scripted scene in which the player object is replaced by an animated copy while the
 * camera and two scene objects animate, then restores the player and loads another scene. Start
 * caches scene references that every later step uses, so it must run before RTEV_sabutaAgeru1
 * starts the sequence. Timed Invoke calls handle sound, the skip icon and the later setup, and the
 * public RTEV_sabutaAgeru2 switches the camera clip. RTEV_sabutaAgeru_End cleans up, restores the
 * player and, one second later, RTEV_sabutaAgeru_After picks the next EVcamfrag value and loads
 * Scene_Non.
 */
using UnityEngine;
using UnityEngine.UI;


public class sabutaAgeru : MonoBehaviour
{
    GlobalSet GlobalSetScript;

    Image fadePanel;
    Fade FadeScript;

    GameObject message;
    Message MessageScript;

    GameObject skipUI;
    Vector3 skipUIpos;

    keSetUp keSetUpScript;

    GameObject PC;
    PCmotion PCmotionScript;

    GameObject camOya;
    GameObject target;

    Camera EVcam01;

    GameObject Event_SE1;
    eventSE eventSE1Script;

    public GameObject PCprfb;
    GameObject PCRT;

    GameObject woman;

    Animation animPCRT;
    AnimationClip pcClip;

    Animation animCam;
    AnimationClip camClip1, camClip2;


    GameObject sabuta;
    Animation sabuta_anim;
    GameObject PT_Sabuta;
    Animation PT_Sabuta_anim;

    GameObject Dou_World;
    iroiroDou iroiroDouScript;

    bool suisyaRollFrag;

    /// <summary>
    /// Set to false when the sequence starts and to true by RTEV_sabutaAgeru_End; once true,
    /// RTEV_suisyaMawasu, RTEV_sabutaAgeru2 and RTEV_sabutaAgeru_End return early, so the ending
    /// runs only once.
    /// </summary>
    bool RTskipFrag_sabutaAgeru;
    // Use this for initialization
    void Start()
    {
        GameObject Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        FadeScript = Global_Null.GetComponent<Fade>();

        message = GameObject.Find("message");
        MessageScript = message.GetComponent<Message>();

        skipUI = GameObject.Find("skipUI");

        GameObject Dou_World = GameObject.Find("Dou_World");
        keSetUpScript = Dou_World.GetComponent<keSetUp>();

        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();

        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");

        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

        Event_SE1 = GameObject.Find("Event_SE1");
        eventSE1Script = Event_SE1.GetComponent<eventSE>();
    }

    void RTEV_sabutaAgeru1()
    {
        message.SendMessage("mssr", string.Empty);

        // EVcamfrag 1000 together with NowPlayRT 16 makes Update pin the player object to the
        // animated copy's child every frame.
        GlobalSetScript.EVcamfrag = 1000;

        PCmotionScript.ATfrag = 0;

        RTskipFrag_sabutaAgeru = false;
        GlobalSetScript.NowPlayRT = 16;


        // The screen starts fully opaque black, and the gamenFadeStart call further down fades it
        // in.
        fadePanel.color = new Color(0, 0, 0, 1);   
        suisyaRollFrag = false;

        sabuta = GameObject.Find("sabuta");
        sabuta_anim = sabuta.GetComponent<Animation>();
        PT_Sabuta = GameObject.Find("PT_Sabuta");
        PT_Sabuta_anim = PT_Sabuta.GetComponent<Animation>();       

        Dou_World = GameObject.Find("Dou_World");
        iroiroDouScript = Dou_World.GetComponent<iroiroDou>();

        // Hides the renderers of player children 0 through 6 while the spawned copy is shown in
        // their place.
        for (int i = 0; i <= 6; i++)
        {
            GameObject partCH = PC.gameObject.transform.GetChild(i).gameObject;
            partCH.GetComponent<Renderer>().enabled = false;
        }

        //シリンダーPCリアル生成
        PCRT = Instantiate(PCprfb) as GameObject;
        PCRT.name = PCprfb.name;
        animPCRT = PCRT.GetComponent<Animation>();

        //許可女生成
        woman = PCRT.gameObject.transform.GetChild(7).gameObject;

        //替えるやつが変身中なら見えなくしておく
        GameObject kaeru = PCRT.gameObject.transform.GetChild(6).gameObject;
        kaeru.GetComponent<Renderer>().enabled = false;

        if (GlobalSetScript.joutaiList.Contains("kaeru_ON"))
        {
            keSetUpScript.kaeruKataPCRT();
        }

        // Clips are added under their asset names, and RTEV_sabutaAgeru_End removes them by the
        // literal names, so the two must match.
        pcClip = Resources.Load("RT/sabutaOpen/RT_sabutaOpen") as AnimationClip;
        animPCRT.AddClip(pcClip, pcClip.name);

        animCam = GetComponent<Animation>();
        camClip1 = Resources.Load("RT/sabutaOpen/camTemp_sabuta1") as AnimationClip;
        camClip2 = Resources.Load("RT/sabutaOpen/camTemp_sabuta2") as AnimationClip;

        animCam.AddClip(camClip1, camClip1.name);
        animCam.AddClip(camClip2, camClip2.name);

        animCam.Play(camClip1.name);
        // The field of view stays at 35 for the scene and is set to 45 in RTEV_sabutaAgeru_After.
        EVcam01.fieldOfView = 35f;

        animPCRT.Play(pcClip.name);

        sabuta_anim.Play();
        PT_Sabuta_anim.Play();

        FadeScript.gamenFadeStart("IN", "Black");

        GlobalSetScript.joutaiList.Add("sabuta_Opened");



        //音系
        Invoke("RTEV_sabuta_ageruOto", 1.333f);
        //スキップUI
        Invoke("RTEV_sabutaAgeru_skipIcon", 1.5f);

        //水車回転
        Invoke("RTEV_suisyaMawasu", 2.066f);

    }

    void RTEV_sabutaAgeru_skipIcon()
    {
        // Moves the skip UI to x = -91.09 while the scene plays; RTEV_sabutaAgeru_End moves it to
        // x = -86.76.
        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -91.09f;
        skipUI.transform.position = skipUIpos;
    }

    void RTEV_sabuta_ageruOto()
    {
        eventSE1Script.playSE_EV("OFF", "SE_sabuta", 0.47f);
    }

    void RTEV_suisyaMawasu()
    {
        if (RTskipFrag_sabutaAgeru)
        {
            return;
        }

        // Runs the two iroiroDou setups only if the ending has not already happened.
        iroiroDouScript.suisyaSetUp();
        iroiroDouScript.RiftSetUp();
        suisyaRollFrag = true;
    }

    public void RTEV_sabutaAgeru2()
    {
        if (RTskipFrag_sabutaAgeru)
        {
            return;
        }

        animCam.Play(camClip2.name);
    }

    public void RTEV_sabutaAgeru_End()
    {
        if (RTskipFrag_sabutaAgeru)
        {
            return;
        }

        // Cancels pending Invoke calls first, so a late timed step cannot run after cleanup;
        // RTEV_sabutaAgeru_After is scheduled only after this.
        CancelInvoke();

        fadePanel.color = new Color(0, 0, 0, 1);

        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -86.76f;
        skipUI.transform.position = skipUIpos;

        MessageScript.serifuKesu();

        // Set before cleanup, so any later call to this method or to the timed steps returns at
        // once.
        RTskipFrag_sabutaAgeru = true;

        // NowPlayRT 0 stops the per-frame following in Update.
        GlobalSetScript.NowPlayRT = 0;


        animPCRT = PCRT.GetComponent<Animation>();

        animCam = GetComponent<Animation>();
        // Removes the clips added at start, so starting the sequence again adds them fresh.
        animCam.RemoveClip("camTemp_sabuta1");
        animCam.RemoveClip("camTemp_sabuta2");
        animPCRT.RemoveClip("RT_sabutaOpen");

        camClip1 = null;
        camClip2 = null;
        pcClip = null;
        Resources.UnloadAsset(camClip1);
        Resources.UnloadAsset(camClip2);
        Resources.UnloadAsset(pcClip);
        Resources.UnloadUnusedAssets();

        GlobalSetScript.EVcamfrag = 1;

        Destroy(PCRT);

        sabuta_anim.Stop();
        PT_Sabuta_anim.Stop();


        sabuta.transform.position = new Vector3(42.133f, -19.054f, 15.835f);
        PT_Sabuta.transform.position = new Vector3(41.7f, -19.812f, 12.6f);
        PC.transform.position = new Vector3(42.39f, -19.593f, 16.043f);
        PC.transform.eulerAngles = new Vector3(0, -145f, 0);
        camOya.transform.position = target.transform.position;

        // With kamen_ON, children 0 to 5 are shown and child 6 is hidden. Otherwise child 0 is
        // hidden and children 1 to 6 are shown.
        if (GlobalSetScript.joutaiList.Contains("kamen_ON"))
        {
            for (int i = 0; i <= 5; i++)
            {
                GameObject partCH = PC.gameObject.transform.GetChild(i).gameObject;
                partCH.GetComponent<Renderer>().enabled = true;
            }
            GameObject kaeru = PC.gameObject.transform.GetChild(6).gameObject;
            kaeru.GetComponent<Renderer>().enabled = false;
        }
        else
        {
            GameObject kao = PC.gameObject.transform.GetChild(0).gameObject;
            kao.GetComponent<Renderer>().enabled = false;
            for (int i = 1; i <= 6; i++)
            {
                GameObject partCH = PC.gameObject.transform.GetChild(i).gameObject;
                partCH.GetComponent<Renderer>().enabled = true;
            }
        }

        if (GlobalSetScript.joutaiList.Contains("kaeru_ON"))
        {
            //PCも変身中なら変身中のボディに移る
            keSetUpScript.kaeruKataPC();
        }

        // Scene loading waits one second after the restore.
        Invoke("RTEV_sabutaAgeru_After", 1f);

    }


    void RTEV_sabutaAgeru_After()
    {
        EVcam01.fieldOfView = 45f;

        eventSE1Script.EventSEstop();
        Event_SE1.GetComponent<AudioSource>().volume = 1f;

        // With haguruma_Moved, Battle_Boss2 is added and EVcamfrag becomes 86. Otherwise EVcamfrag
        // becomes 84. Scene_Non is loaded in both cases.
        if (GlobalSetScript.joutaiList.Contains("haguruma_Moved"))
        {
            GlobalSetScript.joutaiList.Add("Battle_Boss2");

            GlobalSetScript.EVcamfrag = 86;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_Non");
        }
        else
        {
            GlobalSetScript.EVcamfrag = 84;
            UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_Non");
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Does nothing unless this scene is playing: NowPlayRT is set to 16 at start and back to 0
        // at the end.
        if (GlobalSetScript.NowPlayRT != 16)
        {
            return;
        }

        if (GlobalSetScript.EVcamfrag == 1000)
        {
            // Copies both position and rotation each frame, so the player object follows the
            // animated child while the scene plays.
            PC.transform.position = woman.transform.position;
            PC.transform.eulerAngles = woman.transform.eulerAngles;
        }
    }
}
