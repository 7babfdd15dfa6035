/*
 * Runs a scripted camera sequence for a bookshelf event. RTEV_kamonSet blacks the screen, hides
 * the PC's renderers, loads five camera clips from Resources onto this object's Animation and
 * plays the first. RTEV_kamonSet2 to RTEV_kamonSet5 each play the next clip, most of them with a
 * sound. Start must run first, since it caches every scene object and script the later methods
 * use. RTEV_hon_moved ends the sequence only while RTnowFrag_kamonSet is set: it restores the PC
 * and hides the bookshelf and clock objects, and one second later RTEV_honMove_After resets audio,
 * fades in and starts new BGM.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class kamonSet : MonoBehaviour {
	
	private GlobalSet GlobalSetScript;
	private Image fadePanel;
	private Fade FadeScript;
	
	private GameObject message;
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
	
	private GameObject ME_Looper;
	private MEloop MEloopScript;
	
	private GameObject Event_SE1;
	private eventSE eventSE1Script;
	private GameObject Event_SE2;
	private eventSE eventSE2Script;
	
	private Animation animCam;
	private AnimationClip camClip1;
	private AnimationClip camClip2;
	private AnimationClip camClip3;
	private AnimationClip camClip4;
	private AnimationClip camClip5;
	
	private GameObject PointL6;
	private Light PointL6Light;
	
	/// <summary>
	/// Set by RTEV_kamonSet and cleared by RTEV_hon_moved, so the end handler's work runs once for
	/// each sequence.
	/// </summary>
	private bool RTnowFrag_kamonSet = false;

	// Use this for initialization
	void Start () {
		//Global_Nullって名前のゲームオブジェクト取ってくる
		GameObject global = GameObject.Find("Global_Null");
		
		//GlobalSetから取ってきたオブジェクトにアタッチされてるスクリプトを取ってくる
		GlobalSetScript = global.GetComponent<GlobalSet>();

		//FadePanelからイメージを取り出す
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();

		//Globalは第一階層に作られた場所をしっかり指定しなきゃいけない
		FadeScript = global.GetComponent<Fade>();

		
		// GameObject.Find returns null when no active object has the name, and the GetComponent
		// calls that follow would then throw, so all of these objects must exist and be active
		// when Start runs.
		message = GameObject.Find("message");
		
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
		
		ME_Looper = GameObject.Find("ME_LooperA");
		MEloopScript = ME_Looper.GetComponent<MEloop>();
		
		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();
		Event_SE2 = GameObject.Find("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE>();
	}

	//Scene_INの入り切りに置いてあるスクリプトから呼んでくれ
	private void RTEV_kamonSet(){
		//テキスト削除
		message.SendMessage("mssr", "");
		
		// EVcamfrag holds 1000 for the whole sequence and is set back to 0 in RTEV_honMove_After.
		GlobalSetScript.EVcamfrag = 1000;

		PCmotionScript.ATfrag = 0;
		
		RTnowFrag_kamonSet = true;
		
		//フェードパネルを黒くしておいて
		fadePanel.color = new Color (0.0f, 0.0f, 0.0f, 1.0f);

		//keyを初期化
		animator.SetInteger("nowKey", 0);
		
		//おじさん隠す
		for(int i=0; i<=6; i++){
			// Children 0 through 6 of PC, seven in all, are hidden, so PC needs at least seven
			// children, each with a Renderer, or this loop throws.
			GameObject PC_childOjisan = PC.gameObject.transform.GetChild(i).gameObject;
			PC_childOjisan.GetComponent<Renderer>().enabled=false;
		}
		
		
		//anim指定
		animCam = GetComponent<Animation>();
		
		//clip指定
		camClip1 = Resources.Load("Others/hondana_temp/camTemp_hon1") as AnimationClip;
		camClip2 = Resources.Load("Others/hondana_temp/camTemp_hon2") as AnimationClip;
		camClip3 = Resources.Load("Others/hondana_temp/camTemp_hon3") as AnimationClip;
		camClip4 = Resources.Load("Others/hondana_temp/camTemp_hon4") as AnimationClip;
		camClip5 = Resources.Load("Others/hondana_temp/camTemp_hon5") as AnimationClip;
		
		// Each clip is added under its asset name, which is why RTEV_hon_moved can remove them by
		// the literal names camTemp_hon1 to camTemp_hon5.
		animCam.AddClip(camClip1, camClip1.name);
		animCam.AddClip(camClip2, camClip2.name);
		animCam.AddClip(camClip3, camClip3.name);
		animCam.AddClip(camClip4, camClip4.name);
		animCam.AddClip(camClip5, camClip5.name);

		//状態リストに本棚準備完了を表すフラグを立てる
		GlobalSetScript.joutaiList.Add("kamon_Seting");

		//本棚のクローンを作る
		GameObject iroiroIN_script = GameObject.Find("IN_World");
		iroiroIN script_kamonClone = iroiroIN_script.GetComponent<iroiroIN>();
        script_kamonClone.clone_kamonita();

        //時計が動く
        GameObject hondana_2= GameObject.Find("Scene_IN/hondana_2");
        Animation hondana_2_anim = hondana_2.GetComponent<Animation>();
		GameObject hondana_3= GameObject.Find("Scene_IN/hondana_3");
		Animation hondana_3_anim = hondana_3.GetComponent<Animation>();
        hondana_2_anim.Play();
        hondana_3_anim.Play();

        //カメラアニメ　始
        animCam.Play(camClip1.name);

		//カメラズームする
		EVcam01.fieldOfView=45;
		
		//BGM止める
		BGMloopScript.BGMstop();
		
		//フェードイン
		FadeScript.gamenFadeStart("IN","Black");
		
		//音ならすのみ
		eventSE1Script.playSE_EV("NoLayer","SE_kacyan",0.59f);
	}
	
	/// <summary>
	/// RTEV_kamonSet2 to RTEV_kamonSet4 alternate the chime between Event_SE2, Event_SE1 and
	/// Event_SE2, and rely on RTEV_kamonSet having already loaded and added the camera clips.
	/// </summary>
	public void RTEV_kamonSet2(){
		//音ならすのみ
		eventSE2Script.playSE_EV("NoLayer","SE_tokeikane",0.59f);
		animCam.Play(camClip2.name);
	}
	
	public void RTEV_kamonSet3(){
		//音ならすのみ
		eventSE1Script.playSE_EV("NoLayer","SE_tokeikane",0.59f);
		animCam.Play(camClip3.name);
	}
	
	public void RTEV_kamonSet4(){
		//音ならすのみ
		eventSE2Script.playSE_EV("NoLayer","SE_tokeikane",0.59f);
		animCam.Play(camClip4.name);
	}
	
	/// <summary>
	/// Plays the last clip at once, and Invoke calls SE_hondana_Play by name half a second later.
	/// </summary>
	public void RTEV_kamonSet5(){
		animCam.Play(camClip5.name);
		Invoke("SE_hondana_Play",0.5f);
	}
	
	private void SE_hondana_Play(){
		//音ならす
		eventSE2Script.playSE_EV("NoLayer","SE_hondana",0.59f);
	}
	
	public void RTEV_hon_moved(){
		//本棚たちが移動しきったらスクリプトから呼ばれる

		//RT中じゃなかったら抜けれ
		if(!RTnowFrag_kamonSet){
			// Returns when no sequence is active, so a call before RTEV_kamonSet, or a second
			// call, does nothing.
			return;
		}else{
			//フェードパネルを黒くしておいて
			fadePanel.color = new Color (0.0f, 0.0f, 0.0f, 1.0f);
			
			//ウエイト掛けてる間に別のファンクション呼ばないようにするフラグ
			RTnowFrag_kamonSet=false;
			
			animCam = GetComponent<Animation>();
			
			//カメラのアニメーションを中止後に破棄
			animCam.RemoveClip("camTemp_hon1");
			animCam.RemoveClip("camTemp_hon2");
			animCam.RemoveClip("camTemp_hon3");
			animCam.RemoveClip("camTemp_hon4");
			animCam.RemoveClip("camTemp_hon5");
			
			camClip1 = null;
			camClip2 = null;
			camClip3 = null;
			camClip4 = null;
			camClip5 = null;
			
			Resources.UnloadAsset(camClip1);
			Resources.UnloadAsset(camClip2);
			Resources.UnloadAsset(camClip3);
			Resources.UnloadAsset(camClip4);
			Resources.UnloadAsset(camClip5);
			
			// Frees assets that nothing references any more, which includes the camera clips once
			// they are removed from the Animation and cleared from the fields.
			Resources.UnloadUnusedAssets();
			
			//おじさん再訪
			for(int i=0; i<=5; i++){
				// Children 0 to 5 are shown again while child 6 stays hidden, unlike the start,
				// where all seven were hidden.
				GameObject PC_childOjisan = PC.gameObject.transform.GetChild(i).gameObject;
				PC_childOjisan.GetComponent<Renderer>().enabled=true;
			}
			GameObject PC_childHige = PC.gameObject.transform.GetChild(6).gameObject;
			PC_childHige.GetComponent<Renderer>().enabled=false;
			// PC goes to a fixed spot facing 180 degrees about Y, and the camera parent is then
			// moved onto FollowTarget's position.
			PC.transform.position = new Vector3(12.9f,8.64f,-22.25f);
			PC.transform.eulerAngles = new Vector3(0,180,0);

			camOya.transform.position = target.transform.position;

			// GameObject.Find only finds active objects, so each of these seven must still be
			// active here. The RTnowFrag_kamonSet guard keeps this block from running a second
			// time.
			GameObject label1 = GameObject.Find("db_kubomi");
            label1.SetActive(false);
            GameObject label2 = GameObject.Find("kabe_hondana");
            label2.SetActive(false);
            GameObject label3 = GameObject.Find("db_hondana11");
			label3.SetActive(false);
			GameObject label4 = GameObject.Find("db_hondana12");
			label4.SetActive(false);
			GameObject label5 = GameObject.Find("db_clock1");
			label5.SetActive(false);
			GameObject label6 = GameObject.Find("db_clock2");
			label6.SetActive(false);
			GameObject label7 = GameObject.Find("db_clock3");
			label7.SetActive(false);

			//おじさんの顔の部分をOnにするかしないかを変えるのにちょっと待たなきゃいけない/この待ち時間はフェードインが終わる時間よりも短くないと	
			Invoke("RTEV_honMove_After",1);
		}
	}
	
	private void RTEV_honMove_After(){
		//カメラにズームかける
		EVcam01.fieldOfView=45;
		// Stops both event sound sources and sets their volumes back to 1, then stops the ME and
		// BGM loops before the new intro starts.
		eventSE1Script.EventSEstop();
		AudioSource tempC = Event_SE1.GetComponent< AudioSource >();
		tempC.volume = 1f;
		eventSE2Script.EventSEstop();
		AudioSource tempC2 = Event_SE2.GetComponent< AudioSource >();
		tempC2.volume = 1f;
		MEloopScript.MEstop();
		BGMloopScript.BGMstop();
		
		// EVcamfrag goes from 1000 back to 0 one second after RTEV_hon_moved.
		GlobalSetScript.EVcamfrag=0;
		FadeScript.gamenFadeStart("IN","Black");
		
		BGMplayScript.BGMintro("BGM_yamiji1","BGM_yamiji2",0,0.23f);
	}
}
