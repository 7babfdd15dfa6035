using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Rewired;

public class ushioniRev : MonoBehaviour
{
    /*参照スクリプトの定義*/
    GlobalSet GlobalSetScript;
    //fade
    private Image fadePanel;
    Fade FadeScript;
    //文字送り
    GameObject message;
    Message MessageScript;
    //skipUI
    GameObject skipUI;                  //オブジェクト
    Vector3 skipUIpos;                  //位置
    //bossbar
    GameObject bar_boss;                //ボスのバー
    //敵の初配置情報
    GameObject Dou_World;
    keSetUp keSetUpScript;
    //PC
    GameObject PC;
    PCmotion PCmotionScript;
    Animator animator;
    //カメラ
    GameObject camOya;                  //本体カメラの親
    GameObject target;                  //追従の仕方はfollowTMW_Main.csに
    Camera EVcam01;                     //EVで使うカメラ
    //SE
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
    GameObject kemuriMaker;
    EFkemuri EFkemuriScript;
    /*参照スクリプトの定義ここまで*/

    public GameObject PCprfb;                           //PC役プレハブ
    /// <summary>
    /// Created fresh on each run of the event, and destroyed in RTEV_ushioniRev_End.
    /// </summary>
    GameObject PCRT;                                    //RTで出すPC役
    /// <summary>
    /// Child 7 of PCRT, whose position and rotation Update copies onto PC each frame during the
    /// event.
    /// </summary>
    GameObject woman;                                   //よろめき時のアニメ準備用
    Animation animPCRT;                                 //PC役の自立
    AnimationClip pcClip;                               //PC役のタイムライン
    Animation animCam;                                  //カメラのアニメーション
    AnimationClip camClip1;                             //カメラのタイムライン
    AnimationClip camClip2;                             //カメラのタイムライン
    GameObject uo;                                      //雨女
    Animator animatorUO;                                //雨女のアニメーター
    AudioSource AudioUO;
    CharacterController controllerUO;
    /// <summary>
    /// During the event this object's material alpha is 0 and its MeshCollider is off. It fades in
    /// from 9 s and is forced fully opaque in RTEV_ushioniRev_End. Because sharedMaterial is
    /// changed, every renderer that uses that material changes too.
    /// </summary>
    GameObject VS_BossCol_01;                           //盾
    Renderer VS_BossCol_01Rend;

    GameObject ef_kagami;
    //SE
    public AudioClip SE_BigFoot;                        //足音4

    /// <summary>
    /// Set false when the event starts and true in RTEV_ushioniRev_End. Every timed step except the
    /// skip-icon step returns early once it is true, and End itself runs at most once per event.
    /// </summary>
    bool RTskipFrag_ushioniRev;                         //このフラグトゥルーでｽｷｯﾌﾟが来たことを通知し、処理をスキップする


    /// <summary>
    /// GameObject.Find returns null when no object has the given name, so a missing object makes
    /// the GetComponent call that follows throw.
    /// </summary>
    void Start()
    {
        /*参照スクリプトの取得*/
        GameObject Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        FadeScript = Global_Null.GetComponent<Fade>();
        message = GameObject.Find("message");
        MessageScript = message.GetComponent<Message>();
        skipUI = GameObject.Find("skipUI");
        bar_boss = GameObject.Find("bar_boss");
        //ボス初期設置のために
        Dou_World = GameObject.Find("Dou_World");
        keSetUpScript = Dou_World.GetComponent<keSetUp>();
        //PC
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        animator = PC.GetComponent<Animator>();
        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");
        EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
        //SE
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
        kemuriMaker = GameObject.Find("kemuriMaker");
        EFkemuriScript = kemuriMaker.GetComponent<EFkemuri>();
    }

    void RTEV_ushioniRev()
    {
        /*EVを見ずにこっそり帰られたら何もせず終わる*/
        if (PCmotionScript.ATfrag >= 8)
        {
            return;
        }

        message.SendMessage("mssr", "");                //powerのｽｷｯﾌﾟ処理が乗っ取れるように

        // EVcamfrag 1000 and NowPlayRT 15 are both required by Update's pose sync. End later sets
        // them to 1 and 0, and After sets EVcamfrag to 0.
        GlobalSetScript.EVcamfrag = 1000;               //ﾒｲﾝﾘｾｯﾄ処理を使わないのよ
        PCmotionScript.ATfrag = 0;
        RTskipFrag_ushioniRev = false;                  //擬似ブロック解除
        GlobalSetScript.NowPlayRT = 15;

        // The panel starts fully opaque black and is faded in by the gamenFadeStart call at the
        // end of this method, which hides the repositioning done in between.
        fadePanel.color = new Color(0, 0, 0, 1);

        ef_kagami = GameObject.Find("ef_kagami");
        // Sends efKGModosu to PC only when ef_kagami is away from (0, 100, 0).
        if (ef_kagami.transform.position != new Vector3(0, 100, 0))
        {
            PC.SendMessage("efKGModosu");               //出しっぱリセット
        }

        //enリセット
        GlobalSetScript.enResetFrag = new List<string>() { "gk", "kt", "db", "ks", "mk", "nr", "hm", "jt" };

        //リセットENpos
        Dou_World.SendMessage("SetENposList", "enSetCol_Boss1Rev");

        //VSフラグ
        GlobalSetScript.joutaiList.Add("Battle_Boss1");

        //リセットにより通常雨女が出されているので再設置とその初期設定
        uoSet uoSetScript = Dou_World.GetComponent<uoSet>();
        uoSetScript.uoSetUp();

        uo = GameObject.Find("uo");
        // Activates children 0 to 4 of uo, five in all. This throws if uo has fewer children.
        for (int i = 0; i <= 4; i++)
        {
            uo.gameObject.transform.GetChild(i).gameObject.SetActive(true);
        }
        animatorUO = uo.GetComponent<Animator>();
        AudioUO = uo.GetComponent<AudioSource>();

        //カメラを強制的に雨女にしておく
        GameObject cam_Main = GameObject.Find("Cam_oya/cam_Main");
        CamSwapDou CamSwapDouScript = cam_Main.GetComponent<CamSwapDou>();
        CamSwapDouScript.Boss_kakunin();
        uo.transform.position = new Vector3(54.493f, -12.719f, -12.243f);
        uo.transform.eulerAngles = new Vector3(0, 100, 0);
        uo.transform.localScale = new Vector3(1, 1, 1);
        VS_BossCol_01 = GameObject.Find("VS_BossCol_01");
        VS_BossCol_01Rend = VS_BossCol_01.GetComponent<Renderer>();
        // Sets the shield's alpha to 0 and disables its collider and uo's CharacterController.
        // RTEV_ushioniRev_End re-enables all three.
        VS_BossCol_01Rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 0));
        VS_BossCol_01.GetComponent<MeshCollider>().enabled = false;
        controllerUO = uo.GetComponent<CharacterController>();
        controllerUO.enabled = false;

        //ドウキャラクターたちのエネミーを非表示(yoroke終わりに再表示させる)
        GameObject Dou_ykkb = GameObject.Find("Dou_ykkb");
        GameObject Dou_kabecol = Dou_ykkb.transform.Find("Dou_kabecol").gameObject;
        GameObject Dou_camkabe = Dou_ykkb.transform.Find("Dou_camkabe").gameObject;
        GameObject Dou_01 = Dou_ykkb.transform.Find("Dou_01").gameObject;
        GameObject Dou_02 = Dou_ykkb.transform.Find("Dou_02").gameObject;
        GameObject Dou_03 = Dou_ykkb.transform.Find("Dou_03").gameObject;
        GameObject Dou_04 = Dou_ykkb.transform.Find("Dou_04").gameObject;
        GameObject Dou_05 = Dou_ykkb.transform.Find("Dou_05").gameObject;
        GameObject Dou_06 = Dou_ykkb.transform.Find("Dou_06").gameObject;
        Dou_kabecol.SetActive(false);
        Dou_camkabe.SetActive(false);
        Dou_01.SetActive(false);
        Dou_02.SetActive(false);
        Dou_03.SetActive(false);
        Dou_04.SetActive(false);
        Dou_05.SetActive(false);
        Dou_06.SetActive(false);

        animator.SetInteger("nowKey", 0);

        // Hides the renderers of PC children 0 to 6, seven in all. RTEV_ushioniRev_End turns back
        // on a subset that depends on kamen_ON.
        for (int i = 0; i <= 6; i++)
        {
            GameObject PCchild = PC.gameObject.transform.GetChild(i).gameObject;

            PCchild.GetComponent<Renderer>().enabled = false;
        }

        // Unity names instances with a "(Clone)" suffix, and the rename sets the name back to the
        // prefab's name.
        PCRT = (GameObject)Instantiate(PCprfb);
        PCRT.name = PCprfb.name;
        animPCRT = PCRT.GetComponent<Animation>();
        woman = PCRT.transform.GetChild(7).gameObject;

        GameObject PC1 = PCRT.transform.GetChild(6).gameObject;
        PC1.GetComponent<Renderer>().enabled = false;

        keSetUpScript.kaeruKataPCRT();

        // If the path is wrong, Resources.Load returns null, the as-cast keeps it null, and
        // reading pcClip.name on the next line throws.
        pcClip = Resources.Load("RT/ushioniRev/RT_ushioniRev") as AnimationClip;

        animPCRT.AddClip(pcClip, pcClip.name);

        animCam = GetComponent<Animation>();
        camClip1 = Resources.Load("RT/ushioniRev/camTemp_RT_ushioniRev1") as AnimationClip;
        camClip2 = Resources.Load("RT/ushioniRev/camTemp_RT_ushioniRev2") as AnimationClip;
        animCam.AddClip(camClip1, camClip1.name);
        animCam.AddClip(camClip2, camClip2.name);
        // Camera clip 1 starts here. Clip 2 is started only by the public RTEV_ushioniRev2. FOV 35
        // stays in place until RTEV_ushioniRev_After sets it to 45.
        animCam.Play(camClip1.name);
        EVcam01.fieldOfView = 35f;

        animPCRT.Play(pcClip.name);

        animatorUO.applyRootMotion = true;
        animatorUO.SetTrigger("uoGoUshioniRev");

        BGMloopScript.BGMstop();
        FadeScript.gamenFadeStart("IN", "Black");

        //skipUIを見せる
        Invoke("RTEV_ushioniRev_skipIcon", 1.1f);
        //キーーン着地
        Invoke("RTEV_Boss1chakuchiRev", 2f);
        //足音インターバル用タイマー始動
        Invoke("RTEV_setTimer_ushioniRev", 5.566f);
        //足音インターバル用タイマー終了
        Invoke("RTEV_delTimer_ushioniRev", 8.1f);
        //重量感出し、ボスチャレンジへの期待値up
        Invoke("RTEV_Boss1unariRev", 8.833f);
        //ボスのレイヤーor当たり判定onの直前で盾をだにゅんとだす
        Invoke("RTEV_BossCol1FadeONRev", 9f);
    }//_RTEV_ushioniRev()

    void RTEV_ushioniRev_skipIcon()
    {
        skipUIpos = skipUI.transform.position;
        // Moves skipUI on screen at x -91.09. RTEV_ushioniRev_End moves it back to -86.76.
        skipUIpos.x = -91.09f;
        skipUI.transform.position = skipUIpos;

        MEplayScript.MEintro("ME_toujyou", "nashi", 0, 0.51f);
    }//_RTEV_ushioniRev_skipIcon()

    void RTEV_Boss1chakuchiRev()
    {
        if (RTskipFrag_ushioniRev == true)
        {
            return;
        }
        string kemuriName = "uo_chakuchiRev";
        Vector3 instpos = new Vector3(55.12f, -16.48f, -11.04f);

        float dir = 45f;
        // Spawns the landing smoke at a fixed point with direction 45 through EFkemuri.
        EFkemuriScript.cloneKemuri(kemuriName, instpos, dir);

        eventSE1Script.playSE_EV("NoLayer", "SE_dosunL", 0.63f);
    }//_RTEV_Boss1chakuchiRev()


    public void RTEV_ushioniRev2()
    {
        if (RTskipFrag_ushioniRev == true)
        {
            return;
        }
        animCam.Play(camClip2.name);
    }//_RTEV_ushioniRev2()

    void RTEV_setTimer_ushioniRev()
    {
        if (RTskipFrag_ushioniRev == true)
        {
            return;
        }
        // Repeats every 0.6 s, starting 0.6 s after 5.566. The steps land at about 6.166, 6.766,
        // 7.366 and 7.966, and the 8.1 cancel stops the next one, so four footsteps play.
        InvokeRepeating("RTEV_ashiOto_ushioniRev", 0.6f, 0.6f);
    }//_RTEV_setTimer_ushioniRev()

    void RTEV_ashiOto_ushioniRev()
    {
        if (RTskipFrag_ushioniRev == true)
        {
            return;
        }
        // Plays on uo's own AudioSource at full volume scale.
        AudioUO.PlayOneShot(SE_BigFoot, 1f);
    }//_RTEV_ashiOto_ushioniRev()

    void RTEV_delTimer_ushioniRev()
    {
        if (RTskipFrag_ushioniRev == true)
        {
            return;
        }
        CancelInvoke("RTEV_ashiOto_ushioniRev");
    }//_RTEV_delTimer_ushioniRev

    void RTEV_Boss1unariRev()
    {
        if (RTskipFrag_ushioniRev == true)
        {
            return;
        }
        eventSE1Script.playSE_EV("OFF", "SE_unari_uo", 0.59f);
    }//_RTEV_Boss1unariRev()

    void RTEV_BossCol1FadeONRev()
    {
        if (RTskipFrag_ushioniRev == true)
        {
            return;
        }
        // Starts the coroutine by name. CancelInvoke does not stop it.
        StartCoroutine("RTEV_BossCol1FadeRevCor");
    }//_RTEV_BossCol1FadeONRev()

    /// <summary>
    /// The skip check happens only on entry. If End sets alpha to 1 mid-fade, the loop condition
    /// fails on its next check and the coroutine finishes.
    /// </summary>
    IEnumerator RTEV_BossCol1FadeRevCor()
    {
        if (RTskipFrag_ushioniRev == true)
        {
            yield break;
        }
        //半透明0をセットしてから
        VS_BossCol_01Rend.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 0);

        // Adds 0.025 alpha per fixed step, so about 40 steps are needed. At Unity's default 0.02 s
        // step that is roughly 0.8 s.
        while (VS_BossCol_01Rend.sharedMaterial.color.a < 1)
        {
            VS_BossCol_01Rend.sharedMaterial.color += new Color(0, 0, 0, 0.025f);
            yield return new WaitForFixedUpdate();
        }
        // Color addition does not clamp and float steps may overshoot or undershoot 1, so the
        // final value is set exactly.
        VS_BossCol_01Rend.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 1);

        yield break;
    }//_RTEV_BossCol1FadeRevCor()



    public void RTEV_ushioniRev_End()
    {
        if (RTskipFrag_ushioniRev == true)
        {
            return;
        }

        CancelInvoke();
        fadePanel.color = new Color(0, 0, 0, 1);

        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -86.76f;
        skipUI.transform.position = skipUIpos;

        MessageScript.serifuKesu();
        // Blocks every later timed step and any second call of this method.
        RTskipFrag_ushioniRev = true;
        GlobalSetScript.NowPlayRT = 0;      //スキップだとここ外すだけで大丈夫かと

        animPCRT = PCRT.GetComponent<Animation>();
        animCam = GetComponent<Animation>();

        /*使い終わったアニメーションの解消*/
        animCam.RemoveClip("camTemp_RT_ushioniRev1");
        animCam.RemoveClip("camTemp_RT_ushioniRev2");
        animPCRT.RemoveClip("RT_ushioniRev");

        camClip1 = null;
        camClip2 = null;
        pcClip = null;
        //camClip unload
        Resources.UnloadAsset(camClip1);
        Resources.UnloadAsset(camClip2);
        Resources.UnloadAsset(pcClip);

        Resources.UnloadUnusedAssets();

        GlobalSetScript.EVcamfrag = 1;
        Destroy(PCRT);
        /*後処理ここから*/

        if (GlobalSetScript.joutaiList.Contains("kamen_ON"))
        {
            for (int i = 0; i <= 5; i++)
            {
                GameObject PCchild = PC.gameObject.transform.GetChild(i).gameObject;

                PCchild.GetComponent<Renderer>().enabled = true;

            }
            GameObject PC1 = PC.transform.GetChild(6).gameObject;
            PC1.GetComponent<Renderer>().enabled = false;
        }
        else
        {
            GameObject PC0 = PC.transform.GetChild(0).gameObject;
            PC0.GetComponent<Renderer>().enabled = false;
            for (int i = 1; i <= 6; i++)
            {
                GameObject PCchild = PC.gameObject.transform.GetChild(i).gameObject;

                PCchild.GetComponent<Renderer>().enabled = true;

            }
        }

        keSetUpScript.kaeruKataPC();        //↑↑の処理の後にこれ入れないとヤバそうだったので


        animator.SetInteger("nowKey", 0);

        animatorUO.applyRootMotion = false;
        animatorUO.SetTrigger("uoGoIdl");

        // Fixed starting places for the fight: PC faces -85 degrees and uo faces 95 degrees.
        PC.transform.position = new Vector3(63.56f, -15.65f, -14f);
        PC.transform.eulerAngles = new Vector3(0, -85, 0);
        uo.transform.position = new Vector3(58f, -15.5f, -14.1f);
        uo.transform.eulerAngles = new Vector3(0, 95, 0);


        // Snaps the camera parent straight to the follow target so the fade-in shows no camera
        // travel.
        camOya.transform.position = target.transform.position;

        /*盾表示*/
        VS_BossCol_01Rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1));
        VS_BossCol_01.GetComponent<MeshCollider>().enabled = true;
        controllerUO.enabled = true;

        // The panel stays black for one second before RTEV_ushioniRev_After fades it in.
        Invoke("RTEV_ushioniRev_After", 1f);

    }//_RTEV_ushioniRev_End()




    /// <summary>
    /// Runs one second after End. It resets the FOV from the cutscene's 35 to 45, stops event sound
    /// and ME, shows the boss bar and starts the battle BGM before fading in.
    /// </summary>
    void RTEV_ushioniRev_After()
    {
        EVcam01.fieldOfView = 45f;
        eventSE1Script.EventSEstop();
        Event_SE1.GetComponent<AudioSource>().volume = 1;   //キーーンを止めると音量０で止まるので僅かに残して次からも音量１で固定
        MEloopScript.MEstop();

        /*BOSS BAR*/
        Vector3 barPos = bar_boss.transform.position;
        // Places the bar at y -5.45 with scale 1. BossBar_ON is appended without a duplicate
        // check.
        barPos.y = -5.45f;
        bar_boss.transform.position = barPos;
        bar_boss.transform.localScale = new Vector3(1, 1, 1);
        GlobalSetScript.joutaiList.Add("BossBar_ON");

        /*BGM*/
        BGMloopScript.BGMstop();
        BGMplayScript.BGMintro("BGM_galaxy1", "BGM_galaxy2", 0, 0.47f);

        /*フェードイン*/
        GlobalSetScript.EVcamfrag = 0;
        FadeScript.gamenFadeStart("IN", "Black");
    }//_RTEV_ushioniRev_After()



    void Update()
    {
        if (GlobalSetScript.NowPlayRT != 15)
        {
            return;
        }
        if (GlobalSetScript.EVcamfrag == 1000)
        {
            /*PCを移動させながらシンクロさせる*/
            PC.transform.position = woman.transform.position;
            PC.transform.eulerAngles = woman.transform.eulerAngles;
        }
    }// _Update()
}
