using UnityEngine;
using UnityEngine.UI;
using Rewired;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class mizuchiIN : MonoBehaviour
{
	/// <summary>
	/// Found once in Start. GlobalSetScript's joutaiList, EVcamfrag, NowPlayRT and LangN decide
	/// every branch in this class.
	/// </summary>
	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	CheckON CheckONScript;

	
	/// <summary>
	/// Set to opaque black (alpha 1) before each setup or teardown, so rearranging the scene
	/// happens behind a black screen.
	/// </summary>
	Image fadePanel;
	Fade FadeScript;
	GameObject message;
	Message MessageScript;
	GameObject skipUI;
	/// <summary>
	/// Scratch copy, because transform.position is a struct and cannot be edited in place. The skip
	/// icon's x is set to -91.09 at 1.5 s and back to -86.76 in End.
	/// </summary>
	Vector3 skipUIpos;
	
	
	
	/// <summary>
	/// Only touched in BeforeBoss0SetUp, which lowers it to y -5.45 and sets its scale to 1.
	/// </summary>
	GameObject bar_boss;

	GameObject mz;
	Animator animatorMZ;
	
	GameObject PC;
	PCmotion PCmotionScript;
	Animator animator;
	GameObject camOya;
	GameObject target;
	/// <summary>
	/// Parented to kaiwaCamOya during the conversation so the slow rotation in Update carries it.
	/// It is unparented again in B1 and in End.
	/// </summary>
	GameObject camTempLegacy;
	Camera EVcam01;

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
	GameObject Event_SE2;
	eventSE eventSE2Script;
	
	
	
	
	//インスタンス
	public GameObject siRTprfb;
	GameObject siRT;
	Animator siRTanimator;
	public GameObject PCprfb;
	GameObject PCRT;
	/// <summary>
	/// Child 7 of the PCRT instance. While EVcamfrag is 1000, Update copies its position and
	/// rotation onto the real PC every frame.
	/// </summary>
	GameObject woman;
	Animation animPCRT;
	/// <summary>
	/// Loaded from Resources in A1. End removes them from their Animation components, unloads them
	/// and nulls these fields.
	/// </summary>
	AnimationClip pcClipA, pcClipB;
	Animation animCam;
	AnimationClip camClipA1, camClipA2;
	AnimationClip camClipB1, camClipB2, camClipB3;
	public GameObject ygprfb;
	GameObject yg;
	Animator animatorYG;
	AudioSource AudioYG;
	public AudioClip RT_ishiRun;
	public AudioClip RT_ishiWalk;
	public GameObject kaiwaCamOyaprfb;
	GameObject kaiwaCamOya;
	GameObject VS_BossCol_00, gpMoon;
	
	
	
	
	
	/// <summary>
	/// Set true only in End. Every timed callback and public step checks it first, so End runs once
	/// and any later call becomes a no-op. A1 resets it to false.
	/// </summary>
	bool RTskipFrag_mizuchiIN = false;//終了フラグ
	/// <summary>
	/// True from kaiwa_yg1 until kaiwaOFF_mizuchiIN or End. Update uses it to run the per-frame
	/// conversation logic.
	/// </summary>
	bool kaiwaFrag_mizuchiIN = false;//終了フラグ
	
	//--------------------------Start----------------------------
	void Start(){
		// GameObject.Find only returns active objects. Each named object here must exist and be
		// active when Start runs, or the GetComponent call that follows throws.
		Global_Null = GameObject.Find("Global_Null");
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
		camTempLegacy = GameObject.Find("camTempLegacy");
		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
		
		BGM_Introer = GameObject.Find("BGM_Introer");
		BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
		BGM_Looper = GameObject.Find("BGM_Looper");
		BGMloopScript = BGM_Looper.GetComponent<BGMloop>();
		
		// Uses the "A" variants of the ME introer and looper objects.
		ME_Introer = GameObject.Find("ME_IntroerA");
		MEplayScript = ME_Introer.GetComponent<MEplay>();
		ME_Looper = GameObject.Find("ME_LooperA");
		MEloopScript = ME_Looper.GetComponent<MEloop>();
		
		
		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();
		Event_SE2 = GameObject.Find("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE>();
		
		
		
		
		
		
		
		
		// Everything else in this class starts from here. If the flags do not match, the component
		// stays idle, because Update returns while NowPlayRT is not 1.
		mizuchiIN_yobu();
		
		
		
		
		
	}
	
	
	
	
	
	
	//--------------------------RT道中登場Ver----------------------------
	void mizuchiIN_yobu(){
		//クリア済みならreturn
		if( GlobalSetScript.joutaiList.Contains("Clear_Boss3") ){ return; }
		
		
		
		
		
		//道中登場ボタンか
		if( GlobalSetScript.joutaiList.Contains("Battle_Boss0") ){
			
			// Black before yg appears and before the coroutine waits a frame, so neither path
			// shows an unarranged scene.
			fadePanel.color = new Color( 0f, 0f, 0f, 1f );
			
			// Its own guard always passes here because "Battle_Boss0" is present. yg and
			// animatorYG therefore exist for both A1 and BeforeBoss0SetUp.
			heisuke_SetUp1();
			
			StartCoroutine("CorYobuMizuchiIN");
		}
		
		
		
		
	}
	
	
	//--------------------------heisuke_SetUp1----------------------------
	void heisuke_SetUp1(){
		//どのフラグも無ければreturn
		if(
			!GlobalSetScript.joutaiList.Contains("Clear_Boss3") &&
			!GlobalSetScript.joutaiList.Contains("Battle_Boss0") &&
			!GlobalSetScript.joutaiList.Contains("OpeningRT")
			){ return; }
			
		//ヘイ助セットアップ
		yg = Instantiate(ygprfb) as GameObject;
		// Renaming removes the "(Clone)" suffix that Unity appends to instantiated objects.
		yg.name = ygprfb.name;
		animatorYG = yg.GetComponent<Animator>();
		AudioYG = yg.GetComponent<AudioSource>();
		
	}
	
	
	
	
	
	//--------------------------CorYobuMizuchiIN----------------------------
	IEnumerator CorYobuMizuchiIN (){
		//コルーチン
		yield return null;
		
		
		//未視聴ならイベント、視聴済みならボス戦セットアップ
		if( !GlobalSetScript.joutaiList.Contains("shisyou_PC") ){ RTEV_mizuchiIN_A1(); 
		} else { BeforeBoss0SetUp(); }
		
		
		
		yield break;
		
	}
	
	
	
	
	
	
	
	//--------------------------道中登場A1----------------------------
	void RTEV_mizuchiIN_A1(){
		//脇侍でなければreturn
		if(	!GlobalSetScript.joutaiList.Contains("Battle_Boss0") ){ return; }
		//クリア済みならreturn
		if( GlobalSetScript.joutaiList.Contains("Clear_Boss0") ){ return; }
		
		
		
		
		
		message.SendMessage("mssr", string.Empty);
		
		
		// 1000 turns on Update's copy of the woman's transform onto PC. RTEV_mizuchiIN_After later
		// sets it to 62, and BeforeBoss0SetUp sets it to 0.
		GlobalSetScript.EVcamfrag = 1000;
		
		PCmotionScript.ATfrag = 0;
		
		RTskipFrag_mizuchiIN = false;
		
		// Update does nothing unless this is 1. End sets it back to 0.
		GlobalSetScript.NowPlayRT = 1;
		
		kaiwaFrag_mizuchiIN = false;
		
		fadePanel.color = new Color( 0f, 0f, 0f, 1f );
		
		
		
		//ランゲージ
		switch(GlobalSetScript.LangN){
			// Loads the dialogue book in the current language. A LangN outside 0–3 matches no
			// case, so no book is loaded.
			case 0: TextManager.Init( TextManager.LANGUAGE.JAPANESE, "Book_mizuchiIN" ); break;
			case 1: TextManager.Init( TextManager.LANGUAGE.ENGLISH, "Book_mizuchiIN" ); break;
			case 2: TextManager.Init( TextManager.LANGUAGE.HANTAIJI, "Book_mizuchiIN" ); break;
			case 3: TextManager.Init( TextManager.LANGUAGE.CHINESE, "Book_mizuchiIN" ); break;
		}
		
		
		
		
		
		
		//ボスコライジョンオフ
		VS_BossCol_00 = GameObject.Find("VS_BossCol_00");
		// Only the renderer is switched off; the object itself stays active.
		VS_BossCol_00.GetComponent<Renderer>().enabled = false;
		
		//月を回転
		gpMoon = GameObject.Find("gpMoon");
		gpMoon.transform.eulerAngles = new Vector3( 0f, 310, 0f );
		
		
		
		
		
		
		//四郎、ヒロイン、ヘイ助などの配置
		siRT = Instantiate(siRTprfb) as GameObject;
		siRT.name = siRTprfb.name;
		siRTanimator = siRT.GetComponent<Animator>();
		siRT.transform.position = new Vector3( 0f, -1.15f, -6.953f );
		siRT.transform.eulerAngles = new Vector3( 0f, 0f, 0f );
		
		for( int i = 0; i <= 6; i++ ){
			var child = PC.gameObject.transform.GetChild(i).gameObject;
			child.GetComponent<Renderer>().enabled = false;
		}
		
		PCRT = Instantiate(PCprfb) as GameObject;
		PCRT.name = PCprfb.name;
		animPCRT = PCRT.GetComponent<Animation>();
		// PCRT must have at least eight children, since index 7 is read here.
		woman = PCRT.gameObject.transform.GetChild(7).gameObject;
		
		var child_blink1 = PCRT.gameObject.transform.GetChild(0).gameObject;
		child_blink1.GetComponent<Renderer>().enabled = false;
		
		var child_blink2 = PCRT.gameObject.transform.GetChild(6).gameObject;
		child_blink2.GetComponent<Renderer>().enabled = true;
		
		pcClipA = Resources.Load("RT/mizuchiIN/RT_mizuchiIN_A") as AnimationClip;
		pcClipB = Resources.Load("RT/mizuchiIN/RT_mizuchiIN_B") as AnimationClip;
		// Clips are keyed by their asset names. End removes them with literal strings, which must
		// match these names exactly.
		animPCRT.AddClip( pcClipA, pcClipA.name );
		animPCRT.AddClip( pcClipB, pcClipB.name );
		
		
		// Relies on heisuke_SetUp1 having created yg; otherwise this is a null reference.
		yg.transform.position = new Vector3( -11.337f, -1.6232f, 50.9982f );
		yg.transform.eulerAngles = new Vector3( 0f, 172.532f, 0f );
		
		
		// mz is an existing scene object, not an instance, so End's cleanup does not destroy it.
		mz = GameObject.Find("mz");
		animatorMZ = mz.GetComponent<Animator>();
		mz.transform.position = new Vector3( 26.614f, -11.779f, -18.856f );
		mz.transform.eulerAngles = new Vector3( 0f, -55f, 0f );
		
		
		
		
		
		
		
		//カメラアニメーション各種
		animCam = GetComponent<Animation>();
		camClipA1 = Resources.Load("RT/mizuchiIN/camTemp_RT_mizuchiIN_A1") as AnimationClip;
		camClipA2 = Resources.Load("RT/mizuchiIN/camTemp_RT_mizuchiIN_A2") as AnimationClip;
		camClipB1 = Resources.Load("RT/mizuchiIN/camTemp_RT_mizuchiIN_B1") as AnimationClip;
		camClipB2 = Resources.Load("RT/mizuchiIN/camTemp_RT_mizuchiIN_B2") as AnimationClip;
		camClipB3 = Resources.Load("RT/mizuchiIN/camTemp_RT_mizuchiIN_B3") as AnimationClip;
		animCam.AddClip( camClipA1, camClipA1.name );
		animCam.AddClip( camClipA2, camClipA2.name );
		animCam.AddClip( camClipB1, camClipB1.name );
		animCam.AddClip( camClipB2, camClipB2.name );
		animCam.AddClip( camClipB3, camClipB3.name );
		
		
		
		
		//会話カメラ原点セット
		kaiwaCamOya = Instantiate(kaiwaCamOyaprfb) as GameObject;
		kaiwaCamOya.name = kaiwaCamOyaprfb.name;
		kaiwaCamOya.transform.position = new Vector3( 0.119f, -0.573f, 8.613f );
		
		
		
		
		
		//各アニメーション開始
		siRTanimator.applyRootMotion = true;
		// Root motion is switched on so the triggered clips move the characters. End turns it back
		// off for siRT, yg and mz.
		siRTanimator.SetTrigger("go_si_mizuchiIN_A");
		animPCRT.Play(pcClipA.name);
		animatorYG.applyRootMotion = true;
		animatorYG.SetTrigger("go_yg_mizuchiIN_A");
		animCam.Play(camClipA1.name);
		// Narrower view for the cutscene. RTEV_mizuchiIN_After restores it to 45.
		EVcam01.fieldOfView = 35;
		FadeScript.gamenFadeStart("IN", "Black");
		
		
		
		
		//メッセージ出し入れ
		Invoke("RTEV_mizuchiIN_serifu_si1", 1);
		Invoke("RTEV_mizuchiIN_skipIcon", 1.5f);
		Invoke("RTEV_mizuchiIN_MEhaigo", 5);
		Invoke("RTEV_mizuchiIN_serifu_si2", 6+.1f);
		Invoke("setTimer_mizuchiIN_yg", 7+.766f);
		Invoke("RTEV_mizuchiIN_serifu_yg1", 8 + .2f);
		Invoke("delTimer_mizuchiIN_yg", 10+.466f);
		Invoke("taoreOto_mizuchiIN_yg", 10+.766f);
		Invoke("ashiOto_mizuchiIN_pc1", 12+.533f);
		Invoke("ashiOto_mizuchiIN_pc3", 12+.866f);
		Invoke("RTEV_mizuchiIN_serifu_pc1", 13+.3f);
		Invoke("ashiOto_mizuchiIN_pc4", 13+.333f);
		
		
		
		
	}
	
	
	
	
	
	//--------------------------RTEV_mizuchiIN_----------------------------
	void RTEV_mizuchiIN_skipIcon(){
		// Only x changes; y and z keep the icon's current values.
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -91.09f;
		skipUI.transform.position = skipUIpos;
	}
	void RTEV_mizuchiIN_MEhaigo(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		BGM_Looper.SendMessage("BGMfadeOUT", 0.005f);
		MEplayScript.MEintro("ME_haigoni", "nashi", 0, 0.51f);
	}
	void setTimer_mizuchiIN_yg(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		// Keeps repeating until delTimer_mizuchiIN_yg or End's CancelInvoke stops it. The skip
		// flag alone only mutes each call.
		InvokeRepeating("ashiOto_mizuchiIN_yg", 0.333f, 0.333f);
		ME_Looper.SendMessage("MEfadeOUT", 0.0035f);
		BGMplayScript.BGMintro("BGM_sekasu1", "BGM_sekasu2", 0, 0.23f);
		BGM_Introer.SendMessage("BGMfadeIN", 0.0025f);
	}
	void ashiOto_mizuchiIN_yg(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		// Plays through yg's own AudioSource, so the sound comes from yg's position.
		AudioYG.PlayOneShot( RT_ishiRun, 0.7f );
	}
	void delTimer_mizuchiIN_yg(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		CancelInvoke("ashiOto_mizuchiIN_yg");
	}
	void ashiOto_mizuchiIN_pc1(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		PCmotionScript.playSE_pc2("OFF", RT_ishiRun, 0.85f);
	}
	void ashiOto_mizuchiIN_pc2(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		PCmotionScript.playSE_pc2("OFF", RT_ishiRun, 0.85f);
	}
	void ashiOto_mizuchiIN_pc3(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		PCmotionScript.playSE_pc2("OFF", RT_ishiRun, 0.85f);
	}
	void ashiOto_mizuchiIN_pc4(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		PCmotionScript.playSE_pc2("OFF", RT_ishiWalk, 0.85f);
	}
	
	
	void taoreOto_mizuchiIN_yg(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		eventSE1Script.playSE_EV("OFF", "SE_taore", 0.53f);
	}
	
	
	void RTEV_mizuchiIN_serifu_si1(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		// The speaker strings "shirou", "heisuke" and "haruka" are the same values Update's switch
		// on serifuIroMei handles.
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01), "shirou", 5f);
	}
	void RTEV_mizuchiIN_serifu_si2(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02), "shirou", 2f);
	}
	void RTEV_mizuchiIN_serifu_yg1(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03), "heisuke", 2.5f);
	}
	void RTEV_mizuchiIN_serifu_pc1(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04), "haruka", 3.5f);
		eventSE1Script.playSE_EV("OFF", "SE_kinuzure", 1f);
	}
	
	
	
	
	
	
	//--------------------------RT道中登場Event①start----------------------------
	public void RTEV_mizuchiIN_A2(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		BGM_Looper.SendMessage("BGMfadeOUT", 0.0025f);
		eventSE2Script.playSE_EV("OFF", "SE_dousa", 0.86f);
		animCam.Play(camClipA2.name);
	}
	
	
	
	
	
	
	//--------------------------RT道中登場のあとで・・会話----------------------------
	
	//--------------------------RTEV_mizuchiIN_kaiwa_yg1----------------------------
	public void RTEV_mizuchiIN_kaiwa_yg1(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		animCam.Stop();
		camTempLegacy.transform.parent = kaiwaCamOya.transform;
		kaiwaFrag_mizuchiIN = true;
		
		MEplayScript.MEintro("ME_kuroikumo1", "ME_kuroikumo2", 0, 0.51f);
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05), "heisuke", 4f);
		Invoke("RTEV_mizuchiIN_kaiwa_pc1", 4+.1f);
		
		
	}
	void RTEV_mizuchiIN_kaiwa_pc1(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06), "haruka", 4f);
		Invoke("RTEV_mizuchiIN_kaiwa_yg2", 4+.1f);
		
	}
	void RTEV_mizuchiIN_kaiwa_yg2(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		// Shown for 4.2 s, and the next line follows at 4.3 s, keeping the 0.1 s gap.
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07), "heisuke", 4+.2f);
		Invoke("RTEV_mizuchiIN_kaiwa_si1", 4+.3f);
		
	}
	void RTEV_mizuchiIN_kaiwa_si1(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE08), "shirou", 4f);
		Invoke("RTEV_mizuchiIN_kaiwa_si2", 4+.1f);
		
	}
	void RTEV_mizuchiIN_kaiwa_si2(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE09), "shirou", 5+.2f);
		Invoke("RTEV_mizuchiIN_kaiwa_yg3", 5+.3f);
		
	}
	void RTEV_mizuchiIN_kaiwa_yg3(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE10), "heisuke", 4f);
		Invoke("RTEV_mizuchiIN_kaiwa_yg4", 4+.1f);
		
	}
	void RTEV_mizuchiIN_kaiwa_yg4(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE11), "heisuke", 4f);
		Invoke("RTEV_mizuchiIN_kaiwa_yg5", 4+.1f);
		
	}
	void RTEV_mizuchiIN_kaiwa_yg5(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE12), "heisuke", 5+.5f);
		Invoke("RTEV_mizuchiIN_kaiwa_pc2", 5+.6f);
		
	}
	void RTEV_mizuchiIN_kaiwa_pc2(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE13), "haruka", 3.5f);
		// Shown for 3.5 s, and the next line follows at 3.6 s.
		Invoke("RTEV_mizuchiIN_kaiwa_yg6", 3+.6f);
		
	}
	void RTEV_mizuchiIN_kaiwa_yg6(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE14), "heisuke", 5+.5f);
		Invoke("RTEV_mizuchiIN_kaiwa_yg7", 5+.6f);
		
	}
	void RTEV_mizuchiIN_kaiwa_yg7(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE15), "heisuke", 5f);
		Invoke("kaiwaOFF_mizuchiIN", 5+.1f);
		
	}
	void kaiwaOFF_mizuchiIN(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		
		kaiwaFrag_mizuchiIN = false;
		
		for( int i = 1; i <= 6; i++ ){
			var child = PCRT.gameObject.transform.GetChild(i).gameObject;
			child.GetComponent<Renderer>().enabled = true;
		}
		for( int i = 0; i <= 6; i++ ){
			var child = PC.gameObject.transform.GetChild(i).gameObject;
			child.GetComponent<Renderer>().enabled = false;
		}
		
		
		
		RTEV_mizuchiIN_B1();
		
	}
	
	
	
	//--------------------------RTEV_mizuchiIN_B1----------------------------
	void RTEV_mizuchiIN_B1(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		
		// Starts the B clips on all four characters at once.
		siRTanimator.SetTrigger("go_si_mizuchiIN_B");
		animPCRT.Play(pcClipB.name);
		animatorYG.SetTrigger("go_yg_mizuchiIN_B");
		animatorMZ.applyRootMotion = true;
		animatorMZ.SetTrigger("go_mz_mizuchiIN_B");
		// Detached from the orbiting parent so later camera movement no longer includes the
		// conversation rotation.
		camTempLegacy.transform.parent = null;
		animCam.Play(camClipB1.name);
		
		// Delays are seconds from B1's start. The rumble plays from 5 s until its fade at 9.8 s,
		// and the first voice and its subtitle both fire at 10 s.
		Invoke("RTEV_mizuchiIN_serifu_si3", 0+.1f);
		Invoke("RTEV_mizuchiIN_serifu_si4", 2.45f);
		Invoke("yureOtoIN_mizuchiIN", 5);
		Invoke("toujouOto_mizuchiIN_mz", 6.7f);
		Invoke("sakebiOto_mizuchiIN_mz", 6.9f);
		Invoke("yureOtoOut_mizuchiIN", 9.8f);
		Invoke("RTEV_mizuchiIN_voice_mz1", 10);
		Invoke("RTEV_mizuchiIN_serifu_mz1", 10);
		Invoke("RTEV_mizuchiIN_voice_mz2", 13);
		Invoke("RTEV_mizuchiIN_serifu_mz2", 13.1f);
		
	}
	
	
	void RTEV_mizuchiIN_serifu_si3(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE16), "shirou", 2.3f);
	}
	void RTEV_mizuchiIN_serifu_si4(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE17), "shirou", 4.5f);
	}
	void yureOtoIN_mizuchiIN(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		eventSE1Script.playSE_EV("ON", "SE_goro", 0.66f);
	}
	
	void yureOtoOut_mizuchiIN(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		Event_SE1.SendMessage("EventSEfadeOUT", 0.015f);
	}
	
	
	void toujouOto_mizuchiIN_mz(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MEplayScript.MEintro("ME_toujyou", "nashi", 0, 0.63f);
	}
	void sakebiOto_mizuchiIN_mz(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		eventSE2Script.playSE_EV("OFF", "SE_hoeru", 0.55f);
	}
	
	
	
	void RTEV_mizuchiIN_voice_mz1(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		eventSE2Script.playSE_EV("NoLayer", "SE_mzVoice1", 0.71f);
	}
	void RTEV_mizuchiIN_serifu_mz1(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE18), "syokuin", 3f);
	}
	void RTEV_mizuchiIN_voice_mz2(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		eventSE1Script.playSE_EV("NoLayer", "SE_mzVoice3", 0.71f);
	}
	void RTEV_mizuchiIN_serifu_mz2(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE19), "syokuin", 4.5f);
	}
	
	
	//--------------------------RTEV_mizuchiIN_B2----------------------------
	public void RTEV_mizuchiIN_B2(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		
		animCam.Play(camClipB2.name);
		
		Invoke("RTEV_mizuchiIN_serifu_si5", 0+.1f);
		Invoke("RTEV_mizuchiIN_serifu_si6", 4);
		
	}
	
	void RTEV_mizuchiIN_serifu_si5(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE20), "shirou", 3.8f);
		MEplayScript.MEintro("ME_jinzou", "nashi", 0, 0.58f);
	}
	void RTEV_mizuchiIN_serifu_si6(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE21), "shirou", 4.6f);
	}
	
	
	
	//--------------------------RTEV_mizuchiIN_B3----------------------------
	public void RTEV_mizuchiIN_B3(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		
		animCam.Play(camClipB3.name);
		
		Invoke("RTEV_mizuchiIN_serifu_mz3", 0.5f);
		
	}
	
	void RTEV_mizuchiIN_serifu_mz3(){
		if(RTskipFrag_mizuchiIN == true){ return; }
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE22), "syokuin", 4.8f);
		eventSE2Script.playSE_EV("NoLayer", "SE_mzVoice2", 0.71f);
	}
	
	
	
	//--------------------------RTEV_mizuchiIN_end----------------------------
	public void RTEV_mizuchiIN_End(){
		// The skip flag makes this teardown one-shot; a second call returns here.
		if(RTskipFrag_mizuchiIN == true){ return; }
		
		// Cancels every pending Invoke and InvokeRepeating on this component, including the
		// dialogue chain and footsteps. The Invoke of RTEV_mizuchiIN_After below is scheduled
		// afterwards, so it still runs.
		CancelInvoke();
		
		
		//Audio系を終了
		BGM_Looper.SendMessage("BGMfadeOUT", 0.01f);
		ME_Looper.SendMessage("MEfadeOUT", 0.01f);
		
		Event_SE1.SendMessage("EventSEfadeOUT", 0.015f);
		Event_SE2.SendMessage("EventSEfadeOUT", 0.015f);
		
		
		
		//画面真っ暗とスキップアイコン消す
		fadePanel.color = new Color( 0f, 0f, 0f, 1f );
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -86.76f;
		skipUI.transform.position = skipUIpos;
		
		//メッセージとフラグ系をリセット
		MessageScript.serifuKesu();
		kaiwaFrag_mizuchiIN = false;
		// From here on, every guarded step and callback is a no-op.
		RTskipFrag_mizuchiIN = true;
		GlobalSetScript.NowPlayRT = 0;
		
		
		
		//つかったリソースをとってくる
		animPCRT = PCRT.GetComponent<Animation>();
		animCam = GetComponent<Animation>();
		
		//clipRemove
		animCam.RemoveClip("camTemp_RT_mizuchiIN_A1");
		animCam.RemoveClip("camTemp_RT_mizuchiIN_A2");
		animCam.RemoveClip("camTemp_RT_mizuchiIN_B1");
		animCam.RemoveClip("camTemp_RT_mizuchiIN_B2");
		animCam.RemoveClip("camTemp_RT_mizuchiIN_B3");
		animPCRT.RemoveClip("RT_mizuchiIN_A");
		animPCRT.RemoveClip("RT_mizuchiIN_B");
		
		if(camClipA1 != null){ Resources.UnloadAsset(camClipA1); }
		if(camClipA2 != null){ Resources.UnloadAsset(camClipA2); }
		if(camClipB1 != null){ Resources.UnloadAsset(camClipB1); }
		if(camClipB2 != null){ Resources.UnloadAsset(camClipB2); }
		if(camClipB3 != null){ Resources.UnloadAsset(camClipB3); }
		if(pcClipA != null){ Resources.UnloadAsset(pcClipA); }
		if(pcClipB != null){ Resources.UnloadAsset(pcClipB); }
		
		camClipA1 = null;
		camClipA2 = null;
		camClipB1 = null;
		camClipB2 = null;
		camClipB3 = null;
		pcClipA = null;
		pcClipB = null;
		// Runs after the fields are nulled, so these fields no longer keep the unloaded clips
		// referenced.
		Resources.UnloadUnusedAssets();
		
		
		
		//インスタンスで生成した登場用キャラArmature削除
		Destroy(PCRT);
		// Unparented first. Destroying kaiwaCamOya would otherwise destroy camTempLegacy too, as
		// its child.
		camTempLegacy.transform.parent = null; Destroy(kaiwaCamOya);
		
		
		//フラグを立てて、ダムの八つ墓村をロードするフラグ
		GlobalSetScript.joutaiList.Add("shisyou_PC");
		
		
		
		
		
		
		//PCの表示を戻す
		if(GlobalSetScript.joutaiList.Contains("kamen_ON")){
			for( int i = 0; i <= 5; i++ ){
				var child = PC.gameObject.transform.GetChild(i).gameObject;
				child.GetComponent<Renderer>().enabled = true;
			}
			var child_blink2 = PC.gameObject.transform.GetChild(6).gameObject;
			child_blink2.GetComponent<Renderer>().enabled = false;
		} else {
			var child_blink1 = PC.gameObject.transform.GetChild(0).gameObject;
			child_blink1.GetComponent<Renderer>().enabled = false;
			for( int i = 1; i <= 6; i++ ){
				var child = PC.gameObject.transform.GetChild(i).gameObject;
				child.GetComponent<Renderer>().enabled = true;
			}
		}
		
		
		
		
		
		//ルートフラグの解除
		animatorMZ.applyRootMotion = false;
		siRTanimator.applyRootMotion = false;
		animatorYG.applyRootMotion = false;
		
		
		
		
		
		
		//パーソナルゲージ再表示
		Param ParamScript = Global_Null.GetComponent<Param>();
		ParamScript.paraMove( 0, 100, "bar_red" );
		ParamScript.paraMove( 1, 100, "bar_green" );
		
		
		
		//ポーズアイコン再表示
		GameObject bk_icon_NG = GameObject.Find("bk_icon_NG");
		GameObject bk_icon_MT = GameObject.Find("bk_icon_MT");
		GameObject bk_icon_KG = GameObject.Find("bk_icon_KG");
		//ここでポジション再設定
		bk_icon_NG.transform.localPosition = new Vector3( 7.82f, -0.375f, 0);
		bk_icon_MT.transform.localPosition = new Vector3( 11.69f, -0.375f, 0);
		bk_icon_KG.transform.localPosition = new Vector3( 12.05f, -0.375f, 0);
		
		//カメラ原点を再セット
		camOya.transform.position = target.transform.position;
		
		
		//ランゲージクリア
		TextManager.Clear();
		
		
		//画面真っ暗のままシーンロード
		Invoke("RTEV_mizuchiIN_After", 1);
		
	}

	/// <summary>
	/// Split out from End so the field of view, audio stops and camera flag are handled right
	/// before the load.
	/// </summary>
	void RTEV_mizuchiIN_After(){
		//カメラ画角も戻すLoadの画面遷移パターンのためにAfter抜き出し
		EVcam01.fieldOfView = 45;
		
		
		//イベントオーディオ系重複ループ防止で再stop
		eventSE1Script.EventSEstop();Event_SE1.GetComponent<AudioSource>().volume = 1.0f;
		eventSE2Script.EventSEstop();Event_SE2.GetComponent<AudioSource>().volume = 1.0f;
		MEloopScript.MEstop();
		BGMloopScript.BGMstop();
		
		
		
		//ブレードのカメラ回帰フラグを立ててシーン遷移
		GlobalSetScript.EVcamfrag = 62;
		
		// A single-mode load replaces the current scene.
		SceneManager.LoadScene("Scene_Non");
	}
	
	
	
	
	
	
	
	
	
	//--------------------------Update常時取得----------------------------
	void Update () {
		
		// Only active while the cutscene runs. A1 sets NowPlayRT to 1 and End sets it to 0.
		if( GlobalSetScript.NowPlayRT != 1 ){ return; }
		
		if(GlobalSetScript.EVcamfrag == 1000){
			PC.transform.position = woman.transform.position;
			PC.transform.eulerAngles = woman.transform.eulerAngles;
		}
		
		if(kaiwaFrag_mizuchiIN == true){
			
			
			// A yaw of 0.77 degrees per second, about 38 degrees over the 50-second conversation.
			kaiwaCamOya.transform.Rotate( 0, (0.77f) * Time.deltaTime, 0 );
			
			
			
			for( int i = 0; i <= 6; i++ ){
				var child = PCRT.gameObject.transform.GetChild(i).gameObject;
				child.GetComponent<Renderer>().enabled = false;
			}
			for( int i = 1; i <= 6; i++ ){
				var child = PC.gameObject.transform.GetChild(i).gameObject;
				child.GetComponent<Renderer>().enabled = true;
			}
			
			
			// Sets each character's pose from the current speaker. haruka sets nowKey to 41, any
			// other listed speaker sets 40, and only the speaker's own flag is 1. Other names,
			// such as "syokuin", leave the values unchanged.
			switch(MessageScript.serifuIroMei){
				
				case "haruka":
					animator.SetInteger("nowKey", 41);
					siRTanimator.SetInteger("siRT_Now", 0);
					animatorYG.SetInteger("yg_Now", 0);
					break;
					
				case "shirou":
					animator.SetInteger("nowKey", 40);
					siRTanimator.SetInteger("siRT_Now", 1);
					animatorYG.SetInteger("yg_Now", 0);
					break;
					
				case "heisuke":
					animator.SetInteger("nowKey", 40);
					siRTanimator.SetInteger("siRT_Now", 0);
					animatorYG.SetInteger("yg_Now", 1);
					break;
					
				default: break;
			}
			
		}
		
	}
	
			
	
	
	//--------------------------Boss0セットアップ----------------------------
	
	void BeforeBoss0SetUp(){
		
		//四郎、ヒロインのキャラショートカット作成
		PCRT = Instantiate(PCprfb) as GameObject;
		PCRT.name = PCprfb.name;
		var child = PCRT.gameObject.transform.GetChild(0).gameObject;
		child.GetComponent<Renderer>().enabled = false;
		var child2 = PCRT.gameObject.transform.GetChild(5).gameObject;
		child2.GetComponent<Renderer>().enabled = false;
		
		
		
		
		
		//ヘイ助のアニメ
		animatorYG.SetTrigger("go_yg_Idl_D");
		
		
		
		PC.transform.position = new Vector3( 0f, -1.5f, 2.5f );
		PC.transform.eulerAngles = new Vector3( 0f, 90, 0f );
		
		PCRT.transform.position = new Vector3( -0.5f, -1.34f, 8.83f );
		PCRT.transform.eulerAngles = new Vector3( 0f, 60f, 0f );
		
		yg.transform.position = new Vector3( -0.143f, -1.34f, 9.555f );
		yg.transform.eulerAngles = new Vector3( 0f, 130f, 0f );
		
		Vector3 bar_bossPos = bar_boss.transform.position;
		bar_bossPos.y = -5.45f;
		bar_boss.transform.position = bar_bossPos;
		
		bar_boss.transform.localScale = new Vector3(1f, 1f, 1f);
		
		// Added each time this runs; the list is not checked for an existing entry.
		GlobalSetScript.joutaiList.Add("BossBar_ON");
		
		
		//ボス名表示
		Vector3 posBoss0 = new Vector3( -336.25f, 7.5f, 0f );
		Vector3 scaleBoss0 = new Vector3( 420, 262.5f, 1f );
		switch(GlobalSetScript.LangN){
			case 0:
				CheckONScript.otherhyouji("nafuda_mz", posBoss0, scaleBoss0);
				break;
			case 1:
				CheckONScript.otherhyouji("nafuda_mz_E", posBoss0, scaleBoss0);
				break;
			case 2:
				CheckONScript.otherhyouji("nafuda_mz_H", posBoss0, scaleBoss0);
				break;
			case 3:
				CheckONScript.otherhyouji("nafuda_mz_C", posBoss0, scaleBoss0);
				break;
		}
		
		
		
		//曲変更
		BGMloopScript.BGMstop();BGMplayScript.BGMintro("BGM_galaxy1", "BGM_galaxy2", 0, 0.47f);
		
		
		//メインカメラフラグ処理
		GlobalSetScript.EVcamfrag = 0;
		
		//場面切り替え
		FadeScript.gamenFadeStart("IN", "Black");
		// The name plate shown above is removed 4 seconds later.
		Invoke("mizuchi_nafudaKesu", 4);
	}
	
	void mizuchi_nafudaKesu(){
		CheckONScript.otherKesu();
	}
	
}
