/*
 * Plays a scripted gate-opening scene, then hands control back to the scene. During the scene PC's
 * own renderers are hidden, and an instantiated copy of PCprfb and a gate prefab play loaded
 * animation clips. RTEV_MonClose1 starts it: it sets GlobalSet flags, disables the kabe_mon
 * collider, loads and plays clips, and moves the scene's door objects under the instantiated gate.
 * While NowPlayRT is 4 and EVcamfrag is 1000, Update pins PC to the copy's "woman" child.
 * RTEV_MonClose2, RTEV_MonClose3 and RTEV_MonClose_End switch camera clips, open the gate and tear
 * everything down. End needs objects that RTEV_MonClose1 created.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MonClose : MonoBehaviour {
	private GlobalSet GlobalSetScript;
	private CheckON CheckONScript;

	private Image fadePanel;
	private Fade FadeScript;

	private GameObject message;
	private Message MessageScript;

	private GameObject skipUI;
	/// <summary>
	/// Scratch copy of skipUI's position, so y and z stay as they are. Only x changes: -91.09 in
	/// RTEV_MonClose_skipIcon and -86.76 in RTEV_MonClose_End.
	/// </summary>
	private Vector3 skipUIpos;

	private keSetUp keSetUpScript;

	private GameObject PC;
	private PCmotion PCmotionScript;

	private GameObject camOya;
	private GameObject target;
	private Camera EVcam01;

	/// <summary>
	/// Assigned in RTEV_MonClose1 and re-enabled in RTEV_MonClose_End, so End relies on
	/// RTEV_MonClose1 having run.
	/// </summary>
	private MeshCollider kabe_mon_Collider;

	private GameObject BGM_Introer;
	private BGMplay BGMplayScript;
	private GameObject BGM_Looper;

	private GameObject ME_Introer;
	private MEplay MEplayScript;
	private GameObject ME_Looper;
	private MEloop MEloopScript;

	private GameObject Event_SE1;
	private eventSE eventSE1Script;

	public GameObject PCprfb;
	private GameObject PCRT;
	/// <summary>
	/// Child 7 of PCRT. Update copies its position and rotation onto PC every frame while the scene
	/// runs.
	/// </summary>
	private GameObject woman;

	private Animation animPCRT;
	private AnimationClip pcClip;

	private Animation animCam;
	private AnimationClip camClip1;
	private AnimationClip camClip2;
	private AnimationClip camClip3;

	public GameObject mon_RT_MonCloseprfb;
	private GameObject mon_RT_MonClose;
	private GameObject door_monL;
	private GameObject door_monR;
	private GameObject monL_RT_MonClose;
	private GameObject monR_RT_MonClose;

	//スキップ用
	private bool RTskipFrag_MonClose;

	/// <summary>
	/// Each object is looked up by name. If one is absent, GameObject.Find returns null and the
	/// GetComponent call that follows throws a NullReferenceException.
	/// </summary>
	void Start () {

	//スクリプトの格納
		GameObject Global = GameObject.Find ("Global_Null");
		GlobalSetScript = Global.GetComponent<GlobalSet> ();
		CheckONScript = Global.GetComponent<CheckON> ();

		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();
		FadeScript = Global.GetComponent<Fade> ();

		message = GameObject.Find ("message");
		MessageScript = message.GetComponent<Message> ();

		skipUI = GameObject.Find ("skipUI");

		GameObject Out_World = GameObject.Find ("Out_World");
		keSetUpScript = Out_World.GetComponent<keSetUp> ();

		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();

		camOya = GameObject.Find ("Cam_oya");
		target = GameObject.Find ("FollowTarget");
		EVcam01 = GameObject.Find ("EVcam01").GetComponent<Camera> ();

		BGM_Introer = GameObject.Find ("BGM_Introer");
		BGMplayScript = BGM_Introer.GetComponent<BGMplay> ();
		BGM_Looper = GameObject.Find ("BGM_Looper");

		ME_Introer = GameObject.Find ("ME_IntroerA");
		MEplayScript = ME_Introer.GetComponent<MEplay> ();
		ME_Looper = GameObject.Find ("ME_LooperA");
		MEloopScript = ME_Looper.GetComponent<MEloop> ();

		Event_SE1 = GameObject.Find ("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE> ();
	}

	/// <summary>
	/// If the trial state is on, it returns before any flag, object or clip is set up. Later steps
	/// then have nothing prepared.
	/// </summary>
	void RTEV_MonClose1(){

		//体験版は終了
		if(GlobalSetScript.joutaiList.Contains ("Skiper_forTaiken")){
			PC.SendMessage ("TaikenEND");
			return;
		}
			
		message.SendMessage ("mssr", "");
		// Together with NowPlayRT = 4 below, this turns on the pose copy in Update.
		GlobalSetScript.EVcamfrag = 1000;
		PCmotionScript.ATfrag = 0;
		RTskipFrag_MonClose = false;

		//他シーンのロード完了を待つように
		GlobalSetScript.NowPlayRT = 4;

		//壁オフ
		kabe_mon_Collider = GameObject.Find ("kabe_mon").GetComponent<MeshCollider> ();
		kabe_mon_Collider.enabled = false;

		//フェードアウトのスタート値
		fadePanel.color = new Color(0, 0, 0, 1);

		//元のPCをオフ
		for(int i = 0; i <= 6; i++){
			// Hides PC children 0 to 6 (seven in all). GetChild throws if PC has fewer children.
			GameObject PCchild = PC.gameObject.transform.GetChild(i).gameObject;
			PCchild.GetComponent<Renderer> ().enabled = false;
		}

		//PCをロード
		PCRT = GameObject.Instantiate(PCprfb) as GameObject;
		// Renaming drops the "(Clone)" suffix that Instantiate adds.
		PCRT.name = PCprfb.name;

		//ロードしたPCのアニメ初期化
		animPCRT = PCRT.GetComponent<Animation> ();
		woman = PCRT.gameObject.transform.GetChild (7).gameObject;

		//パーカー被りもの
		GameObject ParkerKabuchild = PCRT.gameObject.transform.GetChild (6).gameObject;
		ParkerKabuchild.GetComponent<Renderer> ().enabled = false;

		//手裏剣
		keSetUpScript.kaeruKataPCRT ();

		//アニメーションをはめる
		pcClip = Resources.Load ("RT/MonClose/RT_MonClose")as AnimationClip; 
		// The clip is stored under its asset name. RTEV_MonClose_End removes it by the literal
		// "RT_MonClose", so the two must match.
		animPCRT.AddClip (pcClip, pcClip.name);
		animPCRT.Play (pcClip.name);

		//カメラアニメ初期設定
		animCam = GetComponent<Animation>();
		camClip1 = Resources.Load ("RT/MonClose/camTemp_RT_MonClose1")as AnimationClip; 
		camClip2 = Resources.Load ("RT/MonClose/camTemp_RT_MonClose2")as AnimationClip; 
		camClip3 = Resources.Load ("RT/MonClose/camTemp_RT_MonClose3")as AnimationClip; 

		// Clip 1 plays now. Clips 2 and 3 are started by RTEV_MonClose2 and RTEV_MonClose3.
		animCam.AddClip (camClip1,camClip1.name);
		animCam.AddClip (camClip2,camClip2.name);
		animCam.AddClip (camClip3,camClip3.name);
		animCam.Play (camClip1.name);

		// Stays at 38 until RTEV_MonClose_After sets it back to 45.
		EVcam01.fieldOfView = 38;

		//門をロード
		mon_RT_MonClose = GameObject.Instantiate(mon_RT_MonCloseprfb) as GameObject;
		mon_RT_MonClose.name = mon_RT_MonCloseprfb.name;

		//元の門の扉をロードした門に付け替え
		door_monL = GameObject.Find("door_monL");
		door_monR = GameObject.Find("door_monR");
		// Each door is detached, given the rotation of the matching gate part, then parented to
		// that part, so it moves with the gate's animation. End detaches the doors again before it
		// destroys the gate; otherwise Destroy would remove them along with it.
		door_monL.transform.parent = null;
		door_monR.transform.parent = null;
		monL_RT_MonClose = mon_RT_MonClose.transform.Find("monL_RT_MonClose").gameObject;
		monR_RT_MonClose = mon_RT_MonClose.transform.Find("monR_RT_MonClose").gameObject;
		door_monL.transform.eulerAngles = monL_RT_MonClose.transform.eulerAngles;
		door_monR.transform.eulerAngles = monR_RT_MonClose.transform.eulerAngles;
		door_monL.transform.parent = monL_RT_MonClose.transform;
		door_monR.transform.parent = monR_RT_MonClose.transform;

		//BGM OFF
		BGM_Looper.SendMessage ("BGMfadeOUT",0.005f);
		MEplayScript.MEintro ("ME_sennyu","nashi",0,0.39f);
	
		// Starts from the opaque black that was set on fadePanel above.
		FadeScript.gamenFadeStart ("IN","Black");

		float waitSec1 = 0.867f;
		// The footstep coroutine waits 0.533 s before each of its seven sounds. The first plays
		// about 1.4 s after this call, the last about 0.867 + 7 × 0.533 ≈ 4.6 s after it.
		Invoke ("ashiOto_MonClose",waitSec1);

		float waitSec2 = 1.5f;
		Invoke ("RTEV_MonClose_skipIcon",waitSec2);

	}

	void RTEV_MonClose_skipIcon () {
		//スキップアイコン再表示
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -91.09f;
		skipUI.transform.position = skipUIpos;
	}

	void ashiOto_MonClose(){
		if (RTskipFrag_MonClose == false) {
			StartCoroutine ("CorAshiOtoMonClose");
		}
	}

	/// <summary>
	/// CancelInvoke in RTEV_MonClose_End does not stop coroutines, so this one ends through
	/// RTskipFrag_MonClose. The flag is read before each wait, so a skip during a wait ends it only
	/// after the next sound.
	/// </summary>
	IEnumerator CorAshiOtoMonClose(){

		if (RTskipFrag_MonClose == true) {
			yield break;
		}

		yield return new WaitForSeconds(0.533f);
		eventSE1Script.playSE_EV("OFF","RT_ishiWalk",0.23f);

		if (RTskipFrag_MonClose == true) {
			yield break;
		}

		yield return new WaitForSeconds(0.533f);
		eventSE1Script.playSE_EV("OFF","RT_ishiWalk",0.23f);

		if (RTskipFrag_MonClose == true) {
			yield break;
		}

		yield return new WaitForSeconds(0.533f);
		eventSE1Script.playSE_EV("OFF","RT_ishiWalk",0.23f);

		if (RTskipFrag_MonClose == true) {
			yield break;
		}

		yield return new WaitForSeconds(0.533f);
		eventSE1Script.playSE_EV("OFF","RT_ishiWalk",0.23f);

		if (RTskipFrag_MonClose == true) {
			yield break;
		}

		yield return new WaitForSeconds(0.533f);
		eventSE1Script.playSE_EV("OFF","RT_ishiWalk",0.23f);

		if (RTskipFrag_MonClose == true) {
			yield break;
		}

		yield return new WaitForSeconds(0.533f);
		eventSE1Script.playSE_EV("OFF","RT_ishiWalk",0.23f);

		if (RTskipFrag_MonClose == true) {
			yield break;
		}

		yield return new WaitForSeconds(0.533f);
		eventSE1Script.playSE_EV("OFF","RT_ishiWalk",0.23f);

		if (RTskipFrag_MonClose == true) {
			yield break;
		}

	}



	/// <summary>
	/// Does nothing once RTEV_MonClose_End has run.
	/// </summary>
	public void RTEV_MonClose2 () {
		if (RTskipFrag_MonClose == true) {
			return;
		}
		//カメラアニメを切り替え
		animCam.Play (camClip2.name);
	}


	public void RTEV_MonClose3 () {
		if (RTskipFrag_MonClose == true) {
			return;
		}
		//カメラアニメを切り替え
		animCam.Play (camClip3.name);

		//門を開ける
		Animation anim = mon_RT_MonClose.GetComponent<Animation> ();
		// Plays the gate's default clip. The doors move with it because they were parented to its
		// parts.
		anim.Play ();
		eventSE1Script.playSE_EV("OFF","SE_mon",0.47f);

		//セリフ
		float serifuWait = 4.3f;
		Invoke ("MonClose_serifu",serifuWait);
	}


	/// <summary>
	/// Picks the line by GlobalSet.LangN. Any value outside 0 to 3 shows nothing.
	/// </summary>
	void MonClose_serifu(){
		if (RTskipFrag_MonClose == true) {
			return;
		}

		switch (GlobalSetScript.LangN)
		{
		case 0:
			MessageScript.serifu ("[遙] ・・・・・・!?","haruka",2f);
			break;
		case 1:
			MessageScript.serifu ("[Haruka] ・・・・・・!?","haruka",2f);
			break;
		case 2:
			MessageScript.serifu ("[遙] ・・・・・・!?","haruka",2f);
			break;
		case 3:
			MessageScript.serifu ("[遥] ・・・・・・!?","haruka",2f);
			break;
		}

	}


	/// <summary>
	/// CancelInvoke drops every pending Invoke on this behaviour: the skip icon, footsteps and
	/// dialogue. The two Invokes at the end are scheduled after it, so they still run.
	/// </summary>
	public void RTEV_MonClose_End () {
		if (RTskipFrag_MonClose == true) {
			return;
		}

		//予約済みの処理全般をキャンセル
		CancelInvoke ();

		//真っ黒に
		fadePanel.color = new Color(0, 0, 0, 1);

		//スキップアイコン非表示
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -86.76f;
		skipUI.transform.position = skipUIpos;

		//セリフ消す
		MessageScript.serifuKesu ();

		//各子アニメ(オンになっている場合備えて）スキップ済みにしておく
		RTskipFrag_MonClose = true;

		//他の画面でのロード完了を待つ 0=>wait＋EVcamfrag=1
		GlobalSetScript.NowPlayRT = 0;

		//アニメーションをはずす
		animPCRT = PCRT.GetComponent<Animation> ();
		animCam = GetComponent<Animation> ();
		animCam.RemoveClip("camTemp_RT_MonClose1");
		animCam.RemoveClip("camTemp_RT_MonClose2");
		//WEBだと不具合で落ちる
		animPCRT.RemoveClip ("RT_MonClose");

		camClip1 = null;
		camClip2 = null;
		camClip3 = null;
		pcClip = null;

		Resources.UnloadAsset (camClip1);
		Resources.UnloadAsset (camClip2);
		Resources.UnloadAsset (camClip3);
		//WEBだと不具合で落ちる
		Resources.UnloadAsset (pcClip);

		Resources.UnloadUnusedAssets();

		//PCを動かせるように
		GlobalSetScript.EVcamfrag = 1;

		//ロードしてきたPCを削除
		Destroy (PCRT);


		//ロードしてきた門を削除
		door_monL.transform.parent = null;
		door_monR.transform.parent = null;
		// Doors are reset to a fixed rotation and get their colliders back. Only then is the gate
		// destroyed, since the doors are no longer its children.
		door_monL.transform.eulerAngles = new Vector3 (-90, 0, 0);
		door_monR.transform.eulerAngles = new Vector3 (-90, 0, 0);
		door_monL.GetComponent<MeshCollider>().enabled = true;
		door_monR.GetComponent<MeshCollider>().enabled = true;
		Destroy (mon_RT_MonClose);

		//元の門の方の処理
		GameObject door_monSG = GameObject.Find("db_door_mon");
		// GameObject.Find only returns active objects, so this lookup fails once the object is
		// already inactive.
		door_monSG.SetActive(false);

		//壁オン
		kabe_mon_Collider.enabled = true;
		GlobalSetScript.joutaiList.Add("mon_Opened");

		//PCの位置，カメラ位置，回転はここから
		//これは他シーンロード完了後に
		PC.transform.position = new Vector3(-11.1f ,2.15f ,-8);
		PC.transform.eulerAngles = new Vector3 (0 ,90 ,0);
		camOya.transform.position = target.transform.position + new Vector3(-0.5f ,0,0);

		//通常とカメラの切り替わるPCのサブのマテリアル適用
		if(GlobalSetScript.joutaiList.Contains ("kamen_ON")){

			//元からKamenのPCを通常とカメラから切り替えるように
			for(int i = 0; i <= 5; i++){
				GameObject PCchild = PC.gameObject.transform.GetChild(i).gameObject;
				PCchild.GetComponent<Renderer> ().enabled = true;
			}

			//カメラの時に目、赤で切り替えるマテリアル適用
			GameObject ParkerKabuchild = PC.gameObject.transform.GetChild (6).gameObject;
			ParkerKabuchild.GetComponent<Renderer> ().enabled = false;

		}else {

			GameObject yuusyaChild = PC.gameObject.transform.GetChild (0).gameObject;
			yuusyaChild.GetComponent<Renderer> ().enabled = false;

			for(int i = 1; i <= 6; i++){
				GameObject PCchild = PC.gameObject.transform.GetChild(i).gameObject;
				PCchild.GetComponent<Renderer> ().enabled = true;
			}

		}

		//手裏剣帰す
		keSetUpScript.kaeruKataPC ();

		// The achievement unlocks half a second after the audio and nameplate restore.
		Invoke ("RTEV_MonClose_After",1);
		Invoke ("GetDazeAchieve1",1.5f);
	}


	/// <summary>
	/// Puts camera, audio and fade back to normal after the one-second delay. The nameplate uses
	/// the "_E" variant only for LangN 1; values 0, 2 and 3 share the plain one.
	/// </summary>
	void RTEV_MonClose_After(){

		//カメラの画角を戻す
		EVcam01.fieldOfView = 45;

		//常時SE停止
		eventSE1Script.EventSEstop();
		//各音源の音量やインスペクターの値を通常時に戻す
		Event_SE1.GetComponent<AudioSource> ().volume = 1;
		MEloopScript.MEstop ();
		BGMplayScript.BGMintro ("BGM_kaze1","BGM_kaze2",0,0.23f);
		BGM_Introer.SendMessage ("BGMfadeIN",0.005f);

		GlobalSetScript.EVcamfrag = 0;

		FadeScript.gamenFadeStart ("IN","Black");

		switch (GlobalSetScript.LangN) {
		case 0:
		case 2:
		case 3:
			CheckONScript.nafudahyouji ("nafuda_02");
			break;
		case 1:
			CheckONScript.nafudahyouji ("nafuda_02_E");
			break;
		}

	}


	void GetDazeAchieve1 () {
		GlobalSetScript.UnlockAchieve ("acv01");
	}


	/// <summary>
	/// Runs only between RTEV_MonClose1 and RTEV_MonClose_End, the span when NowPlayRT is 4.
	/// </summary>
	void Update () {

		if (GlobalSetScript.NowPlayRT != 4) {
			return;
		}

		if (GlobalSetScript.EVcamfrag == 1000) {
			PC.transform.position = woman.transform.position;
			PC.transform.eulerAngles = woman.transform.eulerAngles;
		}

	}

}
