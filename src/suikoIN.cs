/*
 * Runs a scripted cutscene, marked as number 8 in GlobalSet.NowPlayRT, in which a spawned copy of
 * PCprfb and the "sk" object play clips loaded from Resources while this object's own Animation
 * moves the camera. Start caches scene objects by name, so it must run before any event method.
 * RTEV_suikoIN1 resets the scene, starts the clips and audio, and schedules timed effects with
 * Invoke. RTEV_suikoIN2 and RTEV_suikoIN_End are public entry points, and the end routine sets
 * RTskipFrag_suikoIN so later scheduled effects and scene calls return early. RTEV_suikoIN_After
 * then restores gameplay, shows the boss bar and name tag, and starts music.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class suikoIN : MonoBehaviour {

	private GlobalSet GlobalSetScript;
	private CheckON CheckONScript;
	private Image fadePanel;
	private Fade FadeScript;
	private GameObject message;
	private Message MessageScript;
	private GameObject skipUI;
	private Vector3 skipUIpos;

	private GameObject bar_boss;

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

	/// <summary>
	/// Prefab spawned as PCRT for each run; its child 6 renderer is hidden and its child 7 is the
	/// pose source that Update copies onto PC.
	/// </summary>
	public GameObject PCprfb;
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
	/// Reset to false at the start of each run and set to true by the end routine, which stops the
	/// delayed steps and the second scene from acting afterwards.
	/// </summary>
	private bool RTskipFrag_suikoIN;



	// Use this for initialization
	void Start () {
		GameObject Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		CheckONScript = Global_Null.GetComponent<CheckON> ();
		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();
		FadeScript = Global_Null.GetComponent<Fade> ();
		message = GameObject.Find ("message");
		MessageScript = message.GetComponent<Message> ();
		skipUI = GameObject.Find ("skipUI");

		bar_boss = GameObject.Find ("bar_boss");

		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();
		animator = PC.GetComponent<Animator> ();
		camOya = GameObject.Find ("Cam_oya");
		target = GameObject.Find ("FollowTarget");
		EVcam01 = GameObject.Find ("EVcam01").GetComponent<Camera> ();

		BGM_Introer = GameObject.Find ("BGM_Introer");
		BGMplayScript = BGM_Introer.GetComponent<BGMplay> ();
		BGM_Looper = GameObject.Find ("BGM_Looper");
		BGMloopScript = BGM_Looper.GetComponent<BGMloop> ();
		ME_Introer = GameObject.Find ("ME_IntroerA");
		MEplayScript = ME_Introer.GetComponent<MEplay> ();
		ME_Looper = GameObject.Find ("ME_LooperA");
		MEloopScript = ME_Looper.GetComponent<MEloop> ();
		Event_SE1 = GameObject.Find ("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE> ();
		Event_SE2 = GameObject.Find ("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE> ();

		shibukiMaker = GameObject.Find ("shibukiMaker");
		EFshibukiScript = shibukiMaker.GetComponent<EFshibuki> ();
	}

	// === イベント RT_suikoIN === //
	void RTEV_suikoIN1(){
		message.SendMessage ("mssr", string.Empty);
		// 1000 turns on the pose copy in Update; the end routine sets 1, then RTEV_suikoIN_After
		// sets 0.
		GlobalSetScript.EVcamfrag = 1000;
		PCmotionScript.ATfrag = 0;
		RTskipFrag_suikoIN = false;
		// Update checks for this value, so it must be set before the first frame of the scene.
		GlobalSetScript.NowPlayRT = 8;

		//// == 状態初期化 == ////
		fadePanel.color = new Color (0.0f, 0.0f, 0.0f, 1f);
		ef_kagami = GameObject.Find ("ef_kagami");
		// Any position of ef_kagami other than (0,100,0) sends efKGModosu to PC before the scene
		// begins.
		if (ef_kagami.transform.position != new Vector3 (0f, 100f, 0f)) {
			PC.SendMessage ("efKGModosu");	// 鏡モードを抜ける
		}

		sk = GameObject.Find ("sk");
		sk_Rot = sk.gameObject.transform.GetChild (0).gameObject;
		sk_Rot.SetActive (true);
		animatorSK = sk_Rot.GetComponent<Animator> ();
		sk.transform.position = new Vector3 (3.37411f, -1f, 6.0f);
		sk.transform.eulerAngles = new Vector3 (0, 0, 0);
		sk.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		VS_BossCol_02 = GameObject.Find ("VS_BossCol_02");
		VS_BossCol_02Rend = VS_BossCol_02.transform.Find ("VS_BossCol_02mhn").gameObject.GetComponent<Renderer> ();
		// sharedMaterial is changed, so every renderer using this material goes transparent, and
		// the change stays until the end routine restores alpha 1.
		VS_BossCol_02Rend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 0.0f));
		VS_BossCol_02.GetComponent<MeshCollider> ().enabled = false;

		GameObject ykkb = GameObject.Find ("ykkb");
		GameObject kabecol = ykkb.transform.Find ("kabecol").gameObject;
		GameObject camkabe = ykkb.transform.Find ("camkabe").gameObject;
		GameObject Out_00 = ykkb.transform.Find ("Out_00").gameObject;
		GameObject Out_omt = ykkb.transform.Find ("Out_omt").gameObject;
		GameObject Out_ura = ykkb.transform.Find ("Out_ura").gameObject;
		kabecol.SetActive (false);
		camkabe.SetActive (false);
		Out_00.SetActive (false);
		Out_omt.SetActive (false);
		Out_ura.SetActive (false);
		GameObject Scene = GameObject.Find ("Scene");
		GameObject jimen_D = Scene.transform.Find ("jimen_D").gameObject;
		jimen_D.SetActive (false);

		animator.SetInteger ("nowKey", 0);
		// Hides the renderers of PC children 0 through 6 (seven objects) so only the spawned copy
		// shows; the end routine turns a set of them back on.
		for (int i=0 ; i <= 6 ; i++) {
			GameObject childpc = PC.gameObject.transform.GetChild (i).gameObject;
			childpc.GetComponent<Renderer> ().enabled = false;
		}
		// The clone takes the prefab's name; the end routine destroys it.
		PCRT = Instantiate (PCprfb) as GameObject;
		PCRT.name = PCprfb.name;
		animPCRT = PCRT.GetComponent<Animation> ();
		woman = PCRT.gameObject.transform.GetChild (7).gameObject;
		GameObject sorcery_a = PCRT.gameObject.transform.GetChild (6).gameObject;
		sorcery_a.GetComponent<Renderer> ().enabled = false;

		// ** 各種アニメーションを追加

		pcClip = Resources.Load ("RT/suikoIN/RT_suikoIN") as AnimationClip;
		// Clips are added under their own names so Play and RemoveClip can refer to them by name;
		// the literal names used in the end routine must match these.
		animPCRT.AddClip (pcClip, pcClip.name);
		animCam = GetComponent<Animation> ();
		camClip1 = Resources.Load ("RT/suikoIN/camTemp_RT_suikoIN1") as AnimationClip;
		camClip2 = Resources.Load ("RT/suikoIN/camTemp_RT_suikoIN2") as AnimationClip;
		animCam.AddClip (camClip1, camClip1.name);
		animCam.AddClip (camClip2, camClip2.name);

		// === ここからイベント === //
		animCam.Play (camClip1.name);
		EVcam01.fieldOfView = 40f;
		animPCRT.Play (pcClip.name);
		animatorSK.applyRootMotion = true;
		animatorSK.SetTrigger ("go_sk_RT_suikoIN1");

		BGMloopScript.BGMstop ();
		MEplayScript.MEintro ("ME_toujyou","nashi",0,0.51f);
		FadeScript.gamenFadeStart ("IN","Black");
		// Timeline from scene start: splash at 1.0s, skip icon at 1.1s, sound at 5.666s, material
		// fade at 6.0s. CancelInvoke in the end routine drops any of these not yet fired.
		Invoke ("RTEV_Boss2shibuki", 1.0f);
		Invoke ("RTEV_suikoIN_skipIcon", 1.1f);
		Invoke ("RTEV_Boss2unari", 5.666f);
		Invoke ("RTEV_BossCol2FadeON", 6.0f);
	}

	// スキップ画面表示
	void RTEV_suikoIN_skipIcon(){
		skipUIpos = skipUI.transform.position;
		// Moves the skip UI to its shown x; the end routine moves it back to -86.76.
		skipUIpos.x = -91.09f;
		skipUI.transform.position = skipUIpos;
	}

	void RTEV_Boss2shibuki(){
		if (RTskipFrag_suikoIN == true) {
			return;
		}
		// The splash is created under this name so RTEV_suikoIN2 can find it and hide it.
		string skRT_shibuki1 = "skRT_shibuki1";
		Vector3 Pos_skRT_shibuki1 = sk.transform.position;
		float Size_skRT_shibuki1 = 1.2f;
		EFshibukiScript.cloneShibuki1 (skRT_shibuki1, Pos_skRT_shibuki1, Size_skRT_shibuki1);
		eventSE1Script.playSE_EV ("NoLayer", "SE_zaban", 0.55f);
	}

	void RTEV_Boss2unari(){
		if (RTskipFrag_suikoIN == true) {
			return;
		}
		eventSE2Script.playSE_EV ("OFF", "SE_kekeke", 0.51f);
	}

	void RTEV_BossCol2FadeON(){
		if (RTskipFrag_suikoIN == true) {
			return;
		}
		StartCoroutine ("RTEV_BossCol2FadeCor");
	}
	/// <summary>
	/// The skip flag is checked only once here, before the loop starts.
	/// </summary>
	IEnumerator RTEV_BossCol2FadeCor(){
		if (RTskipFrag_suikoIN == true) {
			yield break;
		}
		VS_BossCol_02Rend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 0.0f);
		// Alpha rises by 0.025 per fixed step, so it takes about 40 steps from 0 to 1; the
		// assignment after the loop sets alpha to exactly 1 whatever the float sum reached.
		while (VS_BossCol_02Rend.sharedMaterial.color.a < 1.0f) {
			VS_BossCol_02Rend.sharedMaterial.color += new Color (0.0f, 0.0f, 0.0f, 0.025f);
			yield return new WaitForFixedUpdate ();
		}
		VS_BossCol_02Rend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1.0f);
	}

	// イベント シーン2
	public void RTEV_suikoIN2(){
		if (RTskipFrag_suikoIN == true) {
			return;
		}
		animCam.Play (camClip2.name);
		sk.transform.position = new Vector3 (4.5f, -1f, 6.0f);
		// Hides the first splash, found by the name given in RTEV_Boss2shibuki, before the second
		// one is spawned.
		GameObject skRT_shibuki1 = GameObject.Find ("skRT_shibuki1");
		skRT_shibuki1.SetActive (false);
		string skRT_shibuki2 = "skRT_shibuki2";
		// With sk placed at (4.5,-1,6), the second splash is spawned at (5.4,-1,7).
		Vector3 Pos_skRT_shibuki2 = sk.transform.position + new Vector3 (0.9f, 0f, 1.0f);
		float Size_skRT_shibuki2 = 1.2f;
		EFshibukiScript.cloneShibuki2 (skRT_shibuki2, Pos_skRT_shibuki2, Size_skRT_shibuki2);
		eventSE1Script.playSE_EV ("NoLayer", "SE_zaban", 0.55f);
	}
		
	// === イベント終了処理 === //
	public void RTEV_suikoIN_End(){
		if (RTskipFrag_suikoIN == true) {
			return;
		}

		// Runs before the Invoke at the end of this method, so RTEV_suikoIN_After is not
		// cancelled.
		CancelInvoke ();
		fadePanel.color = new Color (0.0f, 0.0f, 0.0f, 1f);
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -86.76f;
		skipUI.transform.position = skipUIpos;
		MessageScript.serifuKesu ();
		// Set right away, so a repeated call to this method or a late call to scene 2 returns
		// without doing anything.
		RTskipFrag_suikoIN = true;

		GlobalSetScript.NowPlayRT = 0;
		animPCRT = PCRT.GetComponent<Animation> ();
		animCam = GetComponent<Animation> ();
		animCam.RemoveClip ("camTemp_RT_suikoIN1");
		animCam.RemoveClip ("camTemp_RT_suikoIN2");
		animPCRT.RemoveClip ("RT_suikoIN");
		camClip1 = null;
		camClip2 = null;
		pcClip = null;
		Resources.UnloadAsset (camClip1);
		Resources.UnloadAsset (camClip2);
		Resources.UnloadAsset (pcClip);
		Resources.UnloadUnusedAssets ();	// アセットを解放
		GlobalSetScript.EVcamfrag = 1;

		Destroy (PCRT);
		// Without "kamen_ON", child 0 stays hidden and children 1–6 are shown; with it, children
		// 0–5 are shown and child 6 stays hidden.
		if (GlobalSetScript.joutaiList.Contains ("kamen_ON") == false) {
			GameObject childpc0 = PC.gameObject.transform.GetChild (0).gameObject;
			childpc0.GetComponent<Renderer> ().enabled = false;
			for (int i=1 ; i <= 6 ; i++) {
				GameObject childpci = PC.gameObject.transform.GetChild (i).gameObject;
				childpci.GetComponent<Renderer> ().enabled = true;
			}
		} else {
			for (int i=0 ; i <= 5 ; i++) {
				GameObject childpc = PC.gameObject.transform.GetChild (i).gameObject;
				childpc.GetComponent<Renderer> ().enabled = true;
			}
			GameObject childpc6 = PC.gameObject.transform.GetChild (6).gameObject;
			childpc6.GetComponent<Renderer> ().enabled = false;
		}

		animator.SetInteger ("nowKey", 0);

		animatorSK.applyRootMotion = false;
		animatorSK.SetTrigger ("skGoIdl");
		// Puts PC, sk and the camera parent at fixed places for the fight; the camera parent is
		// set 0.5 units to the left on x of FollowTarget.
		PC.transform.position = new Vector3 (5.22f, -0.1f, 12.07f);
		PC.transform.eulerAngles = new Vector3 (0.0f, 180.0f, 0.0f);
		sk.transform.position = new Vector3 (5.0f, -1f, 6.0f);
		sk.transform.eulerAngles = new Vector3 (0, 0, 0);
		camOya.transform.position = target.transform.position + new Vector3 (-0.5f, 0.0f, 0.0f);
		// Makes the boss collider fully opaque and turns its MeshCollider on, which RTEV_suikoIN1
		// had turned off.
		VS_BossCol_02Rend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1.0f));
		VS_BossCol_02.GetComponent<MeshCollider> ().enabled = true;

		// fadePanel was set to black above, so the scene change happens out of view and is faded
		// in one second later.
		Invoke ("RTEV_suikoIN_After", 1.0f);
	}

	void RTEV_suikoIN_After(){
		EVcam01.fieldOfView = 45f;
		eventSE1Script.EventSEstop ();
		// Event audio volume goes back to 1 after both sources are stopped.
		Event_SE1.GetComponent<AudioSource> ().volume = 1.0f;
		eventSE2Script.EventSEstop ();
		Event_SE2.GetComponent<AudioSource> ().volume = 1.0f;
		MEloopScript.MEstop ();
		// ** ボスバー表示
		Vector3 nextPos_bar = bar_boss.transform.position;
		nextPos_bar.y = -5.45f;
		bar_boss.transform.position = nextPos_bar;
		bar_boss.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
		GlobalSetScript.joutaiList.Add ("BossBar_ON");

		// ** 名札表示
		Vector3 Pos_nafuda = new Vector3 (-336.25f, 7.5f, 0);	// 位置指定。
		Vector3 Size_nafuda = new Vector3 (420.0f, 262.5f, 1.0f);	// 大きさ指定。
		// LangN 0–3 selects the name tag variant; any other value shows no tag.
		switch (GlobalSetScript.LangN) {
		case 0:
			CheckONScript.otherhyouji ("nafuda_sk", Pos_nafuda, Size_nafuda);
			break;
		case 1:
			CheckONScript.otherhyouji ("nafuda_sk_E", Pos_nafuda, Size_nafuda);
			break;
		case 2:
			CheckONScript.otherhyouji ("nafuda_sk_H", Pos_nafuda, Size_nafuda);
			break;
		case 3:
			CheckONScript.otherhyouji ("nafuda_sk_C", Pos_nafuda, Size_nafuda);
			break;
		}
			
		BGMloopScript.BGMstop ();
		// Stops the looping music first, then starts the intro track with the two names given.
		BGMplayScript.BGMintro ("BGM_galaxy1","BGM_galaxy2",0,0.47f);
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN","Black");
		// The name tag is removed four seconds later through otherKesu.
		Invoke ("suiko_nafudaKesu", 4.0f);
	}

	void suiko_nafudaKesu(){
		CheckONScript.otherKesu ();
	}



	// === フレーム更新 === //
	void Update () {
		// Does nothing unless cutscene 8 is the one playing.
		if (GlobalSetScript.NowPlayRT != 8) {
			return;
		}
		if (GlobalSetScript.EVcamfrag == 1000) {
			// Each frame, PC takes the position and rotation of the clone's child 7, so PC follows
			// the animated figure while the event camera is active.
			PC.transform.position = woman.transform.position;
			PC.transform.eulerAngles = woman.transform.eulerAngles;
		}

	}
}
