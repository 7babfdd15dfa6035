/*
 * Runs a scripted cutscene that starts from Start when the global state list holds "Battle_Boss2".
 * It hides the player's renderers, spawns a copy of a prefab with its own Animation clip, plays
 * camera clips on this object and moves a second character into place, then schedules timed
 * effects with Invoke. While NowPlayRT is 17 and EVcamfrag is 1000, Update moves the hidden player
 * onto a child of the copy every frame. Two public methods are called from outside: RTEV_suikoRev2
 * switches to the second camera clip, and RTEV_suikoRev_End takes the scene down. One second after
 * RTEV_suikoRev_End, RTEV_suikoRev_After starts the boss music and shows the boss bar.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class suikoRev : MonoBehaviour
{
	private GlobalSet GlobalSetScript;
	
	private Image fadePanel;
	private Fade FadeScript;

	private GameObject message;
	private Message MessageScript;
	
	private GameObject skipUI;
	/// <summary>
	/// Scratch copy of the skip icon's position, because transform.position returns a struct that
	/// has to be written back after x is changed.
	/// </summary>
	private Vector3 skipUIpos;
	private GameObject bar_boss;

	private GameObject Dou_World;
	private keSetUp keSetUpScript;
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
	private GameObject Event_SE2;
	private eventSE eventSE2Script;
	private GameObject shibukiMaker;
	private EFshibuki EFshibukiScript;

	public GameObject PCprfb;
	/// <summary>
	/// Instance spawned for each run and destroyed in RTEV_suikoRev_End; its child 7 supplies the
	/// pose that Update copies onto the player.
	/// </summary>
	private GameObject PCRT;
	private GameObject woman;
	private Animation animPCRT;
	private AnimationClip pcClip;
	private Animation animCam;
	private AnimationClip camClip1;
	private AnimationClip camClip2;
	
        private GameObject sk;
	private GameObject sk_Rot;
	private Animator animatorSK;
	
	private GameObject VS_BossCol_02;
	private Renderer VS_BossCol_02Rend;
	
	private GameObject ef_kagami;

	/// <summary>
	/// False while the scene plays and set true by RTEV_suikoRev_End. The splash, sound and fade
	/// callbacks and both public methods return at once when it is true; the skip icon callback and
	/// RTEV_suikoRev_After do not check it.
	/// </summary>
	private bool RTskipFrag_suikoRev;
	
	void Start ()
	{
		//参照取得

		GameObject gObject = GameObject.Find("Global_Null");
		GlobalSetScript = gObject.GetComponent<GlobalSet>();
		
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		FadeScript = gObject.GetComponent<Fade>();
		
		message = GameObject.Find("message");
		MessageScript = message.GetComponent<Message>();
		
		skipUI = GameObject.Find("skipUI");
		
		bar_boss = GameObject.Find("bar_boss");
		
		Dou_World = GameObject.Find("Dou_World");
		keSetUpScript = Dou_World.GetComponent<keSetUp>();
		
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
		Event_SE2 = GameObject.Find("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE>();
		
		shibukiMaker = GameObject.Find("shibukiMaker");
		EFshibukiScript = shibukiMaker.GetComponent<EFshibuki>();

		// This is the only entry point to the cutscene; if the state is absent, nothing is set up
		// and Update keeps returning early.
		if(GlobalSetScript.joutaiList.Contains("Battle_Boss2"))
		{
			RTEV_suikoRev1();
		}
	}

	void RTEV_suikoRev1() //RT_エチェリ初邂逅
	{
		//鏡消去
		message.SendMessage("mssr",string.Empty);
		
		//基本
		GlobalSetScript.EVcamfrag = 1000;
		// 1000 is the value Update checks before moving the player; RTEV_suikoRev_End sets it to 1
		// and RTEV_suikoRev_After sets it to 0.
		PCmotionScript.ATfrag = 0;
	
		//演出用
		RTskipFrag_suikoRev = false;
		// 17 lets Update run its body; RTEV_suikoRev_End resets it to 0.
		GlobalSetScript.NowPlayRT = 17;
		
		//背景
		fadePanel.color = new Color(0f,0f,0f,1f);
	
		//炎R地形ENリセットを登録
		GlobalSetScript.enResetFrag = new List<string>
		{
			"gk","kt","db",
			"ks","mk","nr",
			"hm","jt"
		};
		//炎解放(地形Ver)
		Dou_World.SendMessage("SetENposList","enSetCol_Boss2Rev");

		//キャラ参照取得
			//スイコ
		sk = GameObject.Find("sk");
		// Needs sk to have at least one child; that child is activated and its Animator plays the
		// character's cutscene motion.
		sk_Rot = sk.gameObject.transform.GetChild(0).gameObject;
		sk_Rot.SetActive(true);
		animatorSK = sk_Rot.GetComponent<Animator>();

			//スイコ再配置
		sk.transform.position = new Vector3(46.026f,-19.812f,30.44f);
		sk.transform.eulerAngles = new Vector3(0,180,0);
		sk.transform.localScale = new Vector3(1,1,1);

		//邂逅阻害オブジェクト準備
		VS_BossCol_02 = GameObject.Find("VS_BossCol_02");
		VS_BossCol_02Rend = VS_BossCol_02.transform.Find("VS_BossCol_02Revmhn").gameObject.GetComponent<Renderer>();
		// Alpha 0 is written on the shared material, so every renderer using that material goes
		// invisible. The collider stays off until RTEV_suikoRev_End restores full alpha and
		// re-enables it.
		VS_BossCol_02Rend.sharedMaterial.SetColor("_Color",new Color(0.59f,0.59f,0.59f,0));
		VS_BossCol_02.GetComponent<MeshCollider>().enabled = false;

		//壁無効化
		GameObject Dou_ykkb = GameObject.Find("Dou_ykkb");
		// Transform.Find returns null for a missing child, so reading .gameObject throws if any of
		// these names is absent.
		GameObject w1 = Dou_ykkb.transform.Find("Dou_kabecol").gameObject;
		GameObject w2 = Dou_ykkb.transform.Find("Dou_camkabe").gameObject;
		GameObject w3 = Dou_ykkb.transform.Find("Dou_01").gameObject;
		GameObject w4 = Dou_ykkb.transform.Find("Dou_02").gameObject;
		GameObject w5 = Dou_ykkb.transform.Find("Dou_03").gameObject;
		GameObject w6 = Dou_ykkb.transform.Find("Dou_04").gameObject;
		GameObject w7 = Dou_ykkb.transform.Find("Dou_05").gameObject;
		GameObject w8 = Dou_ykkb.transform.Find("Dou_06").gameObject;
		GameObject whw1 = GameObject.Find("kabe_iwatomae");
		GameObject whw2 = GameObject.Find("camkabe_iwato");

		w1.SetActive(false);
		w2.SetActive(false);
		w3.SetActive(false);
		w4.SetActive(false);
		w5.SetActive(false);
		w6.SetActive(false);
		w7.SetActive(false);
		w8.SetActive(false);
		whw1.SetActive(false);
		whw2.SetActive(false);

		//キーの初期化を保証
		animator.SetInteger("nowKey",0);

		//簡易PCRTを準備
			//参照取得
		for(int i=0;i<=6;i++)
		{
			// Hides the renderers of player children 0 to 6; the player object stays active and is
			// only moved by Update.
			GameObject tPc = PC.gameObject.transform.GetChild(i).gameObject;
			tPc.GetComponent<Renderer>().enabled = false;
		}
		PCRT = Instantiate(PCprfb) as GameObject;
		PCRT.name = PCprfb.name;
		animPCRT = PCRT.GetComponent<Animation>();
		// Child 7 is the pose source read in Update; child 6's renderer is hidden on the copy.
		woman = PCRT.gameObject.transform.GetChild(7).gameObject;
		GameObject helo = PCRT.gameObject.transform.GetChild(6).gameObject;
		helo.GetComponent<Renderer>().enabled = false;
		keSetUpScript.kaeruKataPCRT();

			//クリップを準備
		pcClip = Resources.Load("RT/suikoRev/RT_suikoRev") as AnimationClip;
		// Clips are added under their asset names, and RTEV_suikoRev_End removes them by literal
		// strings, so the asset names must match those strings.
		animPCRT.AddClip(pcClip,pcClip.name);
		animCam = GetComponent<Animation>();
		camClip1 = Resources.Load("RT/suikoRev/camTemp_RT_suikoRev1") as AnimationClip;
		camClip2 = Resources.Load("RT/suikoRev/camTemp_RT_suikoRev2") as AnimationClip;
		animCam.AddClip(camClip1,camClip1.name);
		animCam.AddClip(camClip2,camClip2.name);
		// Plays on this GameObject's own Animation component, which must already exist.
		animCam.Play(camClip1.name);

		//視野
		EVcam01.fieldOfView = 40;
		
		//PCRT演出再生
		animPCRT.Play(pcClip.name);
		
		//スイコ演出再生
		animatorSK.applyRootMotion = true;
		animatorSK.SetTrigger("go_sk_RT_suikoRev1");
		
		//BGM
		BGMloopScript.BGMstop();
		FadeScript.gamenFadeStart("IN","Black");
		
		//スキップ
		Invoke("RTEV_suikoRev_skipIcon",1.10f);
		
		//EXP演出
		Invoke("RTEV_Boss2shibukiRev",2.00f);
		Invoke("RTEV_Boss2unariRev",6.666f);

		//邂逅阻害擬態全開
		Invoke("RTEV_BossCol2FadeONRev",7.00f);
	}
	
	void RTEV_suikoRev_skipIcon()
	{
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -91.09f;
		skipUI.transform.position = skipUIpos;
		
		MEplayScript.MEintro("ME_toujyou","nashi",0,0.51f);
	}
	
	void RTEV_Boss2shibukiRev()
	{
		//スキップ
		if(RTskipFrag_suikoRev) {return;}
		
		//イベントシブキ
		string name = "skRT_shibuki1";
		// Uses sk's position at the moment of the call with a 1.2 s lifetime; RTEV_suikoRev2 later
		// finds this splash by its name.
		Vector3 shibukiPos = sk.transform.position;
		float LFtime = 1.20f;
		EFshibukiScript.cloneShibuki1(name,shibukiPos,LFtime);
		eventSE1Script.playSE_EV("NoLayer","SE_zaban",0.55f);
	}
	
	void RTEV_Boss2unariRev()
	{
		//スキップ
		if(RTskipFrag_suikoRev) {return;}
		
		eventSE2Script.playSE_EV("OFF","SE_kekeke",0.51f);
	}
	
	void RTEV_BossCol2FadeONRev()
	{
		if(RTskipFrag_suikoRev) {return;}
		StartCoroutine("RTEV_BossCol2FadeRevCor");
	}
	
	IEnumerator RTEV_BossCol2FadeRevCor()
	{
		if(RTskipFrag_suikoRev){yield break;}
		VS_BossCol_02Rend.sharedMaterial.color = new Color(0.59f,0.59f,0.59f,0);
		// Adds 0.025 alpha per physics step, so alpha goes from 0 to 1 in 40 steps, about 0.8 s at
		// the default 0.02 s fixed step. Float rounding can leave alpha slightly off, so the line
		// after the loop sets exactly 1.
		while(VS_BossCol_02Rend.sharedMaterial.color.a < 1)
		{
			VS_BossCol_02Rend.sharedMaterial.color += new Color(0,0,0,0.025f);
			yield return new WaitForFixedUpdate();
		}
		VS_BossCol_02Rend.sharedMaterial.color = new Color(0.59f,0.59f,0.59f,1);
	}
	
	//外部から呼び出し
	public void RTEV_suikoRev2()
	{
		if(RTskipFrag_suikoRev){return;}
		//スイコ位置変更
		sk.transform.position = new Vector3(44.9f,-19.812f,30.44f);
		
		//カメラアニメ再生
		animCam.Play(camClip2.name);
		
		//前のイベントシブキ消去
		GameObject ESF1 = GameObject.Find("skRT_shibuki1");
		ESF1.SetActive(false);

		//イベントシブキ
		string name = "skRT_shibuki2";
		// Offset of -0.8 on x and z: with sk at (44.9, -19.812, 30.44), the splash lands at (44.1,
		// -19.812, 29.64).
		Vector3 shibukiPos = sk.transform.position + new Vector3(-0.80f,0,-0.80f);
		float LFtime = 1.20f;
		EFshibukiScript.cloneShibuki2(name,shibukiPos,LFtime);
		eventSE1Script.playSE_EV("NoLayer","SE_zaban",0.55f);
	}
	
	//外部から呼び出し
	public void RTEV_suikoRev_End()
	{
		if(RTskipFrag_suikoRev){return;}
		//演出阻害障害解除
		CancelInvoke();
	
		//背景
		fadePanel.color = new Color(0f,0f,0f,1f);
		
		//スキップアイコン消去
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -86.76f;
		skipUI.transform.position = skipUIpos;
		
		//シリフ全削除
		MessageScript.serifuKesu();

		//演出用
		RTskipFrag_suikoRev = true;
		GlobalSetScript.NowPlayRT = 0;
		
		//クリップ参照再取得
		animPCRT = PCRT.GetComponent<Animation>();
		animCam = GetComponent<Animation>();
		//アニメOFF、リロード
		animCam.RemoveClip("camTemp_RT_suikoRev1");
		animCam.RemoveClip("camTemp_RT_suikoRev2");
		animPCRT.RemoveClip("RT_suikoRev");
		camClip1 = null;
		camClip2 = null;
		pcClip = null;
		Resources.UnloadAsset(camClip1);
		Resources.UnloadAsset(camClip2);
		Resources.UnloadAsset(pcClip);
		Resources.UnloadUnusedAssets();
		//基本演出変数
		GlobalSetScript.EVcamfrag = 1;
		
		//PCRT削除
		Destroy(PCRT);
		
		//マテリアル
		if(GlobalSetScript.joutaiList.Contains("kamen_ON"))
		{
			// With "kamen_ON", children 0 to 5 are shown and child 6 is hidden; otherwise child 0
			// is hidden and children 1 to 6 are shown. Either way, six of the seven children
			// become visible.
			for(int i=0;i<=5;i++)
			{
				GameObject tPc = PC.gameObject.transform.GetChild(i).gameObject;
				tPc.GetComponent<Renderer>().enabled = true;
			}
			GameObject helo = PC.gameObject.transform.GetChild(6).gameObject;
			helo.GetComponent<Renderer>().enabled = false;
		}else{
			GameObject helo = PC.gameObject.transform.GetChild(0).gameObject;
			helo.GetComponent<Renderer>().enabled = false;
			for(int i=1;i<=6;i++)
			{
				GameObject tPc = PC.gameObject.transform.GetChild(i).gameObject;
				tPc.GetComponent<Renderer>().enabled = true;
			}
		}
		keSetUpScript.kaeruKataPC();
		
		//本来のキャラの状態に戻す
		animator.SetInteger("nowKey",0);
		animatorSK.applyRootMotion = false;
		animatorSK.SetTrigger("skGoIdl");
		// Fixed final positions and rotations for both characters replace whatever the animations
		// left behind.
		PC.transform.position = new Vector3(45.61f,-19.52f,23.28f);
		PC.transform.eulerAngles = new Vector3(0,-20,0);
		sk.transform.position = new Vector3(43f,-20.012f,27.69f);
		sk.transform.eulerAngles = new Vector3(0,0,0);
		// Moves the camera parent straight to the follow target so the camera starts at the
		// player's restored position.
		camOya.transform.position = target.transform.position;
		VS_BossCol_02Rend.sharedMaterial.SetColor("_Color",new Color(0.59f,0.59f,0.59f,1));
		VS_BossCol_02.GetComponent<MeshCollider>().enabled = true;
		
		//以下続き物
		Invoke("RTEV_suikoRev_After",1.00f);
	}
	
	void RTEV_suikoRev_After()
	{
		//視野
		EVcam01.fieldOfView = 45;
		
		//EVSE1
		eventSE1Script.EventSEstop();
		// Volumes are reset to 1.0 after the event sounds stop, so later sounds play at full
		// level.
		Event_SE1.GetComponent<AudioSource>().volume = 1.0f;
		
		//EVSE2
		eventSE2Script.EventSEstop();
		Event_SE2.GetComponent<AudioSource>().volume = 1.0f;
		
		//ME
		MEloopScript.MEstop();
		
		//ボスバー
		Vector3 tBarPos = bar_boss.transform.position;
		tBarPos.y = -5.45f;
		bar_boss.transform.position = tBarPos;
		bar_boss.transform.localScale = new Vector3(1,1,1);
		// The entry is added without a check, so a second run appends a duplicate.
		GlobalSetScript.joutaiList.Add("BossBar_ON");
		
		//BGM
		BGMloopScript.BGMstop();
		// Stops any looping BGM first, then starts the intro-and-loop pair.
		BGMplayScript.BGMintro("BGM_galaxy1","BGM_galaxy2",0,0.47f);
		
		//基本演出変数
		GlobalSetScript.EVcamfrag = 0;
		
		FadeScript.gamenFadeStart("IN","Black");
	}
	
	void Update()
	{
		// Outside this cutscene, Update does nothing each frame.
		if(GlobalSetScript.NowPlayRT != 17){return;}

		//フレームの始めに正規化
		if(GlobalSetScript.EVcamfrag == 1000)
		{
			//位置合わせ
			PC.transform.position = woman.transform.position;
			PC.transform.eulerAngles = woman.transform.eulerAngles;
		}
	}
}
