/*
 * Plays a short scripted scene and then loads Scene_Non. nawaOrosued sets flags and shows PC's
 * children 0 to 5 with child 6 hidden. It also places PC at a fixed pose, loads two camera clips,
 * instantiates nwbsg_skinprfb and starts its animation. nawaOrosued2 switches to the second camera
 * clip. nawaOrosu_End tears down once, guarded by RTnowFrag_nawaOrosu, and records "nawa_Downed";
 * one second later nawaOrosu_After restores audio and loads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class nawaOroshi : MonoBehaviour {
	private GlobalSet GlobalSetScript;

	private GameObject PC;
	private PCmotion PCmotionScript;
	private Animator animator;

	private GameObject camOya;
	private GameObject target;
	private Camera EVcam01;

	private Image fadePanel;
	private Fade FadeScript;

	private GameObject message;

	private GameObject Event_SE1;
	private eventSE eventSE1Script;

	private Animation animCam;
	private AnimationClip camClip1;
	private AnimationClip camClip2;

	public GameObject nwbsg_skinprfb;
	private GameObject nwbsg_skin;
	private Animation nwbsg_skin_anim;

	/// <summary>
	/// Set only in nawaOrosued and cleared in nawaOrosu_End, so End does nothing unless nawaOrosued
	/// ran first, and it acts at most once per run.
	/// </summary>
	private bool RTnowFrag_nawaOrosu;

	void Start () {

	//スクリプトの格納
		GameObject Global = GameObject.Find ("Global_Null");
		GlobalSetScript = Global.GetComponent<GlobalSet>();
		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();
		FadeScript = Global.GetComponent<Fade> ();

		message = GameObject.Find ("message");

		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();
		animator = PC.GetComponent<Animator> ();

		camOya = GameObject.Find ("Cam_oya");
		target = GameObject.Find ("FollowTarget");
		EVcam01 = GameObject.Find ("EVcam01").GetComponent<Camera> ();

		Event_SE1 = GameObject.Find ("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE> ();

	}

	void nawaOrosued () {

		message.SendMessage ("mssr", "");
		GlobalSetScript.EVcamfrag = 1000;
		PCmotionScript.ATfrag = 0;
		RTnowFrag_nawaOrosu = true;

		//フェードアウトのスタート値
		fadePanel.color = new Color(0, 0, 0, 1);

		//通常カメラのPCをオン
		for(int i = 0; i <= 5; i++){
			GameObject PCchild = PC.gameObject.transform.GetChild(i).gameObject;
			PCchild.GetComponent<Renderer> ().enabled = true;
		}

		//カメラの時に目、赤で切り替えるマテリアル非適用
		GameObject ParkerKabuchild = PC.gameObject.transform.GetChild(6).gameObject;
		ParkerKabuchild.GetComponent<Renderer> ().enabled = false;

		//PCを引っ張る前のポジション
		animator.SetInteger("nowKey", 0);
		PC.transform.position = new Vector3(29.65f,-11.6f,14.18f);
		PC.transform.eulerAngles = new Vector3(0,30,0);

		//カメラアニメ初期設定
		animCam = GetComponent<Animation>();
		camClip1 = Resources.Load ("Others/nawaOroshi/camTemp_nawaOroshi1")as AnimationClip; 
		camClip2 = Resources.Load ("Others/nawaOroshi/camTemp_nawaOroshi2")as AnimationClip; 
		animCam.AddClip (camClip1,camClip1.name);
		animCam.AddClip (camClip2,camClip2.name);

		//忍者スキンをロード
		nwbsg_skin = GameObject.Instantiate(nwbsg_skinprfb) as GameObject;
		nwbsg_skin.name = nwbsg_skinprfb.name;
		nwbsg_skin_anim = nwbsg_skin.GetComponent<Animation>();
		nwbsg_skin.transform.position = new Vector3(30.74f ,-11.25f ,13.783f);
		nwbsg_skin.transform.eulerAngles = new Vector3(0, 39.8f, 0);

		//アニメーション再生
		nwbsg_skin_anim.Play();
		animCam.Play (camClip1.name);
		EVcam01.fieldOfView = 45;

		FadeScript.gamenFadeStart ("IN","Black");
		eventSE1Script.playSE_EV("NoLayer","SE_nawaOtosu",0.78f);

	}

	//0.8× animの秒数 SE出す秒数で調整
	public void nawaOrosued2 () {
		// Has no guard. It must come after nawaOrosued and before nawaOrosu_End, since camClip2 is
		// non-null only between them.
		animCam.Play (camClip2.name);
	}

	public void nawaOrosu_End () {
		if (RTnowFrag_nawaOrosu == true) {
			fadePanel.color = new Color(0, 0, 0, 1);
			RTnowFrag_nawaOrosu = false;

			//アニメーションをはずす
			animCam = GetComponent<Animation> ();
			animCam.RemoveClip("camTemp_nawaOroshi1");
			animCam.RemoveClip("camTemp_nawaOroshi2");

			camClip1 = null;
			camClip2 = null;

			Resources.UnloadAsset (camClip1);
			Resources.UnloadAsset (camClip2);
			Resources.UnloadUnusedAssets();

			//終了フラグを立てる
			GlobalSetScript.joutaiList.Add ("nawa_Downed");
			// Snaps the camera parent onto FollowTarget with no offset.
			camOya.transform.position = target.transform.position;

			Invoke ("nawaOrosu_After",1);
		}
	}

	void nawaOrosu_After () {

		//カメラの画角を戻す
		EVcam01.fieldOfView = 45;

		//常時SE停止
	 	eventSE1Script.EventSEstop();
	 	//各音源     の音量やインスペクターの値を通常時に戻す
		Event_SE1.GetComponent<AudioSource> ().volume = 1;

		// Sets EVcamfrag to 85 just before the load. LoadScene with its default single mode
		// unloads the current scene, this object included.
		GlobalSetScript.EVcamfrag = 85;
		SceneManager.LoadScene ("Scene_Non");

	}

}
