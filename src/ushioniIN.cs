/*
 * Runs a scripted boss-entrance cutscene: a clone of the player prefab plays a loaded animation
 * while timers drive the camera, the creature "uo", dust, sounds, music, the screen fade and scene
 * blockers. Start caches scene objects found by name, and RTEV_ushioniIN1 sets the shared
 * GlobalSet flags (EVcamfrag 1000, NowPlayRT 7), spawns the clone, loads clips and schedules the
 * timed steps with Invoke. While both flags hold, Update pins the real PC to a bone of the clone.
 * The public RTEV_ushioniIN2 and RTEV_ushioniIN_End are called from outside this class.
 * RTEV_ushioniIN_End tears the scene down and sets the skip flag so that most late callbacks
 * return early, and one second later RTEV_ushioniIN_After restores the camera, music, boss bar and
 * name plate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Rewired;

public class ushioniIN : MonoBehaviour {

    /// <summary>
    /// References below are filled once in Start through GameObject.Find and GetComponent, so each
    /// named object must exist when Start runs or the lookup chain throws.
    /// </summary>
    private GlobalSet GlobalSetScript;
    private CheckON CheckONScript;
    private Image fadePanel;                            //フェードパネルです。これを色を付けて表示したりしなかったり。
    private Fade FadeScript;
    private GameObject message;                         //PCのセリフを表示するやつ。☆するやつです。
    private Message MessageScript;
    private GameObject skipUI;                          //「スキップ」の案内UI(テキスト)
    private Vector3 skipUIpos;                          //UI移動のベクトルが入る
    private GameObject bar_boss;                        //ボス戦のHPBAR
    private GameObject PC;
    private PCmotion PCmotionScript;
    private Animator animator;
    private GameObject camOya;
    private GameObject target;
    private Camera EVcam01;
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
    private GameObject kemuriMaker;                     //土煙を作成するマネージャ
    private EFkemuri EFkemuriScript;                    //土煙マネージャのスクリプト

	/// <summary>
	/// Cloned in RTEV_ushioniIN1 into PCRT; that clone is destroyed again in RTEV_ushioniIN_End.
	/// </summary>
	public GameObject PCprfb;						    //PCプレハブをアサインしておく-01
	private GameObject PCRT;                            //RTしくくんたつPCクローン
    /// <summary>
    /// Child index 7 of the clone; Update copies its position and rotation onto the real PC every
    /// frame during the cutscene.
    /// </summary>
    private GameObject woman;                           //女性のポジションボーン
    private Animation animPCRT;						    //RTしくくんたつPCのアニメーション
	private AnimationClip pcClip;					    //PCしくくんたつ再生中の演出
	private Animation animCam;					        //RTReverseしくくんたつで使うカメラのアニメーション
	private AnimationClip camClip1;				        //しくくんたつ演出のカメラワーク１つめ
	private AnimationClip camClip2;				        //しくくんたつ演出のカメラワーク２つめ
	/// <summary>
	/// Looked up in RTEV_ushioniIN1 rather than in Start, then reused by RTEV_ushioniIN_End to park
	/// the creature.
	/// </summary>
	private GameObject uo;						        //うおスクリプト用。止まらせるため
	private Animator animatorUO;				        //うおのアニメーター
	private AudioSource AudioUO;				        //うおのオーディオソース。足音を爆音で出すため

    private GameObject VS_BossCol_01;
    private Renderer VS_BossCol_01Rend;					//向こう側にあるうおに反応するロックオンスコープです。演出でちらっと見えるの。
    private GameObject ef_kagami;               //デバッグ用、うおが立ち終わったら鏡から撤去するためのやつ

	public AudioClip SE_BigFoot;				        //うおの足音

    /// <summary>
    /// Reset to false when the cutscene starts and set to true in RTEV_ushioniIN_End; most timed
    /// callbacks and the public entry points return at once while it is true, so late Invoke calls
    /// and a second End call do nothing.
    /// </summary>
    private bool RTskipFrag_ushioniIN;			        //このRTの強制終了用

	void Start () {
        //外部スクリプトを掘る
        GameObject Global_Null = GameObject.Find("Global_Null");
        GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
        CheckONScript = Global_Null.GetComponent<CheckON>();
        fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
        FadeScript = Global_Null.GetComponent<Fade>();
        message = GameObject.Find("message");
        MessageScript = message.GetComponent<Message>();
        skipUI = GameObject.Find("skipUI");
        bar_boss = GameObject.Find("bar_boss");
        PC = GameObject.Find("PC");
        PCmotionScript = PC.GetComponent<PCmotion>();
        animator = PC.GetComponent<Animator>();
        camOya = GameObject.Find("Cam_oya");
        target = GameObject.Find("FollowTarget");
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
        kemuriMaker = GameObject.Find("kemuriMaker");
        EFkemuriScript = kemuriMaker.GetComponent<EFkemuri>();
    }

    //ushioniINの演出------------------------------------------------------------------

    void RTEV_ushioniIN1(){
        //効果音を消す
	    message.SendMessage("mssr", string.Empty);

        // Together with NowPlayRT 7 below, this value is what Update checks before pinning the PC
        // to the clone.
        GlobalSetScript.EVcamfrag = 1000;       //カメラを演出用にする
		PCmotionScript.ATfrag = 0;              //PCは動けなくする
		RTskipFrag_ushioniIN = false;           //スキップ判定は消しておく
        GlobalSetScript.NowPlayRT = 7;          //現在動いてるRTは７番だよ
        //画面を黒塗りにする
		fadePanel.color = new Color(0f, 0f, 0f, 1f);

        ef_kagami = GameObject.Find("ef_kagami");
        // Vector3 inequality in Unity is approximate, so the mirror counts as parked only when it
        // sits at about (0,100,0); anywhere else the PC is told to put it back.
        if (ef_kagami.transform.position != new Vector3(0, 100, 0))
        {
            PC.SendMessage("efKGModosu");           //PCの子としてつけてた鏡を元に戻す（親と座標が別に設定されているため）
        }

        //うお君外観チェック
		uo = GameObject.Find("uo");
		// Enables children 0 through 4 (five objects); uo needs at least five children or GetChild
		// throws.
		for(int i = 0; i <= 4; i++){
			uo.gameObject.transform.GetChild(i).gameObject.SetActive(true);
		}
		animatorUO = uo.GetComponent<Animator>();
        AudioUO = uo.GetComponent<AudioSource>();
		// The pose is written straight to the transform, so RTEV_ushioniIN_End has to set position
		// and rotation again afterwards.
		uo.transform.position = new Vector3(3.5534f, 3.0614f, -24.5857f);					//謎に外部スクリプトを使わず変形させてるため、このままだと先々で動かなくなります。
		uo.transform.eulerAngles = new Vector3(0, -60, 0);
		uo.transform.localScale = new Vector3(1, 1, 1);

        //向こう側それっぽい敷居のメッシュをOFFにしておく
        VS_BossCol_01 = GameObject.Find("VS_BossCol_01");
        VS_BossCol_01Rend = VS_BossCol_01.GetComponent<Renderer>();
        // sharedMaterial changes the material asset itself, so alpha 0 hides every renderer that
        // shares it, not just this one.
        VS_BossCol_01Rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 0f));
        VS_BossCol_01.GetComponent<MeshCollider>().enabled = false;

        //一応エリア外にもう一回出て来れないように外よけも入れておく（BGM調整があるため残しておく）
		GameObject ykkb = GameObject.Find("ykkb");
		// Transform.Find returns null for a missing child, and the .gameObject access then throws,
		// so ykkb must have all five of these children.
		GameObject kabecol = ykkb.transform.Find("kabecol").gameObject;
		GameObject camkabe = ykkb.transform.Find("camkabe").gameObject;
		GameObject Out_00 = ykkb.transform.Find("Out_00").gameObject;
		GameObject Out_omt = ykkb.transform.Find("Out_omt").gameObject;
		GameObject Out_ura = ykkb.transform.Find("Out_ura").gameObject;
		kabecol.SetActive(false);
		camkabe.SetActive(false);
		Out_00.SetActive (false);
		Out_omt.SetActive (false);
		Out_ura.SetActive (false);

        //閉じ込められているポーズを解除。
        animator.SetInteger("nowKey", 0);

        //装備は解除しておく
        for (int i = 0; i <= 6; i++)
        {
            // Hides the renderers of children 0 through 6, seven in all; each child needs a
            // Renderer or this line throws.
            GameObject WepChild = PC.gameObject.transform.GetChild(i).gameObject;
            WepChild.GetComponent<Renderer>().enabled = false;
        }
		//しくくんたつ演出に使う別PCの取得
		PCRT = Instantiate(PCprfb);									//PCプレハブをPCRTに取得する
		// Instantiate appends "(Clone)" to the name; copying the prefab name keeps the clone's
		// name equal to the prefab's.
		PCRT.name = PCprfb.name;									//名前もPCプレハブと同じにする
		animPCRT = PCRT.GetComponent<Animation> ();					//animationPCRTにアニメーションを入れる
        woman = PCRT.gameObject.transform.GetChild(7).gameObject;   //女性ポジションボーンの取得
        // On the clone the equipment is child 6, while child 7 is the bone used by Update.
        GameObject WepRT = PCRT.gameObject.transform.GetChild(6).gameObject;    //クローンの装備品はOFFにしておきます。
        WepRT.GetComponent<Renderer>().enabled = false;

		//しくくんたつRT本体の取得
		pcClip = Resources.Load("RT/ushioniIN/RT_ushioniIN") as AnimationClip;//pcClipにAnimationClipを取得
		animPCRT.AddClip(pcClip, pcClip.name);

		//カメラのアニメーションの取得
		animCam = GetComponent<Animation>();						//animationCamにアニメーションを入れる.非staticのため、このスクリプトを入れたスクリプト側からの取得
    	camClip1 = Resources.Load("RT/ushioniIN/camTemp_RT_ushioniIN1") as AnimationClip;//camClip1に対象のアニメーションを入れる
    	camClip2 = Resources.Load("RT/ushioniIN/camTemp_RT_ushioniIN2") as AnimationClip;//camClip2に対象のアニメーションを入れる
    	animCam.AddClip(camClip1, camClip1.name);
    	animCam.AddClip(camClip2, camClip2.name);
    	// The first camera take starts now; the second starts only when RTEV_ushioniIN2 is called.
    	animCam.Play(camClip1.name);

        //カメラの画角もちょっとズームにしておく
        EVcam01.fieldOfView = 35f;

        //PCとカメラの演出を始める
        animPCRT.Play(pcClip.name);
		animatorUO.applyRootMotion = true;													//ルートモーションを使用する設定にします

        //うおの足音再生を始める
        animatorUO.SetTrigger("uoGoUshioniIN");

        //BGMをしくくんたつ演出用のにする
        BGMloopScript.BGMstop();
        MEplayScript.MEintro("ME_toujyou","nashi", 0, 0.51f);

		//フェードアウトを始める
		FadeScript.gamenFadeStart("IN", "Black");

        //うお君のゴール地点：2.55f, -0.9f, -25.5f
		Invoke("RTEV_Boss1chakuchi", 1f);        //土煙演出

        //スキップアイコンをうおの右側に移動させる
		Invoke("RTEV_ushioniIN_skipIcon", 1.5f);

        //複数回足音が鳴る演出
        Invoke("RTEV_setTimer_ushioniIN", 4.566f);
        Invoke("RTEV_delTimer_ushioniIN", 7.1f);

        //うおの登場時の効果音
        Invoke("RTEV_Boss1unari", 7.833f);
        
        //向こう側に見えるやつが表示される演出
        Invoke("RTEV_BossCol1FadeON", 8f);
	}

    void RTEV_ushioniIN_skipIcon()
    {
        // The skip flag is not checked here; RTEV_ushioniIN_End moves x back to -86.76.
        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -91.09f;
        skipUI.transform.position = skipUIpos;
    }

    void RTEV_Boss1chakuchi()
    {
	    if (RTskipFrag_ushioniIN == true)
	    {
	    	return;
	    }

        string kmname = "uo_chakuchi";
        // Same point as the creature's landing goal, so the dust appears under it.
        Vector3 kmpos = new Vector3(2.55f, -0.9f, -25.5f);
        float kmdeg = 45f;
    	EFkemuriScript.cloneKemuri(kmname, kmpos, kmdeg);
        eventSE1Script.playSE_EV("NoLayer", "SE_dosunL", 0.63f);
    }

	void RTEV_setTimer_ushioniIN(){
	    if (RTskipFrag_ushioniIN == true)
	    {
	    	return;
	    }

        // Repeats every 0.6 s until RTEV_delTimer_ushioniIN or the CancelInvoke in
        // RTEV_ushioniIN_End stops it.
        InvokeRepeating("RTEV_ashiOto_ushioniIN", 0.6f, 0.6f);
	}

	void RTEV_ashiOto_ushioniIN(){
	    if (RTskipFrag_ushioniIN == true)
	    {
	    	return;
	    }

        AudioUO.PlayOneShot(SE_BigFoot);
	}

	void RTEV_delTimer_ushioniIN(){
	    if (RTskipFrag_ushioniIN == true)
	    {
	    	return;
	    }

        // Cancels only the footstep repeat; the other pending Invoke calls keep their times.
        CancelInvoke("RTEV_ashiOto_ushioniIN");
	}

	void RTEV_Boss1unari(){
	    if (RTskipFrag_ushioniIN == true)
	    {
	    	return;
	    }

        eventSE1Script.playSE_EV("OFF", "SE_unari_uo", 0.59f);
	}

	void RTEV_BossCol1FadeON(){
	    if (RTskipFrag_ushioniIN == true)
	    {
	    	return;
	    }

        StartCoroutine("RTEV_BossCol1FadeCor");
    }

    /// <summary>
    /// Raises alpha from 0 by 0.025 each physics step, so it reaches 1 after about 40 FixedUpdate
    /// ticks; Material.color writes the same "_Color" property that RTEV_ushioniIN1 set to alpha 0.
    /// </summary>
    IEnumerator RTEV_BossCol1FadeCor()
    {
	    if (RTskipFrag_ushioniIN == true)
	    {
	    	yield break;
	    }

        VS_BossCol_01Rend.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 0f);
        while (VS_BossCol_01Rend.sharedMaterial.color.a < 1f)
        {
            VS_BossCol_01Rend.sharedMaterial.color += new Color(0f, 0f, 0f, 0.025f);
            yield return new WaitForFixedUpdate();
        }
        // Snaps alpha to exactly 1, since repeated float additions can stop slightly above 1.
        VS_BossCol_01Rend.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 1f);
    }

	/// <summary>
	/// Switches the camera to its second take; it does nothing once the skip flag is set.
	/// </summary>
	public void RTEV_ushioniIN2(){					//カメラ動かしはじめ
	    if (RTskipFrag_ushioniIN == true)
	    {
	    	return;
	    }

        animCam.Play(camClip2.name);
	}

	public void RTEV_ushioniIN_End(){				//終了処理
	    if (RTskipFrag_ushioniIN == true)
	    {
	    	return;
	    }
        // With no argument this cancels every pending Invoke on this component, including the
        // footstep repeat; the Invoke of RTEV_ushioniIN_After further down is scheduled afterwards
        // and still runs.
        CancelInvoke();                 //ここに来たらinvoke処理は一応きっておく（スキップ時のバグ抑制用）

        //画面を黒塗りにする。演出中と展開の瞬間がかぶるので、黒背景から戻します。
		fadePanel.color = new Color(0f, 0f, 0f, 1f);

        //スキップアイコンを元に戻す
        skipUIpos = skipUI.transform.position;
        skipUIpos.x = -86.76f;
        skipUI.transform.position = skipUIpos;

        //セリフは消しておく
        MessageScript.serifuKesu();

        //スキップした後から来たら何もしない
		RTskipFrag_ushioniIN = true;


        // Leaving 7 makes Update stop copying the clone bone onto the PC before the clone is
        // destroyed.
        GlobalSetScript.NowPlayRT = 0;  //再生中のRTは０番だよ

		//ここからしくくんたつ演出の後片づけ。
		animPCRT = PCRT.GetComponent<Animation>();		//animationPCRTにアニメーションを入れる
 
		animCam = GetComponent<Animation>();							//animationCamにアニメーションを入れる.非staticのため、このスクリプトを入れたスクリプト側から取得すること
        
	    // Clips were added under their asset names, so these strings must match the loaded asset
	    // names.
	    animCam.RemoveClip("camTemp_RT_ushioniIN1");
	 	animCam.RemoveClip("camTemp_RT_ushioniIN2");

		animPCRT.RemoveClip("RT_ushioniIN");

	 	camClip1 = null;
		camClip2 = null;
	    pcClip = null;

		Resources.UnloadAsset(camClip1);
		Resources.UnloadAsset(camClip2);
		Resources.UnloadAsset(pcClip);
        Resources.UnloadUnusedAssets();

        //カメラを通常ルーチンに戻す
        GlobalSetScript.EVcamfrag = 1;

        //PCの取得
		PCmotionScript.ATfrag = 1;                      //PCが動けるようになります
		// Destroy takes effect at the end of the frame; Update no longer reads woman because
		// NowPlayRT is already 0.
		Destroy(PCRT);									//不要になったPCクローンを削除します

        //外見をPCに戻す
        if (GlobalSetScript.joutaiList.Contains("kamen_ON"))    //仮面すがたの場合
        {
            for (int i = 0; i <= 5; i++)
            {
                GameObject WepChild = PC.gameObject.transform.GetChild(i).gameObject;
                WepChild.GetComponent<Renderer>().enabled = true;
            }
            GameObject MaskChild = PC.gameObject.transform.GetChild(6).gameObject;
            MaskChild.GetComponent<Renderer>().enabled = false;
        }
        else                                                    //お面盗られてた場合（従者のまま、お面落とした場合）
        {
            GameObject MaskChild = PC.gameObject.transform.GetChild(0).gameObject;
            MaskChild.GetComponent<Renderer>().enabled = false;

            for (int i = 1; i <= 6; i++)
            {
                GameObject WepChild = PC.gameObject.transform.GetChild(i).gameObject;
                WepChild.GetComponent<Renderer>().enabled = true;
            }
        }


        //PCのポジションを調整（仮面PCが所定位置に移動していない場合があるので、ゲーム進行上、座標が不動であるオブジェクトの移動とします。
		animator.SetInteger("nowKey", 0);				//閉じ込められているポーズを解除します。
		// Turns root motion off again so the fixed position set below is not moved further by the
		// animator.
		animatorUO.applyRootMotion = false;				//PCを動かすのに必要なルートモーションを消します
		animatorUO.SetTrigger("uoGoIdl");				//PCが演出中に動くための動きを止めます

        //とりあえずだいたいの場所（2020/2/21s記）
        PC.transform.position = new Vector3(-4.4f, 0.02f, -18.54f);        //PCを移動して、PCが作った土煙に影響ないようにする
        PC.transform.eulerAngles = new Vector3(0, 125, 0);                  //決めた場所に移動したPCを定位置っぽく回転する
        //うおを立ち姿の場所に戻す
        uo.transform.position = new Vector3(0.276f, 0.08f, -22.694f);
        uo.transform.eulerAngles = new Vector3(0, -55, 0);

        //カメラ元をPCへ送還
        camOya.transform.position = target.transform.position + new Vector3(-0.5f, 0f, 0f);

        //シャットがくるやつもちゃんと見えるようにする
        VS_BossCol_01Rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1f));
        VS_BossCol_01.GetComponent<MeshCollider>().enabled = true;


        // The rest of the restore runs one second later, after the screen has been blacked out
        // above.
        Invoke("RTEV_ushioniIN_After", 1f);
    }

    void RTEV_ushioniIN_After()
    {
        // Returns the field of view from the 35 used during the cutscene.
        EVcam01.fieldOfView = 45f;
        eventSE1Script.EventSEstop();
        AudioSource AudioEvent_SE1 = Event_SE1.GetComponent<AudioSource>();
        AudioEvent_SE1.volume = 1f;                             //SEのバグを解決

        MEloopScript.MEstop();

        //ボス戦のHPBAR表示。ついでに画像も入れ替える。
        Vector3 pos = bar_boss.transform.position;
        // Moves the boss HP bar to y -5.45 at scale 1 and records "BossBar_ON" in the shared state
        // list.
        pos.y = -5.45f;
        bar_boss.transform.position = pos;
        bar_boss.transform.localScale = new Vector3(1,1,1);
        GlobalSetScript.joutaiList.Add("BossBar_ON");

        //うおの名前札を表示する
        Vector3 setPos = new Vector3(-336.25f, 7.5f, 0);
        Vector3 setSize = new Vector3(420, 262.5f, 1);
        // LangN 0 to 3 picks the name-plate variant; any other value shows no plate.
        switch (GlobalSetScript.LangN){
            case 0:
                CheckONScript.otherhyouji("nafuda_uo", setPos, setSize);
                break;
            case 1:
                CheckONScript.otherhyouji("nafuda_uo_E", setPos, setSize);
                break;
            case 2:
                CheckONScript.otherhyouji("nafuda_uo_H", setPos, setSize);
                break;
            case 3:
                CheckONScript.otherhyouji("nafuda_uo_C", setPos, setSize);
                break;
        }

        //BGMも切り替える
        BGMloopScript.BGMstop();
        BGMplayScript.BGMintro ("BGM_galaxy1","BGM_galaxy2", 0, 0.47f);

        //戻ってこれたようにする
        GlobalSetScript.EVcamfrag = 0;

        //画面を回復する
		FadeScript.gamenFadeStart("IN", "Black");

        // The name plate stays up for 4 s and is then removed with CheckON.otherKesu.
        Invoke("ushioni_nafudaKesu", 4f);
    }

    //名前札をけす
    void ushioni_nafudaKesu()
    {
        CheckONScript.otherKesu();
    }

	//ここからしくくんたつ演出のプレイヤー操作関係-------------------------------------------------
	void Update(){
		// Does nothing unless this cutscene is the one running (NowPlayRT 7).
		if (GlobalSetScript.NowPlayRT != 7)         //７番RTが動いてない間は更新しないよ
		{
			return;
		}
		if (GlobalSetScript.EVcamfrag == 1000)      //ちゃんと動いていたら
		{
        	// woman is set in RTEV_ushioniIN1, so this runs only after that call has spawned the
        	// clone.
        	PC.transform.position = woman.transform.position;            //毎ターン、子PCのポジションに合わせるようにしておきます
        	PC.transform.eulerAngles = woman.transform.eulerAngles;      //毎ターン、子PCのrotationに合わせるようにしておきます
		}
    }
}
