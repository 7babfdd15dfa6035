/*
 * Runs a scripted pulley event. kassha_Rolling blacks the screen and hides the PC's renderers. It
 * then spawns a copy of PCprfb and loads one clip for that copy and three for this object's
 * camera, and a coroutine waits for the clips to register before kassha_Rolling1 starts the
 * animations, the fade-in and the sounds. While RTnowFrag_kasshaRoll is set and EVcamfrag is 1000,
 * Update keeps the real PC on the copy's child 7. kassha_Rolled ends the event once, destroying
 * the copy and restoring the PC by kamen_ON, and one second later kassha_Roll_After resets audio
 * and loads Scene_Non.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class kasshaRoll : MonoBehaviour {

	private GlobalSet GlobalSetScript;
	private Image fadePanel;
	private Fade FadeScript;

	private GameObject message;
    private Message MessageScript;

    private GameObject PC;
	private PCmotion PCmotionScript;
	private Animator animator;
	
	private GameObject camOya;
	private GameObject target;
	
	private Camera EVcam01;
	
	private GameObject BGM_Looper;
	private AudioSource BGM_LooperAudioS;
	
	private GameObject Event_SE1;
	private eventSE eventSE1Script;
	private GameObject Event_SE2;
	private eventSE eventSE2Script;
	
	/// <summary>
	/// Set in the Inspector. The spawned copy needs an Animation component and at least eight
	/// children, with a Renderer on child 6 and child 7 as the transform the PC follows.
	/// </summary>
	public GameObject PCprfb;
	private GameObject PCRT;
	private GameObject woman;
	private Animation animPCRT;
	private AnimationClip pcClip;
	
	private Animation animCam;
    private AnimationClip camClip1;
    private AnimationClip camClip2;
    private AnimationClip camClip3;
	
	private GameObject kassharin;
	private Animation kassharin_anim;
	
	private GameObject kaidan_2;
	private Animation kaidan_2_anim;
	
	private GameObject rp;
	private Animator rpAnim;
	
	/// <summary>
	/// Set in kassha_Rolling and cleared in kassha_Rolled; it gates both Update's position copying
	/// and the end handler.
	/// </summary>
	private bool RTnowFrag_kasshaRoll = false;
	
	void Start () {
		//Global_Nullって名前のゲームオブジェクト取ってくる
		GameObject global = GameObject.Find("Global_Null");
		
		//GlobalSetから取ってきたオブジェクトにアタッチされてるスクリプトを取ってくる
		GlobalSetScript = global.GetComponent<GlobalSet>();

		//FadePanelからイメージを取り出す
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();

		//Globalは第一階層に作られた場所をしっかり指定しなきゃいけない
		FadeScript = global.GetComponent<Fade>();

		// MessageScript is used only in kassha_Rolled, to clear the closing line of dialogue.
		message = GameObject.Find("message");
        MessageScript = message.GetComponent<Message>();

        PC = GameObject.Find("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();
		animator = PC.GetComponent<Animator>();
		
		camOya = GameObject.Find("Cam_oya");
		
		target = GameObject.Find("FollowTarget");
		
		BGM_Looper = GameObject.Find("BGM_Looper");
		// This source is paused in kassha_Rolling1, and nothing in this class resumes it before
		// Scene_Non loads.
		BGM_LooperAudioS = BGM_Looper.GetComponent<AudioSource>();
		
		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();
		Event_SE2 = GameObject.Find("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE>();

		kassharin = GameObject.Find("kassharin");
		kassharin_anim = kassharin.GetComponent<Animation>();

		kaidan_2 = GameObject.Find("kaidan_2");
        kaidan_2_anim = kaidan_2.GetComponent<Animation>();
    }
	
	private void kassha_Rolling(){
		//テキスト削除
		message.SendMessage("mssr", "");

		GlobalSetScript.EVcamfrag = 1000;

		PCmotionScript.ATfrag = 0;
		
		RTnowFrag_kasshaRoll=true;

		//フェードパネルを黒くしておいて
		fadePanel.color = new Color (0.0f, 0.0f, 0.0f, 1.0f);

		// rp is looked up here rather than in Start, so the rope object only has to exist and be
		// active when the event begins.
		rp = GameObject.Find("rp");
		rpAnim = rp.GetComponent<Animator>();

		//keyを初期化
		animator.SetInteger("nowKey", 0);
		
		//おじさん隠す
		for(int i=0; i<=6; i++){
			// Hides the same seven children, 0 to 6, that kassha_Rolled later shows again in one
			// of two patterns.
			GameObject PC_childOjisan = PC.gameObject.transform.GetChild(i).gameObject;
			PC_childOjisan.GetComponent<Renderer>().enabled=false;
		}
		
		//PC生成
		PCRT = (GameObject)Instantiate(PCprfb);
		// Copying the prefab's name drops the (Clone) suffix that Instantiate adds.
		PCRT.name=PCprfb.name;
		animPCRT = PCRT.GetComponent<Animation>();
		
		//居るはずの場所にいなかったら困る
		woman = PCRT.gameObject.transform.GetChild(7).gameObject;
		GameObject PC_childHige = PCRT.gameObject.transform.GetChild(6).gameObject;
		PC_childHige.GetComponent<Renderer>().enabled=false;

		//■アニメーション関連
		//■PC

		//anim指定
		animPCRT = PCRT.GetComponent<Animation>();
		
		//clip指定
		pcClip = Resources.Load("RT/kasshaRoll/RT_kasshaRoll") as AnimationClip;
		
		animPCRT.AddClip(pcClip, pcClip.name);
		
		//■カメラ
		//anim指定
		animCam = GetComponent<Animation>();
		
		//clip指定
		camClip1 = Resources.Load("RT/kasshaRoll/camTemp_RT_kasshaRoll1") as AnimationClip;
        camClip2 = Resources.Load("RT/kasshaRoll/camTemp_RT_kasshaRoll2") as AnimationClip;
        camClip3 = Resources.Load("RT/kasshaRoll/camTemp_RT_kasshaRoll3") as AnimationClip;
		
        animCam.AddClip(camClip1, camClip1.name);
        animCam.AddClip(camClip2, camClip2.name);
        animCam.AddClip(camClip3, camClip3.name);

		//焦点揃わせ
		StartCoroutine("Cor_kasshaRoll");
	}
	
	private IEnumerator Cor_kasshaRoll(){
		
		// Rechecks each frame until animPCRT reports exactly two clips and animCam exactly four,
		// then schedules kassha_Rolling1 for one second later.
		while(animPCRT.GetClipCount()!=2){
			yield return null;
		} 
		
		while(animCam.GetClipCount()!=4){
			yield return null; 			
		}
		
		//カメラセットが終わる時間是即ち、wait時間
		Invoke("kassha_Rolling1",1);
		
		yield break;
	}
	
	private void kassha_Rolling1(){
		//PCアニメ　始
		animPCRT.Play(pcClip.name);
		kassharin_anim.Play();
		kaidan_2_anim.Play();
		rpAnim.SetInteger("ropeNow",1);

		//カメラアニメ　始
		animCam.Play(camClip1.name);
		
		//カメラズームする
		EVcam01.fieldOfView=45;
		
		//フェードイン
		FadeScript.gamenFadeStart("IN","Black");
		
		BGM_LooperAudioS.Pause();
		
		//音ならすのみ
		eventSE2Script.playSE_EV("ON","SE_kassha",0.59f);
		
		// SE_kakushiKD_Play runs 5.033 seconds after SE_kassha starts on Event_SE2.
		Invoke("SE_kakushiKD_Play",5.033f);//SE_Kakushiナントカは約5秒後に始まるよ
	}
	
	/// <summary>
	/// kassha_Rolling2 and kassha_Rolling3 only switch camera clips, and need the clips loaded in
	/// kassha_Rolling.
	/// </summary>
	public void kassha_Rolling2(){
		//アニメ　始
		animCam.Play(camClip2.name);
	}
	
	public void kassha_Rolling3(){
		//アニメ　始
		animCam.Play(camClip3.name);
	}
	
	private void SE_kakushiKD_Play(){
		// Turns Event_SE2, which plays SE_kassha, down to 0.19 before SE_kakushiKD starts on
		// Event_SE1; kassha_Roll_After sets both volumes back to 1.
		AudioSource tempC = Event_SE2.GetComponent< AudioSource >();
		tempC.volume = 0.19f;
		eventSE1Script.playSE_EV("OFF","SE_kakushiKD",0.59f);
	}
	
	public void kassha_Rolled(){
		//階段少年が終わったらスクリプトから呼ばれる
		//RT中じゃなかったら抜けれ
		if(!RTnowFrag_kasshaRoll){
			// Returns when no event is active, so only the first call after kassha_Rolling does
			// the cleanup.
			return;
		}else{
			//フェードパネルを黒くしておいて
			fadePanel.color = new Color (0.0f, 0.0f, 0.0f, 1.0f);

			//シーンの最後で表示されたキリン女のメッセージを消す
			MessageScript.serifuKesu();
			
			//ウエイト掛けてる間に別のファンクション呼ばないようにするフラグ
			RTnowFrag_kasshaRoll=false;
		
			//anim指定
			animPCRT = PCRT.GetComponent<Animation>();
			animCam = GetComponent<Animation>();
			
			//再生を中止
			animPCRT.Stop();

			//ロープおろし
			rpAnim.SetInteger("ropeNow",0);
			
			//カメラのアニメーションを破棄
			animCam.RemoveClip("camTemp_RT_kasshaRoll1");
            animCam.RemoveClip("camTemp_RT_kasshaRoll2");
            animCam.RemoveClip("camTemp_RT_kasshaRoll3");
			
			//PCのアニメーションを中止後に破棄
			animPCRT.RemoveClip("RT_kasshaRoll");
			
			camClip1 = null;
			camClip2 = null;
			camClip3 = null;
			
			pcClip = null;
			
			Resources.UnloadAsset(camClip1);
			Resources.UnloadAsset(camClip2);
			Resources.UnloadAsset(camClip3);
			
			Resources.UnloadAsset(pcClip);
			
			Resources.UnloadUnusedAssets();
			
			// EVcamfrag goes from 1000 to 1 here, and then to 82 in kassha_Roll_After just before
			// the scene loads.
			GlobalSetScript.EVcamfrag=1;
			
			// RTnowFrag_kasshaRoll is already false, so Update no longer reads woman from the copy
			// destroyed here.
			Destroy(PCRT);
			
			// kaidan2_Down is recorded in joutaiList as the event's lasting result.
			GlobalSetScript.joutaiList.Add("kaidan2_Down");

			//kamen_ONがフラグリストに入っていたらおじさんの顔を表示する
			if(GlobalSetScript.joutaiList.Contains("kamen_ON")){
				//おじさん再訪
				for(int i=0; i<=5; i++){
					// With kamen_ON, children 0 to 5 are shown and child 6 stays hidden.
					GameObject PC_childOjisan = PC.gameObject.transform.GetChild(i).gameObject;
					PC_childOjisan.GetComponent<Renderer>().enabled=true;
				}
				GameObject PC_childHige = PC.gameObject.transform.GetChild(6).gameObject;
				PC_childHige.GetComponent<Renderer>().enabled=false;
			}else{
				//PC顔非表示
				GameObject PC_childHige = PC.gameObject.transform.GetChild(0).gameObject;
					PC_childHige.GetComponent<Renderer>().enabled=false;
				
				//おじさん再訪
				for(int i=1; i<=6; i++){
					GameObject PC_childOjisan = PC.gameObject.transform.GetChild(i).gameObject;
					PC_childOjisan.GetComponent<Renderer>().enabled=true;
				}

			}
			
			// Resets the animator's nowKey to 0, as was done at the start of the event.
			animator.SetInteger("nowKey", 0);
			
			//エフェクトが自分のそばで表示されないようカメラの位置を戻す
			camOya.transform.position = target.transform.position;
			
			Invoke("kassha_Roll_After",1);//カメラ戻った後にフェードインしなきゃいけないので少しウエイトかける
		}
	}
	
	private void kassha_Roll_After(){
		//カメラのFOVを元に戻す
		EVcam01.fieldOfView=45;
		eventSE1Script.EventSEstop();
		AudioSource eventSESrc1 = Event_SE1.GetComponent< AudioSource >();
		eventSESrc1.volume = 1f;
		eventSE2Script.EventSEstop();
		AudioSource eventSESrc2 = Event_SE2.GetComponent< AudioSource >();
		eventSESrc2.volume = 1f;
		
		// Sets EVcamfrag to 82 just before Scene_Non loads.
		GlobalSetScript.EVcamfrag = 82;

		//kasshaRollが終わるとScene_Nonへ行くことにする
		SceneManager.LoadScene("Scene_Non");
	}
	
	/// <summary>
	/// Each frame while the event runs and EVcamfrag is 1000, the hidden PC is moved and turned to
	/// match the animated copy's child 7.
	/// </summary>
	void Update () {
		if(RTnowFrag_kasshaRoll){
			if(GlobalSetScript.EVcamfrag==1000){
				PC.transform.position = woman.transform.position;
				PC.transform.eulerAngles = woman.transform.eulerAngles;	
			}
		}
	}
}
