using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class keyGet : MonoBehaviour
{
	//グローバル保存スクリプト
	GlobalSet GlobalSetScript;
	//UI状態確認スクリプト
	CheckON CheckONScript;
	//ウィンドウ状態変更コマンド
	Obj_kouka Obj_koukaScript;
	//ゲーム内フェード
	Image fadePanel;
	Fade FadeScript;

	//メッセージ表示
	GameObject message;
	Message MessageScript;
	
	//スキップとエスケープ用
	GameObject skipUI;//スキップ
	/// <summary>
	/// Scratch copy of the skip button's position, used to move the button off screen.
	/// </summary>
	Vector3 skipUIpos;

	//プレイヤー操作タンプ用
	GameObject PC;//ムービーの入れ替わる
	PCmotion PCmotionScript;
	Animator animator;

	GameObject camOya;
	GameObject target;
	Camera EVcam01;

	//外のSEとBGM
	GameObject BGM_Looper;
	BGMloop BGMloopScript;
	GameObject ME_Introer;
	MEplay MEplayScript;
	GameObject ME_Looper;
	MEloop MEloopScript;
	GameObject Event_SE1;
	eventSE eventSE1Script;

	//リアルタイムイベント用変数
	public GameObject PCprfb;//凄い奥の手-
	GameObject PCRT;
	GameObject woman;
	GameObject PCRTmask;//凄い奥の手
	GameObject PCRTmatsuge;//凄い奥の手
	GameObject PCRTng;
	Animation animPCRT;//凄い奥の手
	AnimationClip pcClip;
	Animation animCam;
	AnimationClip camClip1;//凄い奥の手
	AnimationClip camClip2;

	GameObject PointL6;//金色の鍵の光源
	Light PointL6Light;
	GameObject gl;//凄い奥の手
	Animator animatorGL;//凄い奥の手
	GameObject ef_hikari6;//凄い奥の手
	GameObject db_omamori;//小宮

	/// <summary>
	/// Prefab holding the key model and its Animation; it is cloned in RTEV_keyGet1 and destroyed
	/// in RTEV_keyGet_End.
	/// </summary>
	public GameObject keyY_RT_keyGetprfb;
	GameObject keyY_RT_keyGet;
	Animation keyY_anim;
	GameObject keyY_model;

	//keyGetシーンで使う
	bool RTskipFrag_keyGet;
	/// <summary>
	/// True only after OmamoriNakamiCor has added the key. RTEV_keyGet_After reads it to choose
	/// between putting the light back on the charm and removing the charm.
	/// </summary>
	bool keyY_GetFrag;//alterTrueで入手 bookTrueで既存の鍵

	/// <summary>
	/// GameObject.Find returns null for a missing or inactive name, and the following GetComponent
	/// call would then throw, so every object named here must be present and active.
	/// </summary>
	void Start ()
	{
		//メッセージ表示スクリプト
		message = GameObject.Find("message");
		MessageScript = message.GetComponent<Message>();
		//グローバルスクリプト
		GameObject Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		CheckONScript = Global_Null.GetComponent<CheckON>();
		Obj_koukaScript = Global_Null.GetComponent<Obj_kouka>();
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		FadeScript = Global_Null.GetComponent<Fade>();
		//スキップボタン
		skipUI = GameObject.Find("skipUI");
		
		//プレイヤースクリプト
		PC = GameObject.Find("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();
		animator = PC.GetComponent<Animator>();

		//カメラ類
		camOya = GameObject.Find("Cam_oya");
		//ターゲット取得
		target = GameObject.Find("FollowTarget");
		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
		//BGM
		BGM_Looper = GameObject.Find("BGM_Looper");
		BGMloopScript = BGM_Looper.GetComponent<BGMloop>();
		//ME
		ME_Introer = GameObject.Find("ME_IntroerA");
		MEplayScript = ME_Introer.GetComponent<MEplay>();
		ME_Looper = GameObject.Find("ME_LooperA");
		MEloopScript = ME_Looper.GetComponent<MEloop>();
		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();
	}
	void RTEV_keyGet1()
	{
		//テキスト初期化
		message.SendMessage("mssr",string.Empty);
		GlobalSetScript.EVcamfrag = 1000;//プレイヤーコントロールできるようにする
		//PC動き停める
		PCmotionScript.ATfrag = 0;
		//スキップしないからfalse
		RTskipFrag_keyGet = false;

		// 11 marks this event as running; Update checks for it.
		GlobalSetScript.NowPlayRT = 11;

		// The fade panel is made opaque so the setup below stays hidden until gamenFadeStart fades
		// it in.
		fadePanel.color = new Color(0,0,0,1);

		//テキスト取得
		switch (GlobalSetScript.LangN)
		{
			// LangN selects the language of the Book_keyGet text set; a value outside 0–3 skips
			// initialization entirely.
			case 0:
				TextManager.Init(TextManager.LANGUAGE.JAPANESE, "Book_keyGet");
				break;
			case 1:
				TextManager.Init(TextManager.LANGUAGE.ENGLISH, "Book_keyGet");
				break;
			case 2:
				TextManager.Init(TextManager.LANGUAGE.HANTAIJI, "Book_keyGet");
				break;
			case 3:
				TextManager.Init(TextManager.LANGUAGE.CHINESE, "Book_keyGet");
				break;
		}
		
		keyY_GetFrag = false;
		PointL6 = GameObject.Find("PointLight6");
		PointL6Light = PointL6.GetComponent<Light>();
		//PointL6のライトの色を変える
		PointL6Light.color = new Color(0.78f,0.78f,0.59f);
		//他の電球オブジェクトを隠す
		GameObject ro = GameObject.Find("ro");
		// Only children 1 and 2 of "ro" are hidden; child 0 keeps rendering.
		for(int i=1; i<=2; i++){
			GameObject om = ro.gameObject.transform.GetChild(i).gameObject;
			om.GetComponent<Renderer>().enabled = false;
		}
		gl = GameObject.Find("gl");
		animatorGL = gl.GetComponent<Animator>();
		ef_hikari6 = gl.transform.Find("girl/koshi/mune/omamori/ef_hikari6").gameObject;
		db_omamori = GameObject.Find("db_omamori");
		// The key clone starts with its model hidden; RTEV_keyGet2 shows it.
		keyY_RT_keyGet = Instantiate(keyY_RT_keyGetprfb) as GameObject;
		keyY_RT_keyGet.name = keyY_RT_keyGetprfb.name;
		keyY_anim = keyY_RT_keyGet.GetComponent<Animation>();
		keyY_model = keyY_RT_keyGet.transform.Find("keyY_model").gameObject;
			keyY_model.GetComponent<MeshRenderer>().enabled = false;	


        //idle状態
        animator.SetInteger("nowKey", 0);
        //PCオブジェクト隠す
        for (int i=0; i<=6; i++){
            // Children 0 through 6 (seven renderers) are hidden. RTEV_keyGet_End re-enables only 0
            // through 5 and keeps 6 hidden.
            GameObject om = PC.gameObject.transform.GetChild(i).gameObject;
                     om.GetComponent<Renderer>().enabled = false;
        }

        //PCRT用意
        PCRT = Instantiate(PCprfb) as GameObject;
		PCRT.name = PCprfb.name;//名前変換するやつ（Remove (Clone)）

		animPCRT = PCRT.GetComponent<Animation>();
		woman = PCRT.gameObject.transform.GetChild(7).gameObject;
		PCRTng = PCRT.gameObject.transform.GetChild(5).gameObject;
		PCRTng.GetComponent<Renderer>().enabled = false;
		GameObject PCRTki = PCRT.gameObject.transform.GetChild(6).gameObject;
		PCRTki.GetComponent<Renderer>().enabled = false;
		//PCRT用のアニメ登録してセット
		pcClip = Resources.Load("RT/keyGet/RT_keyGet") as AnimationClip;
		animPCRT.AddClip(pcClip, pcClip.name);
		//camTemp用のアニメ登録してセット
		animCam = GetComponent<Animation>();
		camClip1 = Resources.Load("RT/keyGet/camTemp_RT_keyGet1") as AnimationClip;
		camClip2 = Resources.Load("RT/keyGet/camTemp_RT_keyGet2") as AnimationClip;
		animCam.AddClip(camClip1, camClip1.name);
		animCam.AddClip(camClip2, camClip2.name);		
		//最初のアニメ指定
		animCam.Play(camClip1.name);
		//camTempのFOVを同じにしておく
		EVcam01.fieldOfView = 35f;
        //PCRTを再生
        animPCRT.Play(pcClip.name);
		//アニメーション設定
		animatorGL.applyRootMotion = true;
        //小宮再生
        animatorGL.SetTrigger("go_gl_keyGet");
		keyY_anim.Play();
		
		//BGMとMEストップ
		BGMloopScript.BGMstop();
		//オープニング画面
		FadeScript.gamenFadeStart("IN","Black");
		//環境に流す音と会話を開始
		Invoke("RTEV_keyGet_serifu_pc1",2.666f);
		// Each delay counts from this call, not from the previous line: 2.666, 5.333, 8.666 and
		// 13.333 seconds. CancelInvoke in RTEV_keyGet_End drops any that are still pending.
		Invoke("RTEV_keyGet_serifu_gl1",5.333f);
		Invoke("RTEV_keyGet_serifu_gl2",8.666f);
		Invoke("RTEV_keyGet_serifu_pc2",13.333f);
	}
	/// <summary>
	/// Each dialogue handler shows one text key for the given number of seconds.
	/// </summary>
	void RTEV_keyGet_serifu_pc1(){
		//会話
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01),"haruka",2.3f);
	}
	void RTEV_keyGet_serifu_gl1(){
		//会話
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02),"yayoi",3.2f);
		// The music starts together with the second line.
		MEplayScript.MEintro("ME_haigoni","nashi",0,0.51f);//光が出る音楽
	}
		void RTEV_keyGet_serifu_gl2(){
		//会話
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03),"yayoi",4f);
	}
		void RTEV_keyGet_serifu_pc2(){
		//会話
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04),"haruka",4.5f);
	}
	/// <summary>
	/// Second stage: dims the light, shows the key and switches to the second camera clip.
	/// </summary>
	public void RTEV_keyGet2()
	{
		//PointL6のライトの色を変える
		PointL6Light.color = new Color(0.2f, 0.2f, 0.16f);
		
		//keyY_modelを表示する
		keyY_model.GetComponent<MeshRenderer>().enabled = true;
		//光のエフェクトを鍵のモデルに付け替える
		ef_hikari6.transform.parent = null;
		// The effect is moved to the key's world position plus a fixed world-space offset, then
		// parented to the key so that it follows the key's animation.
		ef_hikari6.transform.position = keyY_model.transform.position;
		ef_hikari6.transform.Translate(-0.044f,0.11f,0.015f,Space.World);
		ef_hikari6.transform.parent = keyY_model.transform;

		//カメラアニメ
		animCam.Play(camClip2.name);
		//擦れる音
		Invoke("RVEV_keyGet_kinuzure",0.633f);
		// The same handler is scheduled twice, so the rustle sound plays at 0.633 s and again at
		// 1.6 s.
		Invoke("RVEV_keyGet_kinuzure",1.6f);
		//鍵を見せる
		Invoke("RTEV_keyGet_serifu_gl3",5.333f);
		Invoke("RTEV_keyGet_serifu_pc3",7.833f);
	}
	/// <summary>
	/// Invoke looks this method up by its string name, so the spelling "RVEV" must match the calls
	/// above.
	/// </summary>
	void RVEV_keyGet_kinuzure(){
	//効果音
	eventSE1Script.playSE_EV("OFF", "SE_kinuzure", 0.4f);
	}
	void RTEV_keyGet_serifu_gl3(){
		//会話
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05),"yayoi",2.3f);
	}
		void RTEV_keyGet_serifu_pc3(){
		//会話
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06),"haruka",3.3f);
	}
	/// <summary>
	/// Sets the event marker again, shows the key icon and posts a prompt written in four
	/// languages.
	/// </summary>
	public void RTEV_keyGet_itemHyouji()
	{
		//グローバルナウ
		GlobalSetScript.NowPlayRT = 11;

		//　鑑賞中の表示
		CheckONScript.itemhyoujijiOther("icon_key_Y");
		message.SendMessage("mssr","鍵を取りますか？/Take the key?/要拾取鑰匙嗎？/要拾取钥匙吗？");
	}
	/// <summary>
	/// csr 1 tries to take the key and csr 2 declines; any other value does nothing.
	/// </summary>
	public void OmamoriNakami(int csr)
	{
		switch (csr)
		{
			case 1:
				//テキストを初期化する
				message.SendMessage("mssr",string.Empty);
				Obj_koukaScript.buttonModoshi();
				// The list may hold at most 8 entries. With 7 entries the key is added and becomes
				// the 8th; with 8 entries the "full" branch runs.
				if (GlobalSetScript.itemUDList.Count <= 7)
				{
					message.SendMessage("mssr","｢金色の鍵｣を入手した/Obtained gold key./取得「金色鑰匙」。/取得「金色钥匙」。");
					StartCoroutine("OmamoriNakamiCor");	
				}
				else
				{
					message.SendMessage("mssr","荷物がいっぱいで、これ以上は持てない/I can't carry any more./身上沒有多餘空間，無法取得。/身上没有多余空间，无法取得。");
					StartCoroutine("OmamoriNimotsuOverCor");	
				}
			
				break;
			case 2:
				//テキストを初期化する
				message.SendMessage("mssr",string.Empty);
				//能力表示中を消す
				CheckONScript.iconKesu();
				//サブウィンドウを戻す
				Obj_koukaScript.buttonModoshi();
				//RTの終了とuiフラを戻す
				if(!GlobalSetScript.joutaiList.Contains("omamori_Opened")){
					RTEV_keyGet_End();
				}else{						
					RTEV_keyGet_After();
				}
				break;
		}
	}
	/// <summary>
	/// Waits one frame at a time until the message queue is empty, then ends the event with the key
	/// not obtained.
	/// </summary>
	IEnumerator OmamoriNimotsuOverCor()
	{
		//会話が終わるまで待機
		while (MessageScript.scenarios.Count >= 1)
		{
			//1フレーム待機
			yield return null;
		}
		
		//能力表示中を消す
		CheckONScript.iconKesu();
		
		keyY_GetFrag = false;//alterTrueで入手

		if(!GlobalSetScript.joutaiList.Contains("omamori_Opened")){
			RTEV_keyGet_End();
		}else{
			RTEV_keyGet_After();
		}

		yield break;
	}	IEnumerator OmamoriNakamiCor()
	{
			// Builds the key as one item entry: a list of nine strings appended to itemUDList.
			List<string> thisList = new List<string> ();
			thisList.Add("item");
			thisList.Add("key_Y");
			thisList.Add ("icon_key_Y");
			thisList.Add ("14");
			thisList.Add ("M");
			thisList.Add ("nashi");
			thisList.Add ("金色をした鍵のようだ/Looks like a gold key./似乎是金色的鑰匙。/似乎是金色的钥匙。");
			thisList.Add ("金色の鍵/gold key/金色鑰匙/金色钥匙");
			thisList.Add ("key_Y_open");

			//データベースに入れる
			GlobalSetScript.itemUDList.Add(thisList);
			//能力表示中
			CheckONScript.inWindow();
		
		// The flag is set before the wait, so RTEV_keyGet_After removes the charm whichever path
		// reaches it.
		keyY_GetFrag = true;//alterTrueで入手

		//会話が終わるまで待機
		while (MessageScript.scenarios.Count >= 1)
		{
			//1フレーム待機
			yield return null;
		}
		
		if(!GlobalSetScript.joutaiList.Contains("omamori_Opened")){
			RTEV_keyGet_End();
		}else{						
			RTEV_keyGet_After();
		}

		yield break;
	}
	/// <summary>
	/// The first call does the cleanup; later calls return because of RTskipFrag_keyGet.
	/// CancelInvoke stops every pending Invoke on this component.
	/// </summary>
	void RTEV_keyGet_End()
	{
		//スキップ範囲外ならreturn
		if(RTskipFrag_keyGet){return;}
		//Invokeを止める
		CancelInvoke();
		//BGM止める
		BGM_Looper.SendMessage("BGMfadeOUT", 0.01f);
		ME_Looper.SendMessage("MEfadeOUT", 0.01f);
		//フェードを黒に固定
		fadePanel.color = new Color(0,0,0,1);
		//スキップボタンを画面外にやる
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -86.76f;
		skipUI.transform.position = skipUIpos;
		//会話を削除
		MessageScript.serifuKesu();
		//スキップしたからtrue
		RTskipFrag_keyGet = true;
		//グロバルにリアルタイムなしを伝える
		GlobalSetScript.NowPlayRT = 0;
		
		//アニメーションを削除する
		animPCRT = PCRT.GetComponent<Animation>();
		animCam = GetComponent<Animation>();
		// These literal names must equal the clip asset names that were added in RTEV_keyGet1.
		animCam.RemoveClip("camTemp_RT_keyGet1");
		animCam.RemoveClip("camTemp_RT_keyGet2");

		animPCRT.RemoveClip("RT_keyGet");
		
		camClip1 = null;
		camClip2 = null;
		pcClip = null;
		
		Resources.UnloadAsset(camClip1);
		Resources.UnloadAsset(camClip2);
		Resources.UnloadAsset(pcClip);
		Resources.UnloadUnusedAssets();
		
		
		//プレイヤーの動きのフラグをもとに戻す
		GlobalSetScript.EVcamfrag = 1;
		
		//明るさやらもとにもどす
		Destroy(PCRT);
			// The effect is detached here so that it is not destroyed together with the key clone,
			// its parent, two lines below.
			ef_hikari6.transform.parent = null;
		ef_hikari6 = GameObject.Find("ef_hikari6");
		keyY_anim.Stop();
		Destroy(keyY_RT_keyGet);


		//お守りを開けた状態にする
			if(!GlobalSetScript.joutaiList.Contains("omamori_Opened")){
			// Once this entry exists, OmamoriNakami and the coroutines skip this method and go
			// straight to RTEV_keyGet_After.
			GlobalSetScript.joutaiList.Add("omamori_Opened");
		}
			//Point設定を戻す
			PointL6Light.color = new Color(0.05f, 0.05f, 0.04f);
			
			//PCオブジェクト表示
			for (int i=0; i<=5; i++){
				// Children 0–5 are shown again and child 6 stays hidden, matching the seven
				// renderers hidden at the start.
				GameObject om = PC.gameObject.transform.GetChild(i).gameObject;
	         	om.GetComponent<Renderer>().enabled = true;
			}
			GameObject kiri = PC.gameObject.transform.GetChild(6).gameObject;
			kiri.GetComponent<Renderer>().enabled = false;
			animator.SetInteger("nowKey", 0);
		animatorGL.applyRootMotion = false;
		animatorGL.SetTrigger("go_gl_Idl");
			
			//位置設定戻す
		PC.transform.position = new Vector3(8.72f,-3.585f,-15.06f);
			PC.transform.eulerAngles = new Vector3(0f,45f,0f);
		gl.transform.position = new Vector3(9.26f,-3.585f,-14.58f);
		gl.transform.eulerAngles = new Vector3(0f,-75f,0f);
			//カメラ戻す
		camOya.transform.position = target.transform.position;

		
		//会話削除
		TextManager.Clear();
		
		//イベント終了と初期化
		Invoke("RTEV_keyGet_After",1f);
	}
	/// <summary>
	/// Reached either one second after RTEV_keyGet_End or directly from the answer paths; it
	/// re-finds its objects by name before using them.
	/// </summary>
	void RTEV_keyGet_After()
	{
		GlobalSetScript.NowPlayRT = 0;

		//自分自信のオブジェクト検索、設定、削除
		gl = GameObject.Find("gl");
		ef_hikari6 = GameObject.Find("ef_hikari6");
		db_omamori = GameObject.Find("db_omamori");
		// Key not taken: the light is moved back onto the charm with a small world offset. Key
		// taken: the light is hidden and the charm object is destroyed.
		if(!keyY_GetFrag){
			ef_hikari6.transform.parent = null;
			GameObject omamori = gl.transform.Find("girl/koshi/mune/omamori").gameObject;
			ef_hikari6.transform.position = omamori.transform.position;
			ef_hikari6.transform.Translate(-0.01f,-0.025f,-0.017f,Space.World);
			ef_hikari6.transform.parent = omamori.transform;
		}else{
			ef_hikari6.SetActive(false);
			Destroy(db_omamori);
		}
		
		//カメラのFOVを戻す
		EVcam01.fieldOfView = 45f;
		//効果音止める
		eventSE1Script.EventSEstop();
		// Restores the full volume on the event sound source.
		Event_SE1.GetComponent<AudioSource> ().volume = 1f;
		
		MEloopScript.MEstop();
		BGMloopScript.BGMstop();
		GlobalSetScript.EVcamfrag = 83;
		SceneManager.LoadScene("Scene_Non");
	}
	void Update()
 	{
		if(GlobalSetScript.NowPlayRT != 11){return;}
		if(GlobalSetScript.EVcamfrag == 1000){
			PC.transform.position = woman.transform.position;
			PC.transform.eulerAngles = woman.transform.eulerAngles;
		}
    }
}
