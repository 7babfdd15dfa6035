using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

//ロープカケのリアルタイムイベント
public class ropeKake : MonoBehaviour
{
	GameObject IN_World;
	iroiroIN iroiroINScript;

	GameObject rp;
	Animator rpAnim;

	GameObject Global_Null;
	GlobalSet GlobalSetScript;

	Image fadePanel;
	Fade FadeScript;

	GameObject message;
	Message MessageScript;

	GameObject PC;
	PCmotion PCmotionScript;
	Animator animator;

	GameObject camOya;
	GameObject target;

	Camera EVcam01;

	GameObject BGM_Looper;

	GameObject Event_SE1;
	eventSE eventSE1Script;
	GameObject Event_SE2;
	eventSE eventSE2Script;

	//リアルタイム
	public GameObject PCprfb;
	GameObject PCRT;
	GameObject woman;
	Animation animPCRT;
	AnimationClip pcClip1;
	AnimationClip pcClip2;
	AnimationClip pcClip3;

	Animation animCam;
	AnimationClip camClip1;
	AnimationClip camClip2;
	AnimationClip camClip3;

	/// <summary>
	/// Set when the event starts and cleared the first time RTEV_ropeKakeEnd runs, so the cleanup
	/// runs once per event however often it is called.
	/// </summary>
	bool RTnowFrag_ropeKake;


	void Start () {

		IN_World = GameObject.Find ("IN_World");
		iroiroINScript = IN_World.GetComponent<iroiroIN> ();

		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();

		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();
		FadeScript = Global_Null.GetComponent<Fade> ();

		message = GameObject.Find ("message");
		MessageScript = message.GetComponent<Message> ();

		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();
		animator = PC.GetComponent<Animator> ();

		camOya=GameObject.Find("Cam_oya");
		target=GameObject.Find("FollowTarget");

		BGM_Looper = GameObject.Find ("BGM_Looper");

		EVcam01 = GameObject.Find ("EVcam01").GetComponent<Camera> ();

		Event_SE1 = GameObject.Find ("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE> ();

		Event_SE2 = GameObject.Find ("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE> ();

	}


	//直接実行
	void RTEV_ropeKake(){		//リアルタイムイベント、天井のロープカケ

		message.SendMessage ("mssr", "");		//セリフを消す

		//操作を入力させない
		GlobalSetScript.EVcamfrag = 1000 ; //キー操作を封印、（フリーカメラ）
		PCmotionScript.ATfrag = 0 ; //Fireキーの消去、

		RTnowFrag_ropeKake=true;

		//フェードアウト、（暗闇）

		fadePanel.color=new Color(0,0,0,1);

		GlobalSetScript.joutaiList.Remove("hashigo_Up");
		GlobalSetScript.joutaiList.Add("rope_Seting"); //梯子上削除、ロープ登場で部屋配置変更

		iroiroINScript.ropeSetUp ();


		// rp is found by name after ropeSetUp. GameObject.Find only returns active objects, so rp
		// must be active at this point.
		rp=GameObject.Find("rp");
		rp.transform.localScale =new Vector3(1.11f, 1.11f, 1.11f); //ロープ延長
		rpAnim=rp.GetComponent<Animator>();


		animator.SetInteger("nowKey", 0);

		//非表示
		for (int j = 0; j <= 6; j++) {
			GameObject PCcloth = PC.gameObject.transform.GetChild(j).gameObject;
			PCcloth.GetComponent<Renderer> ().enabled = false;
		}


		//リアルタイムキャラを生成、セット

		PCRT = Instantiate(PCprfb);   //PC生成
		PCRT.name = PCprfb.name;

		animPCRT=PCRT.GetComponent<Animation>();

		woman = PCRT.gameObject.transform.GetChild (7).gameObject;

		GameObject womanOFF = PCRT.gameObject.transform.GetChild (6).gameObject;
		womanOFF.GetComponent<Renderer> ().enabled = false;

		pcClip1 = Resources.Load("RT/ropeKake/RT_ropeKake1") as AnimationClip;
		pcClip2 = Resources.Load("RT/ropeKake/RT_ropeKake2") as AnimationClip;
		pcClip3 = Resources.Load("RT/ropeKake/RT_ropeKake3") as AnimationClip;
		animPCRT.AddClip(pcClip1,pcClip1.name);
		animPCRT.AddClip(pcClip2,pcClip2.name);
		animPCRT.AddClip(pcClip3,pcClip3.name);

		animCam=GetComponent<Animation>();

		camClip1 = Resources.Load("RT/ropeKake/camTemp_RT_ropeKake1") as AnimationClip;
		camClip2 = Resources.Load("RT/ropeKake/camTemp_RT_ropeKake2") as AnimationClip;
		camClip3 = Resources.Load("RT/ropeKake/camTemp_RT_ropeKake3") as AnimationClip;


		animCam.AddClip(camClip1,camClip1.name);
		animCam.AddClip(camClip2,camClip2.name);
		animCam.AddClip(camClip3,camClip3.name);

		StartCoroutine ("Cor_ropeKake");	//クリップで認識されないのでコルーチンで対応
	}

	IEnumerator  Cor_ropeKake()	//クリップで認識されないのでコルーチンで対応
	{
		// Polls once per frame until both Animation components report four clips; until then,
		// stage one is never scheduled.
		while (animPCRT.GetClipCount () != 4) {
			yield return null;
		}

		while (animCam.GetClipCount () != 4) {
			yield return null;
		}


		Invoke ("RTEV_ropeKake1", 1.0f);
		yield break;
	}


	void RTEV_ropeKake1 () {

		animPCRT.Play (pcClip1.name);
		rpAnim.SetTrigger ("Go_ropeRTkake1");

		PC.transform.position=woman.transform.position;
		PC.transform.eulerAngles=woman.transform.eulerAngles;


		animCam.Play(camClip1.name);

		EVcam01.GetComponent<Camera> ().fieldOfView = 45.0f;
		// The panel was made fully black in RTEV_ropeKake, so stage one opens by fading in from
		// black.
		FadeScript.gamenFadeStart ("IN", "Black");
		BGM_Looper.SendMessage ("BGMfadeOUT", 0.005f);

		eventSE1Script.playSE_EV("ON","SE_ropeKake",0.59f);
	}

	public void RTEV_ropeKake2 () {
		animPCRT.Play (pcClip2.name);
		rpAnim.SetTrigger ("Go_ropeRTkake2");
		animCam.Play(camClip2.name);

		Invoke ("ropeKakeBrackOut", 4.0f);
	}

	void ropeKakeBrackOut(){
		fadePanel.color=new Color(0,0,0,1);
	}

	public void RTEV_ropeKake3 () {

		eventSE1Script.EventSEstop ();	//音声だけ止める
		Event_SE1.GetComponent<AudioSource> ().volume=1.0f;

		FadeScript.gamenFadeStart ("IN", "Black");
		animPCRT.Play (pcClip3.name);
		rpAnim.SetTrigger ("Go_ropeRTkake3");

		PC.transform.position=woman.transform.position;
		PC.transform.eulerAngles=woman.transform.eulerAngles;

		animCam.Play(camClip3.name);

		// The sound fires 1.333 s and the fade-out 1.9 s after stage three starts, so the fade
		// begins about 0.57 s after the sound.
		Invoke ("SE_kanagu_Play", 1.333f);
		Invoke ("ropeKakeFadeOut", 1.9f);
	}


	void SE_kanagu_Play(){

		eventSE2Script.playSE_EV("OFF","SE_kanagu",0.59f);

	}

	void ropeKakeFadeOut(){
		FadeScript.gamenFadeStart ("OUT", "Black");
	}

	public void RTEV_ropeKakeEnd () {

		if (!RTnowFrag_ropeKake){
			return;
		}else{
			RTnowFrag_ropeKake=false;
		}

		// Cancels every pending Invoke on this component, such as ropeKakeBrackOut, SE_kanagu_Play
		// and ropeKakeFadeOut. RTEV_ropeKake_After is scheduled after this point, so it is not
		// cancelled.
		CancelInvoke ();

		fadePanel.color=new Color(0,0,0,1);

		MessageScript.serifuKesu();		//messageを消去

		animPCRT = PCRT.GetComponent<Animation>();

		animCam=GetComponent<Animation>();

		animCam.RemoveClip ("camTemp_RT_ropeKake1");
		animCam.RemoveClip ("camTemp_RT_ropeKake2");
		animCam.RemoveClip ("camTemp_RT_ropeKake3");
		animPCRT.RemoveClip ("RT_ropeKake1");
		animPCRT.RemoveClip ("RT_ropeKake2");
		animPCRT.RemoveClip ("RT_ropeKake3");
		camClip1 = null;
		camClip2 = null;
		camClip3 = null;
		pcClip1 = null;
		pcClip2 = null;
		pcClip3 = null;
		Resources.UnloadAsset (camClip1);
		Resources.UnloadAsset (camClip2);
		Resources.UnloadAsset (camClip3);
		Resources.UnloadAsset (pcClip1);
		Resources.UnloadAsset (pcClip2);
		Resources.UnloadAsset (pcClip3);
		Resources.UnloadUnusedAssets ();

		GlobalSetScript.EVcamfrag = 1;//キー操作を復活

		Destroy (PCRT);	//プレファブ削除

		// Costume restore: with kamen_ON, children 0 to 5 show and 6 hides; otherwise 0 hides and
		// 1 to 6 show.
		if (GlobalSetScript.joutaiList.Contains ("kamen_ON")) { //ご本人が仮面フラグ持ちの場合、
			for (int j = 0; j <= 5; j++) {		//仮面もオンにして、
				GameObject PCcloth = PC.gameObject.transform.GetChild(j).gameObject;
				PCcloth.GetComponent<Renderer> ().enabled = true;
			}

			GameObject womanOFF = PC.gameObject.transform.GetChild (6).gameObject;
			womanOFF.GetComponent<Renderer> ().enabled = false;
		} else {

			//オフでリスタート
			GameObject PCcloth0 = PC.gameObject.transform.GetChild(0).gameObject;
			PCcloth0.GetComponent<Renderer> ().enabled = false;

			for (int j = 1; j <= 6; j++){	//0を除く非表示１～６を表示

				GameObject PCcloth = PC.gameObject.transform.GetChild(j).gameObject;
				PCcloth.GetComponent<Renderer> ().enabled = true;
			}
		}
		camOya.transform.position = target.transform.position;

		// Returns the rope from the 1.11 event scale to its normal size.
		rp.transform.localScale =new Vector3(1f, 1f, 1f);// ロープ規定値

		// GameObject.Find only finds active objects, so this lookup succeeds only while db_kassha
		// is still active. Once deactivated here, a later search by name will not find it.
		GameObject db_kassha= GameObject.Find ("db_kassha");
		db_kassha.SetActive (false);

		Invoke ("RTEV_ropeKake_After", 1.0f);

	}

	void RTEV_ropeKake_After () {

		EVcam01.GetComponent<Camera> ().fieldOfView = 45.0f;

		eventSE1Script.EventSEstop();
		Event_SE1.GetComponent<AudioSource> ().volume=1.0f;
		eventSE2Script.EventSEstop();
		Event_SE2.GetComponent<AudioSource> ().volume=1.0f;

		// Input was restored to 1 earlier in the end routine and is set to 81 here, just before
		// the scene change.
		GlobalSetScript.EVcamfrag = 81;

		SceneManager.LoadScene ("Scene_Non"); //別シーンへ移行
	}

}
