/*
 * Runs a scripted cutscene in timed stages and then leaves for another scene. Start caches scene
 * objects by name, so it must run before RTEV_mizuchiOut1. That first stage sets global flags,
 * loads text and animation clips, places the actors, starts their animations and schedules its
 * steps with Invoke. The public stages RTEV_mizuchiOut2 to RTEV_mizuchiOut7 each play the next
 * camera clip and schedule their own steps. RTskipFrag_mizuchiOut is false while the cutscene
 * runs; RTEV_mizuchiOut_End sets it true, cancels pending steps, undoes the setup and loads
 * Scene_Non one second later.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class mizuchiOut : MonoBehaviour {

	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	CheckON CheckONScript;
	Image fadePanel;
	Fade FadeScript;

	GameObject message;
	Message MessageScript;

	GameObject skipUI;
	Vector3 skipUIpos;
	GameObject bar_boss;

	GameObject mz;
	Animator animatorMZ;

	GameObject PC;
	PCmotion PCmotionScript;
	Animator animator;

	GameObject ef_kagami;

	GameObject camOya;
	GameObject target;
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

	GameObject kemuriMaker;
	EFkemuri EFkemuriScript;

	GameObject VS_BossCol_00;

	/// <summary>
	/// Prefab copied once per run in RTEV_mizuchiOut1; the copy is kept in ke and driven by
	/// animatorKE.
	/// </summary>
	public GameObject keprfb;
	GameObject ke;
	Animator animatorKE;
	GameObject PCRT;
	Animation animPCRT;
	/// <summary>
	/// Clips come from Resources in RTEV_mizuchiOut1 and are added under their own asset names, so
	/// RTEV_mizuchiOut_End can remove them by the same literal names.
	/// </summary>
	AnimationClip pcClip;
	Animation animCam;
	AnimationClip camClip1;
	AnimationClip camClip2;
	AnimationClip camClip3;
	AnimationClip camClip4;
	AnimationClip camClip5;
	AnimationClip camClip6;
	AnimationClip camClip7;

	/// <summary>
	/// Prefab copied in RTEV_mizuchiOut1 and kept inactive until stage 2 shows it; stage 3 hides it
	/// again.
	/// </summary>
	public GameObject eyeFrashprfb;
	GameObject eyeFrash;
	Animation eyeFrashAnim;

	public AudioClip SE_damage_mz;

	/// <summary>
	/// Every stage and timed step returns at once when this is true, except
	/// RTEV_mizuchiOut_skipIcon and RTEV_mizuchiOut_After; RTEV_mizuchiOut1 clears it and
	/// RTEV_mizuchiOut_End sets it.
	/// </summary>
	bool RTskipFrag_mizuchiOut;

	/// <summary>
	/// GameObject.Find only finds active objects by name; if any listed object is absent, the
	/// GetComponent call on the null result throws.
	/// </summary>
	void Start () {
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		CheckONScript = Global_Null.GetComponent<CheckON>();
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		FadeScript = Global_Null.GetComponent<Fade>();
		message = GameObject.Find("message");
		MessageScript = message.GetComponent<Message>();
		skipUI = GameObject.Find ("skipUI");
		bar_boss = GameObject.Find ("bar_boss");
		PC = GameObject.Find("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();
		animator = PC.GetComponent<Animator> ();
		ef_kagami = GameObject.Find ("ef_kagami");
		camOya = GameObject.Find("Cam_oya");
		target = GameObject.Find("FollowTarget");
		EVcam01 = GameObject.Find ("EVcam01").GetComponent<Camera> ();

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

		kemuriMaker = GameObject.Find("kemuriMaker");
		EFkemuriScript = kemuriMaker.GetComponent<EFkemuri>();
	}

	void RTEV_mizuchiOut1(){
		message.SendMessage("mssr", string.Empty);

		// NowPlayRT goes to 2 here and back to 0 in RTEV_mizuchiOut_End; EVcamfrag is set to 62 in
		// RTEV_mizuchiOut_After. Clearing the flag lets a second run play again after an earlier
		// End.
		GlobalSetScript.EVcamfrag = 1000;
		PCmotionScript.ATfrag = 0;
		RTskipFrag_mizuchiOut = false;
		GlobalSetScript.NowPlayRT = 2;

		CheckONScript.otherKesu();
		// The panel starts fully opaque black so the scene is hidden until the fade IN from Black
		// further down.
		fadePanel.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);
		// LangN 0 to 3 picks the language for the Book_mizuchiOut texts; any other value leaves
		// TextManager without an Init from this call.
		switch (GlobalSetScript.LangN) {
		case 0: {
			TextManager.Init(TextManager.LANGUAGE.JAPANESE, "Book_mizuchiOut");
		} break;
		case 1: {
			TextManager.Init(TextManager.LANGUAGE.ENGLISH, "Book_mizuchiOut");
		} break;
		case 2: {
			TextManager.Init(TextManager.LANGUAGE.HANTAIJI, "Book_mizuchiOut");
		} break;
		case 3: {
			TextManager.Init(TextManager.LANGUAGE.CHINESE, "Book_mizuchiOut");
		} break;
		}

		// Only the y of the boss bar changes, to -6.15; x and z are kept.
		Vector3 posHP = bar_boss.transform.position;
		posHP.y = -6.15f;
		bar_boss.transform.position = posHP;
		VS_BossCol_00 = GameObject.Find("VS_BossCol_00");
		VS_BossCol_00.GetComponent<Renderer>().enabled=false;

		// efKGModosu is sent to PC only when ef_kagami is anywhere other than (0, 100, 0).
		if(ef_kagami.transform.position!=new Vector3(0.0f, 100.0f, 0.0f)){
			PC.SendMessage("efKGModosu");
		}

		// ここからデモ仕込み変数
		PCRT = GameObject.Find("PCRT");
		animPCRT = PCRT.GetComponent<Animation>();
		// Children are taken by index 5, 0 and 6, so this depends on PCRT's child order; GetChild
		// throws if PCRT has fewer than seven children.
		GameObject kamenMT_N = PCRT.gameObject.transform.GetChild(5).gameObject;
		kamenMT_N.GetComponent<Renderer>().enabled = false;
		GameObject kamenMT = PCRT.gameObject.transform.GetChild(0).gameObject;
		kamenMT.GetComponent<Renderer>().enabled = false;
		GameObject kamenMT_00 = PCRT.gameObject.transform.GetChild(6).gameObject;
		kamenMT_00.GetComponent<Renderer>().enabled = true;

		// Resources.Load gives null for a missing path or a non-clip asset, and reading
		// pcClip.name then throws.
		pcClip = Resources.Load("RT/mizuchiOut/RT_mizuchiOut") as AnimationClip;
		animPCRT.AddClip(pcClip, pcClip.name);

		// Setting the name removes the "(Clone)" suffix Unity adds, so the copy carries the
		// prefab's exact name.
		ke = Instantiate (keprfb) as GameObject;
		ke.name = keprfb.name;
		animatorKE = ke.GetComponent<Animator>();
		mz = GameObject.Find("mz");
		animatorMZ = mz.GetComponent<Animator> ();

		// animCam is the Animation on this script's own GameObject, so the camera clips move this
		// object.
		animCam = GetComponent<Animation>();
		camClip1 = Resources.Load("RT/mizuchiOut/camTemp_RT_mizuchiOut1") as AnimationClip;
		camClip2 = Resources.Load("RT/mizuchiOut/camTemp_RT_mizuchiOut2") as AnimationClip;
		camClip3 = Resources.Load("RT/mizuchiOut/camTemp_RT_mizuchiOut3") as AnimationClip;
		camClip4 = Resources.Load("RT/mizuchiOut/camTemp_RT_mizuchiOut4") as AnimationClip;
		camClip5 = Resources.Load("RT/mizuchiOut/camTemp_RT_mizuchiOut5") as AnimationClip;
		camClip6 = Resources.Load("RT/mizuchiOut/camTemp_RT_mizuchiOut6") as AnimationClip;
		camClip7 = Resources.Load("RT/mizuchiOut/camTemp_RT_mizuchiOut7") as AnimationClip;
		animCam.AddClip(camClip1, camClip1.name);
		animCam.AddClip(camClip2, camClip2.name);
		animCam.AddClip(camClip3, camClip3.name);
		animCam.AddClip(camClip4, camClip4.name);
		animCam.AddClip(camClip5, camClip5.name);
		animCam.AddClip(camClip6, camClip6.name);
		animCam.AddClip(camClip7, camClip7.name);

		eyeFrash = Instantiate (eyeFrashprfb) as GameObject;
		eyeFrash.name = "eyeFrash";
		eyeFrashAnim = eyeFrash.GetComponent<Animation>();
		eyeFrash.SetActive(false);

		// 初期値代入
		PC.transform.position = new Vector3(4.004f, -1.48f, 1.416f);
		PC.transform.eulerAngles = new Vector3(0.0f, 90.0f, 0.0f);
		PCRT.transform.position = new Vector3(0.0f, 0.0f, 0.0f);
		PCRT.transform.eulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
		mz.transform.position = new Vector3(24.0f, 0.0f, 0.0f);
		mz.transform.eulerAngles = new Vector3(0.0f, -90.0f, 0.0f);
		ke.transform.position = new Vector3(4.004f, -1.875f, 1.416f);
		ke.transform.eulerAngles = new Vector3(0.0f, 90.0f, 0.0f);

		// Root motion lets each animation move its actor from the start poses set above;
		// RTEV_mizuchiOut_End turns it off for all three animators.
		animator.applyRootMotion = true;
		animator.SetTrigger("go_si_mizuchiOut");
		animPCRT.Play(pcClip.name);
		animatorMZ.applyRootMotion = true;
		animatorMZ.SetTrigger("go_mz_mizuchiOut");
		animCam.Play(camClip1.name);
		EVcam01.fieldOfView = 35.0f;

		FadeScript.gamenFadeStart("IN", "Black");
		BGMloopScript.BGMstop();

		// Delays below count from this call: skip icon at 1.5 s, music at 3.0 s, then a voice and
		// its text 0.1 s apart at 3.5/3.6 s and again at 8.0/8.1 s.
		eventSE1Script.playSE_EV("NoLayer", "SE_damage_mz", 1.0f);
		Invoke("RTEV_mizuchiOut_skipIcon", 1.5f);
		Invoke("RTEV_mizuchiOut_ME1", 3.0f);
		Invoke("RTEV_mizuchiOut_voice_mz1", 3.5f);
		Invoke("RTEV_mizuchiOut_serifu_mz1", 3.6f);
		Invoke("RTEV_mizuchiOut_voice_mz2", 8.0f);
		Invoke("RTEV_mizuchiOut_serifu_mz2", 8.1f);
	}

	/// <summary>
	/// Runs even after End: it moves skipUI to x = -91.09 (End puts it at -86.76) and starts the
	/// looping BGM with a fade in.
	/// </summary>
	void RTEV_mizuchiOut_skipIcon(){
		skipUIpos = skipUI.transform.position;
		skipUIpos.x=-91.09f;
		skipUI.transform.position = skipUIpos;
		BGMplayScript.BGMintro("BGM_kaze1", "BGM_kaze2", 0, 0.23f);
		BGM_Introer.SendMessage("BGMfadeIN", 0.005f);
	}
	/// <summary>
	/// Each timed step repeats this guard, so a step queued before End does nothing once the flag
	/// is set.
	/// </summary>
	void RTEV_mizuchiOut_ME1(){
		if(RTskipFrag_mizuchiOut){return;}
		MEplayScript.MEintro("ME_ankoku1", "ME_ankoku2", 0, 0.55f);
	}
	void RTEV_mizuchiOut_voice_mz1(){
		if(RTskipFrag_mizuchiOut){return;}
		eventSE2Script.playSE_EV("NoLayer", "SE_mzVoice5", 0.71f);
	}
	void RTEV_mizuchiOut_serifu_mz1(){
		if(RTskipFrag_mizuchiOut){return;}
		// The float is passed to serifu with the text; each text step uses its own value, here
		// 4.4.
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01), "syokuin", 4.4f);
	}
	void RTEV_mizuchiOut_voice_mz2(){
		if(RTskipFrag_mizuchiOut){return;}
		eventSE1Script.playSE_EV("NoLayer", "SE_mzVoice4", 0.71f);
	}
	void RTEV_mizuchiOut_serifu_mz2(){
		if(RTskipFrag_mizuchiOut){return;}
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02), "syokuin", 3.62f);
	}

	/// <summary>
	/// Timeline from this call: voice 0.5 s, text 1.0 s, sound and BGM fade out 4.633 s, white
	/// panel 4.8 s, panel cleared 4.84 s, fade out to white 4.966 s.
	/// </summary>
	public void RTEV_mizuchiOut2(){
		if(RTskipFrag_mizuchiOut){return;}

		eyeFrash.SetActive(true);
		eyeFrashAnim.Play();
		animCam.Play(camClip2.name);
		Invoke("RTEV_mizuchiOut_voice_mz3", 0.50f);
		Invoke("RTEV_mizuchiOut_serifu_mz3", 1.00f);
		Invoke("RTEV_mizuchiOut_eyeFrash", 4.633f);
		Invoke("RTEV_mizuchiOut_syucyusen", 4.80f);
		Invoke("RTEV_mizuchiOut_FrashEnd", 4.84f);
		Invoke("RTEV_mizuchiOut_shiroFadeOut", 4.966f);
	}
	void RTEV_mizuchiOut_voice_mz3(){
		if(RTskipFrag_mizuchiOut){return;}
		eventSE2Script.playSE_EV("NoLayer", "SE_mzVoice2", 0.71f);
	}
	void RTEV_mizuchiOut_serifu_mz3(){
		if(RTskipFrag_mizuchiOut){return;}
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03), "syokuin", 3.5f);
	}
	void RTEV_mizuchiOut_eyeFrash(){
		if(RTskipFrag_mizuchiOut){return;}
		BGM_Looper.SendMessage("BGMfadeOUT", 0.005f);
		eventSE1Script.playSE_EV("NoLayer", "SE_eyeFrash", 0.31f);
	}
	/// <summary>
	/// The panel turns opaque white here and transparent at 4.84 s, so the white flash lasts about
	/// 0.04 s; the syucyusen overlay stays until otherKesu in stage 4.
	/// </summary>
	void RTEV_mizuchiOut_syucyusen(){
		if(RTskipFrag_mizuchiOut){return;}
		Vector3 syucyusenpos01 = new Vector3(-549.0f, 341.0f, 0.0f);
		Vector3 syucyusenscale01 = new Vector3 (844.0f, 632.0f, 1);
		CheckONScript.otherhyouji("syucyusen", syucyusenpos01, syucyusenscale01);
		fadePanel.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	}
	void RTEV_mizuchiOut_FrashEnd(){
		if(RTskipFrag_mizuchiOut){return;}
		fadePanel.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	}
	void RTEV_mizuchiOut_shiroFadeOut(){
		if(RTskipFrag_mizuchiOut){return;}
		FadeScript.gamenFadeStart("OUT", "White");
	}

	/// <summary>
	/// Fades IN from White, matching the fade OUT to White that stage 2 ends with.
	/// </summary>
	public void RTEV_mizuchiOut3(){
		if(RTskipFrag_mizuchiOut){return;}
		FadeScript.gamenFadeStart("IN", "White");
		eyeFrash.SetActive(false);
		animCam.Play(camClip3.name);
		Invoke("RTEV_mizuchiOut_serifu_si1", 0.1f);
		Invoke("RTEV_mizuchiOut_otoChijimu", 0.13f);
	}
	void RTEV_mizuchiOut_serifu_si1(){
		if(RTskipFrag_mizuchiOut){return;}
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04), "shirou", 1.5f);
	}
	void RTEV_mizuchiOut_otoChijimu(){
		if(RTskipFrag_mizuchiOut){return;}
		eventSE2Script.playSE_EV("NoLayer", "SE_chijimu", 0.47f);
	}

	public void RTEV_mizuchiOut4(){
		if(RTskipFrag_mizuchiOut){return;}
		CheckONScript.otherKesu();
		animatorKE.applyRootMotion = true;
		animatorKE.SetTrigger("go_ke_mizuchiOut");
		animCam.Play(camClip4.name);
		Invoke("RTEV_mizuchiOut_kamenSwap", 0.1f);
		Invoke("RTEV_mizuchiOut_MEbikkuri", 0.2f);
		Invoke("RTEV_mizuchiOut_keDeru", 1.466f);
		Invoke("RTEV_mizuchiOut_MEarara", 2.0f);
	}
	/// <summary>
	/// Hides PC's child 0 and shows PCRT's child 0; End later shows PC's children 0 to 5 again.
	/// </summary>
	void RTEV_mizuchiOut_kamenSwap(){
		if(RTskipFrag_mizuchiOut){return;}
		GameObject kamenMT = PC.gameObject.transform.GetChild(0).gameObject;
		kamenMT.GetComponent<Renderer>().enabled = false;
		GameObject kamenMT_00 = PCRT.gameObject.transform.GetChild(0).gameObject;
		kamenMT_00.GetComponent<Renderer>().enabled = true;
	}
	void RTEV_mizuchiOut_MEbikkuri(){
		if(RTskipFrag_mizuchiOut){return;}
		MEplayScript.MEintro("ME_bikkuri", "nashi", 0, 0.35f);
	}
	void RTEV_mizuchiOut_keDeru(){
		if(RTskipFrag_mizuchiOut){return;}
		string kemurStr = "mizuchiOut_keDeru";
		Vector3 keScale = new Vector3(3.957f, -1.49f, 1.38f);
		float durationTime = 3.0f;
		// Passes the key string, the Vector3 and a 3-second duration to cloneKemuri as plain
		// values.
		EFkemuriScript.cloneKemuri(kemurStr, keScale, durationTime);
	}
	void RTEV_mizuchiOut_MEarara(){
		if(RTskipFrag_mizuchiOut){return;}
		eventSE1Script.playSE_EV("NoLayer", "ME_arara", 0.66f);
	}

	public void RTEV_mizuchiOut5(){
		if(RTskipFrag_mizuchiOut){return;}
		animCam.Play(camClip5.name);
		Invoke("RTEV_mizuchiOut_serifu_pc1", 0.1f);
	}
	void RTEV_mizuchiOut_serifu_pc1(){
		if(RTskipFrag_mizuchiOut){return;}
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05), "haruka", 1.22f);
	}

	public void RTEV_mizuchiOut6(){
		if(RTskipFrag_mizuchiOut){return;}
		animCam.Play(camClip6.name);
		// Text steps at 0.8 s and 3.6 s after this call; the second one also restarts the BGM.
		Invoke("RTEV_mizuchiOut_serifu_si2a", 0.8f);
		Invoke("RTEV_mizuchiOut_serifu_si2b", 3.6f);
	}
	void RTEV_mizuchiOut_serifu_si2a(){
		if(RTskipFrag_mizuchiOut){return;}
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06), "shirou", 2.0f);
	}
	void RTEV_mizuchiOut_serifu_si2b(){
		if(RTskipFrag_mizuchiOut){return;}
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07), "shirou", 1.2f);
		BGMplayScript.BGMintro("BGM_kaze1", "BGM_kaze2", 0, 0.23f);
		// Same BGM start as the skip icon step, but with half the step value, 0.0025 instead of
		// 0.005.
		BGM_Introer.SendMessage("BGMfadeIN", 0.0025f);
	}

	/// <summary>
	/// Timeline from this call: voice 0.1 s, texts 0.5 s and 3.1 s, voice 3.6 s, ME in 5.0 s, ME
	/// fade out 7.333 s, fade to black 9.5 s.
	/// </summary>
	public void RTEV_mizuchiOut7(){
		if(RTskipFrag_mizuchiOut){return;}
		animCam.Play(camClip7.name);
		Invoke("RTEV_mizuchiOut_voice_mz4", 0.1f);
		Invoke("RTEV_mizuchiOut_serifu_mz4", 0.5f);
		Invoke("RTEV_mizuchiOut_serifu_mz5", 3.1f);
		Invoke("RTEV_mizuchiOut_voice_mz5", 3.6f);
		Invoke("RTEV_mizuchiOut_otoINmzSaru", 5.0f);
		Invoke("RTEV_mizuchiOut_otoOUTmzSaru", 7.333f);
		Invoke("RTEV_mizuchiOut_fadeOut", 9.5f);
	}
	void RTEV_mizuchiOut_voice_mz4(){
		if(RTskipFrag_mizuchiOut){return;}
		eventSE2Script.playSE_EV("NoLayer", "SE_mzVoice1", 0.71f);
	}
	void RTEV_mizuchiOut_serifu_mz4(){
		if(RTskipFrag_mizuchiOut){return;}
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE08), "syokuin", 2.5f);
	}
	void RTEV_mizuchiOut_serifu_mz5(){
		if(RTskipFrag_mizuchiOut){return;}
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE09), "syokuin", 3.4f);
	}
	void RTEV_mizuchiOut_voice_mz5(){
		if(RTskipFrag_mizuchiOut){return;}
		eventSE1Script.playSE_EV("NoLayer", "SE_mzVoice3", 0.71f);
	}
	void RTEV_mizuchiOut_otoINmzSaru(){
		if(RTskipFrag_mizuchiOut){return;}
		// The same clip name is given for both arguments of MEintro.
		MEplayScript.MEintro("SE_goro", "SE_goro", 0, 0.59f);
		ME_Introer.SendMessage("MEfadeIN", 0.005f);
	}
	void RTEV_mizuchiOut_otoOUTmzSaru(){
		if(RTskipFrag_mizuchiOut){return;}
		ME_Looper.SendMessage("MEfadeOUT", 0.003f);
	}
	void RTEV_mizuchiOut_fadeOut(){
		if(RTskipFrag_mizuchiOut){return;}
		FadeScript.gamenFadeStart("OUT", "Black");
	}

	/// <summary>
	/// The guard makes the teardown run only once per run; a second call returns before doing
	/// anything.
	/// </summary>
	public void RTEV_mizuchiOut_End(){
		if(RTskipFrag_mizuchiOut){return;}
		// CancelInvoke drops every pending Invoke on this component, so no queued step of any
		// stage can run after this point.
		CancelInvoke();

		CheckONScript.otherKesu();

		BGM_Looper.SendMessage("BGMfadeOUT", 0.01f);
		ME_Looper.SendMessage("MEfadeOUT", 0.01f);
		eventSE1Script.SendMessage("EventSEfadeOUT", 0.015f);
		eventSE2Script.SendMessage("EventSEfadeOUT", 0.015f);
		// The panel goes opaque black at once, hiding the scene while the objects below are reset.
		fadePanel.color = new Color(0.0f, 0.0f, 0.0f, 1.0f);

		skipUIpos = skipUI.transform.position;
		skipUIpos.x=-86.76f;
		skipUI.transform.position = skipUIpos;
		MessageScript.serifuKesu();
		RTskipFrag_mizuchiOut = true;
		GlobalSetScript.NowPlayRT = 0;

		// 演出で仕込んだ変数を元の状態に戻す
		animPCRT = PCRT.GetComponent<Animation>();

		animCam = GetComponent<Animation>();
		// These names match the ones used in AddClip, because each clip was added under its asset
		// name.
		animCam.RemoveClip("camTemp_RT_mizuchiOut1");
		animCam.RemoveClip("camTemp_RT_mizuchiOut2");
		animCam.RemoveClip("camTemp_RT_mizuchiOut3");
		animCam.RemoveClip("camTemp_RT_mizuchiOut4");
		animCam.RemoveClip("camTemp_RT_mizuchiOut5");
		animCam.RemoveClip("camTemp_RT_mizuchiOut6");
		animCam.RemoveClip("camTemp_RT_mizuchiOut7");
		animPCRT.RemoveClip("RT_mizuchiOut");
		camClip1 = null;
		camClip2 = null;
		camClip3 = null;
		camClip4 = null;
		camClip5 = null;
		camClip6 = null;
		camClip7 = null;
		pcClip = null;
		Resources.UnloadAsset(camClip1);
		Resources.UnloadAsset(camClip2);
		Resources.UnloadAsset(camClip3);
		Resources.UnloadAsset(camClip4);
		Resources.UnloadAsset(camClip5);
		Resources.UnloadAsset(camClip6);
		Resources.UnloadAsset(camClip7);
		Resources.UnloadAsset(pcClip);
		Resources.UnloadUnusedAssets();
		// Destroy takes effect at the end of the frame, after the clip removal above.
		Destroy(PCRT);

		// Two state entries are removed and Clear_Boss0 is added; DamageManual_Fix is added only
		// when it is not already in the list.
		GlobalSetScript.joutaiList.Remove("shisyou_PC");
		GlobalSetScript.joutaiList.Remove("Battle_Boss0");
		GlobalSetScript.joutaiList.Add("Clear_Boss0");

		if(!GlobalSetScript.joutaiList.Contains("DamageManual_Fix")){
			GlobalSetScript.joutaiList.Add("DamageManual_Fix");
		}

		// Shows PC's children 0 to 5 inclusive (six objects), including child 0 hidden by
		// RTEV_mizuchiOut_kamenSwap; child 6 is then hidden.
		for(int i = 0; i <= 5; i++){
			GameObject kamenMT = PC.gameObject.transform.GetChild(i).gameObject;
			kamenMT.GetComponent<Renderer>().enabled = true;
		}
		GameObject kamenMT_00 = PC.gameObject.transform.GetChild(6).gameObject;
		kamenMT_00.GetComponent<Renderer>().enabled = false;

		animatorMZ.applyRootMotion = false;
		animator.applyRootMotion = false;
		animatorKE.applyRootMotion = false;

		Param ParamScript = Global_Null.GetComponent<Param>();
		ParamScript.paraMove(0,100,"bar_red");
		ParamScript.paraMove(1,100,"bar_green");
		GameObject bk_icon_NG = GameObject.Find("bk_icon_NG");
		GameObject bk_icon_MT = GameObject.Find("bk_icon_MT");
		GameObject bk_icon_KG = GameObject.Find("bk_icon_KG");
		bk_icon_NG.transform.localPosition = new Vector3(7.82f, -0.375f, 0.0f);
		bk_icon_MT.transform.localPosition = new Vector3(11.69f, -0.375f, 0.0f);
		bk_icon_KG.transform.localPosition = new Vector3(12.05f, -0.375f, 0.0f);

		// Moves the camera parent straight onto FollowTarget's position.
		camOya.transform.position = target.transform.position;
		// Runs after the last TextManager.Get call of the cutscene.
		TextManager.Clear();
		// Queued after CancelInvoke, so this is the only delayed call left.
		Invoke("RTEV_mizuchiOut_After", 1.0f);
	}
	/// <summary>
	/// Restores the field of view from the cutscene's 35 to 45, stops the event sounds, ME and BGM,
	/// and sets both event source volumes back to 1 after the fades above lowered them. LoadScene
	/// with one argument uses Single mode, which unloads the current scene.
	/// </summary>
	void RTEV_mizuchiOut_After(){
		EVcam01.fieldOfView = 45.0f;
		eventSE1Script.EventSEstop();
		Event_SE1.GetComponent<AudioSource>().volume = 1.0f;
		eventSE2Script.EventSEstop();
		Event_SE2.GetComponent<AudioSource>().volume = 1.0f;
		MEloopScript.MEstop();
		BGMloopScript.BGMstop();
		GlobalSetScript.EVcamfrag = 62;

		SceneManager.LoadScene("Scene_Non");
	}
}
