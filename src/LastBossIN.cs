/*
 * Runs the cutscene before the final boss fight, which Start begins only when the global state
 * list holds "Battle_Boss3" but not "Clear_Boss3". Setup hides the player's meshes and spawns a
 * clone of PCprfb. The clone plays loaded legacy Animation clips while camera clips play on this
 * object. While NowPlayRT is 20 and EVcamfrag is 1000, Update pins the hidden player to the
 * clone's child 7. The public stages RTEV_LastBossIN2, 3 and 4 play the next clips and queue timed
 * lines, sounds and effects with Invoke. RTEV_LastBossIN_End restores the scene for battle and, a
 * second later, starts the boss music.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LastBossIN : MonoBehaviour
{
	//PCprfb
	private GlobalSet GlobalSetScript;

	//fadePanel
	private Image fadePanel;
	/// <summary>
	/// Fade component taken from Global_Null, not from fadePanel; it drives the fade-in at the
	/// start and after the cutscene ends.
	/// </summary>
	private Fade FadeScript;

	//message
	private GameObject message;
	private Message MessageScript;

	//skipUI
	private GameObject skipUI;
	/// <summary>
	/// Scratch copy of skipUI's position, used to change only its x coordinate.
	/// </summary>
	private Vector3 skipUIpos;

	//bar_boss
	private GameObject bar_boss;

	//Dou_World
	private GameObject Dou_World;
	/// <summary>
	/// Holds kaeruKataPCRT and kaeruKataPC, which are called as a pair on entry and at the end.
	/// </summary>
	private keSetUp keSetUpScript;

	//PC
	private GameObject PC;
	private PCmotion PCmotionScript;

	//Animator
	private Animator animator;

	//cam
	private GameObject camOya;
	private GameObject target;
	private Camera EVcam01;

	//BGM
	private GameObject BGM_Introer;
	private BGMplay BGMplayScript;
	private GameObject BGM_Looper;
	private BGMloop BGMloopScript;

	//ME
	private GameObject ME_Introer;
	private MEplay MEplayScript;
	private GameObject ME_Looper;
	private MEloop MEloopScript;

	//EVSE
	private GameObject Event_SE1;
	private eventSE eventSE1Script;
	private GameObject Event_SE2;
	private eventSE eventSE2Script;

	//PCRT
	public GameObject PCprfb;
	/// <summary>
	/// Runtime clone of PCprfb that performs the cutscene; it is destroyed in RTEV_LastBossIN_End.
	/// </summary>
	private GameObject PCRT;
	/// <summary>
	/// Child 7 of PCRT; Update copies its position and rotation onto PC each frame during the
	/// cutscene.
	/// </summary>
	private GameObject woman;

	Animation animPCRT;
	AnimationClip pcClip1;
	AnimationClip pcClip2;

	/// <summary>
	/// Animation on this same GameObject; the four camTemp clips are added to it and played by
	/// stage.
	/// </summary>
	Animation animCam;
	AnimationClip camClip1;
	AnimationClip camClip2;
	AnimationClip camClip3;
	AnimationClip camClip4;

	//ke0422
	private GameObject ke;
	private Animator animatorKE;
	private GameObject mz;
	private Animator animatorMZ;

	//VS_BossCol_03
	private GameObject VS_BossCol_03;
	/// <summary>
	/// Changes go through sharedMaterial, so they reach every renderer that uses that material.
	/// </summary>
	private Renderer VS_BossCol_03Rend;

	//ef_kagami0422
	private GameObject ef_kagami;

	//ef_001
	private GameObject PT_hono10;

	//skip
	private bool RTskipFrag_LastBossIN;

	/// <summary>
	/// Caches every scene object and component the cutscene touches by name, so each named object
	/// must exist when Start runs.
	/// </summary>
	void Start()
	{
		// Global
		GameObject Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

		// Fade
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		FadeScript = Global_Null.GetComponent<Fade>();

		// Message
		message = GameObject.Find("message");
		MessageScript = message.GetComponent<Message>();

		//SkipUI
		skipUI = GameObject.Find("skipUI");

		//bar_boss
		bar_boss = GameObject.Find("bar_boss");

		// Dou_World
		Dou_World = GameObject.Find("Dou_World");
		keSetUpScript = Dou_World.GetComponent<keSetUp>();

		// PC
		PC = GameObject.Find("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();

		// Animator
		animator = PC.GetComponent<Animator>();

		//cam
		camOya = GameObject.Find("Cam_oya");
		target = GameObject.Find("FollowTarget");
		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

		//BGM
		BGM_Introer = GameObject.Find("BGM_Introer");
		BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
		BGM_Looper = GameObject.Find("BGM_Looper");
		BGMloopScript = BGM_Looper.GetComponent<BGMloop>();

		//ME
		ME_Introer = GameObject.Find("ME_IntroerA");
		MEplayScript = ME_Introer.GetComponent<MEplay>();
		ME_Looper = GameObject.Find("ME_LooperA");
		MEloopScript = ME_Looper.GetComponent<MEloop>();

		//EVSE
		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();
		Event_SE2 = GameObject.Find("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE>();

		//enemyList関係は間に合わないから、Battle_Boss3の行から普通にやる

		if (GlobalSetScript.joutaiList.Contains("Battle_Boss3") && !GlobalSetScript.joutaiList.Contains("Clear_Boss3"))
		{
			// Runs only while boss 3 is in battle state and not yet cleared; otherwise this
			// component does nothing further.
			RTEV_LastBossIN1();
		}
	}

	/// <summary>
	/// First stage: puts the scene into cutscene state, builds the clone, loads the clips and
	/// schedules the skip icon and first line.
	/// </summary>
	void RTEV_LastBossIN1()
	{
		// Sends an empty string to the message object's mssr handler before any line is shown.
		message.SendMessage("mssr", "");

		// 1000 is the value Update checks to make PC follow the clone; End later sets 1 and
		// RTEV_LastBossIN_After sets 0.
		GlobalSetScript.EVcamfrag = 1000;
		PCmotionScript.ATfrag = 0;

		RTskipFrag_LastBossIN = false;

		// 20 marks this cutscene as playing; Update returns at once for any other value, and End
		// resets it to 0.
		GlobalSetScript.NowPlayRT = 20;

		// Starts fully opaque black so the fade-in below reveals the first shot.
		fadePanel.color = new Color(0, 0, 0, 1);

		// Only LangN values 0 to 3 initialise the text book; any other value leaves TextManager
		// uninitialised before TextManager.Get is called.
		switch (GlobalSetScript.LangN)
		{
			case 0: TextManager.Init(TextManager.LANGUAGE.JAPANESE, "Book_LastBossIN"); break;
			case 1: TextManager.Init(TextManager.LANGUAGE.ENGLISH, "Book_LastBossIN"); break;
			case 2: TextManager.Init(TextManager.LANGUAGE.HANTAIJI, "Book_LastBossIN"); break;
			case 3: TextManager.Init(TextManager.LANGUAGE.CHINESE, "Book_LastBossIN"); break;
		}

		PT_hono10 = GameObject.Find("PT_hono10");

		ef_kagami = GameObject.Find("ef_kagami");
		// The mirror effect is treated as stowed at (0, 100, 0); anywhere else, PC is asked to run
		// efKGModosu.
		if (ef_kagami.transform.position != new Vector3(0.0f, 100.0f, 0.0f))
		{
			PC.SendMessage("efKGModosu");
		}

		GlobalSetScript.enResetFrag = new List<string>() { "gk", "kt", "db", "ks", "mk", "nr", "hm", "jt" }; //されていない倒した敵を元に戻す

		// Sends the name enSetCol_Boss1Rev to Dou_World's SetENposList handler.
		Dou_World.SendMessage("SetENposList", "enSetCol_Boss1Rev");


		mz = GameObject.Find("mz");
		animatorMZ = mz.GetComponent<Animator>();


		//VS_BossCol_03
		VS_BossCol_03 = GameObject.Find("VS_BossCol_03");
		VS_BossCol_03Rend = VS_BossCol_03.GetComponent<Renderer>();
		// Alpha 0 hides the boss wall at the start; RTEV_BossCol3FadeCor later fades it in.
		VS_BossCol_03Rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 0));
		VS_BossCol_03.GetComponent<MeshCollider>().enabled = false;//brコリ無効化


		// Looks up the six Dou_ pieces and the two wall objects as children of Dou_ykkb and turns
		// them all off for the cutscene.
		GameObject Dou_ykkb = GameObject.Find("Dou_ykkb");

		GameObject Dou_kabecol = Dou_ykkb.transform.Find("Dou_kabecol").gameObject;
		GameObject Dou_camkabe = Dou_ykkb.transform.Find("Dou_camkabe").gameObject;

		GameObject Dou_01 = Dou_ykkb.transform.Find("Dou_01").gameObject;
		GameObject Dou_02 = Dou_ykkb.transform.Find("Dou_02").gameObject;
		GameObject Dou_03 = Dou_ykkb.transform.Find("Dou_03").gameObject;
		GameObject Dou_04 = Dou_ykkb.transform.Find("Dou_04").gameObject;
		GameObject Dou_05 = Dou_ykkb.transform.Find("Dou_05").gameObject;
		GameObject Dou_06 = Dou_ykkb.transform.Find("Dou_06").gameObject;

		Dou_kabecol.SetActive(false);
		Dou_camkabe.SetActive(false);
		Dou_01.SetActive(false);
		Dou_02.SetActive(false);
		Dou_03.SetActive(false);
		Dou_04.SetActive(false);
		Dou_05.SetActive(false);
		Dou_06.SetActive(false);

		//Anim
		animator.SetInteger("nowKey", 0);

		//mesh
		for (int j = 0; j <= 6; j++)
		{
			GameObject PCCHD_ = PC.gameObject.transform.GetChild(j).gameObject;
			PCCHD_.GetComponent<Renderer>().enabled = false;
		}

		//PCRT
		PCRT = Instantiate(PCprfb) as GameObject;
		// Instantiate appends "(Clone)"; reusing the prefab name keeps the clone findable under
		// the original name.
		PCRT.name = PCprfb.name;
		animPCRT = PCRT.GetComponent<Animation>();

		// Child 7 becomes the follow target; child 6's renderer is hidden on the clone, as it is
		// on PC.
		woman = PCRT.gameObject.transform.GetChild(7).gameObject;
		GameObject CHD_PSLI = PCRT.gameObject.transform.GetChild(6).gameObject;
		CHD_PSLI.GetComponent<Renderer>().enabled = false;

		ke = GameObject.Find("ke");
		animatorKE = ke.GetComponent<Animator>();
		keSetUpScript.kaeruKataPCRT();

		//ロード
		pcClip1 = Resources.Load("RT/LastBossIN/RT_LastBossIN1") as AnimationClip;
		pcClip2 = Resources.Load("RT/LastBossIN/RT_LastBossIN2") as AnimationClip;

		// Clips are registered under clip.name, so Play and the later RemoveClip calls must use
		// the same names.
		animPCRT.AddClip(pcClip1, pcClip1.name);
		animPCRT.AddClip(pcClip2, pcClip2.name);

		animCam = GetComponent<Animation>();

		camClip1 = Resources.Load("RT/LastBossIN/camTemp_RT_LastBossIN1") as AnimationClip;
		camClip2 = Resources.Load("RT/LastBossIN/camTemp_RT_LastBossIN2") as AnimationClip;
		camClip3 = Resources.Load("RT/LastBossIN/camTemp_RT_LastBossIN3") as AnimationClip;
		camClip4 = Resources.Load("RT/LastBossIN/camTemp_RT_LastBossIN4") as AnimationClip;

		animCam.AddClip(camClip1, camClip1.name);
		animCam.AddClip(camClip2, camClip2.name);
		animCam.AddClip(camClip3, camClip3.name);
		animCam.AddClip(camClip4, camClip4.name);

		animCam.Play(camClip1.name);

		// Narrower field of view for the cutscene; RTEV_LastBossIN_After restores 45.
		EVcam01.fieldOfView = 37.0f;

		animPCRT.Play(pcClip1.name);

		MEplayScript.MEintro("ME_kuroikumo1", "ME_kuroikumo2", 0, 0.51f);//雲ME
		FadeScript.gamenFadeStart("IN", "Black");

		// Invoke calls methods by their string name, so renaming any scheduled method silently
		// stops its call.
		Invoke("RTEV_LastBossIN_skipIcon", 1.5f);
		Invoke("RTEV_LastBossIN_serifu_mz1", 1.666f);
	}

	/// <summary>
	/// Slides the skip icon on screen to x = -91.09; End moves it back to -86.76.
	/// </summary>
	void RTEV_LastBossIN_skipIcon()
	{
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -91.09f;
		skipUI.transform.position = skipUIpos;
	}

	/// <summary>
	/// Each timed callback returns early once the skip flag is set, so stray callbacks do nothing
	/// after End.
	/// </summary>
	void RTEV_LastBossIN_serifu_mz1()
	{
		if (RTskipFrag_LastBossIN) return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01), "syokuin", 4.5f);
		eventSE2Script.playSE_EV("NoLayer", "SE_mzVoice1", 0.59f);
	}

	/// <summary>
	/// Second stage: switches to camera clip 2, then queues a line at 0.666 s, rumble at 5.0 s and
	/// the mz motion at 5.966 s.
	/// </summary>
	public void RTEV_LastBossIN2()
	{
		if (RTskipFrag_LastBossIN) return;

		animCam.Play(camClip2.name);

		Invoke("RTEV_LastBossIN_serifu_mz2", 0.666f);

		Invoke("RTEV_LastBossIN_goro", 5.0f);

		Invoke("RTEV_LastBossIN_serifu_mz2", 0.666f);
		Invoke("RTEV_LastBossIN_mzMot", 5.966f);
	}

	void RTEV_LastBossIN_serifu_mz2()
	{
		if (RTskipFrag_LastBossIN) return;
		
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02), "syokuin", 4.5f);
		eventSE2Script.playSE_EV("NoLayer", "SE_mzVoice5", 0.59f);
	}

	void RTEV_LastBossIN_goro()
	{
		if (RTskipFrag_LastBossIN) return;

		eventSE1Script.playSE_EV("ON", "SE_goro", 0.66f);
	}

	void RTEV_LastBossIN_mzMot()
	{
		if (RTskipFrag_LastBossIN) return;

		// Root motion lets the mz animation move the character; End turns it off again.
		animatorMZ.applyRootMotion = true;
		animatorMZ.SetTrigger("go_mz_LastBossIN");
	}

	/// <summary>
	/// Third stage: shows the flame effect at the origin and plays clone clip 2 with camera clip 3.
	/// </summary>
	public void RTEV_LastBossIN3()
	{
		if (RTskipFrag_LastBossIN) return;

		PT_hono10.transform.position = new Vector3(0.0f, 0.0f, 0.0f);

		animPCRT.Play(pcClip2.name);
		animCam.Play(camClip3.name);

		Invoke("RTEV_LastBossIN_MEtoujyou", 0.533f);

		// 180 / 60 gives 3.0 s, so the rumble fades before the wall fade starts at 3.333 s; 600 /
		// 60 gives 10 s for the next ME.
		Invoke("RTEV_LastBossIN_goroEnd", 180.0f / 60.0f);
		Invoke("RTEV_BossCol3FadeON", 3.333f);

		Invoke("RTEV_LastBossIN_serifu_mz3", 4.133f);

		Invoke("RTEV_LastBossIN_MEjinzou", 600.0f / 60.0f);
	}

	void RTEV_LastBossIN_MEtoujyou()
	{
		if (RTskipFrag_LastBossIN) return;

		MEplayScript.MEintro("ME_toujyou", "nashi", 0, 0.51f);
		eventSE2Script.playSE_EV("OFF", "SE_hoeru", 0.51f);
	}

	void RTEV_LastBossIN_goroEnd()
	{
		if (RTskipFrag_LastBossIN) return;

		// Fades out Event_SE1 with a step of 0.02; RTEV_LastBossIN_After later resets its volume
		// to 1.
		Event_SE1.SendMessage("EventSEfadeOUT", 0.02f);
	}

	void RTEV_BossCol3FadeON()
	{
		if (RTskipFrag_LastBossIN) return;

		// Started by string name, so StopCoroutine can also stop it by that name.
		StartCoroutine("RTEV_BossCol3FadeCor");
	}

	/// <summary>
	/// Raises alpha by 0.025 each physics step, about 40 steps from 0 to 1. The skip flag is
	/// checked only before the loop.
	/// </summary>
	private IEnumerator RTEV_BossCol3FadeCor()
	{
		if (RTskipFrag_LastBossIN) yield break;

		VS_BossCol_03Rend.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 0);
		while (VS_BossCol_03Rend.sharedMaterial.color.a < 1)
		{
			VS_BossCol_03Rend.sharedMaterial.color += new Color(0, 0, 0, 0.025f);
			yield return new WaitForFixedUpdate();
		}
		// Sets alpha to exactly 1, because the float steps can overshoot past 1.
		VS_BossCol_03Rend.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 1);

		yield break;
	}

	void RTEV_LastBossIN_serifu_mz3()
	{
		if (RTskipFrag_LastBossIN) return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03), "syokuin", 4.0f);
		eventSE2Script.playSE_EV("NoLayer", "SE_mzVoice2", 0.71f);
	}

	void RTEV_LastBossIN_MEjinzou()
	{
		if (RTskipFrag_LastBossIN) return;

		MEplayScript.MEintro("ME_jinzou", "nashi", 0, 0.59f);
	}

	/// <summary>
	/// Fourth stage: moves the flame to its battle position, starts the ke animation and camera
	/// clip 4, and queues four lines.
	/// </summary>
	public void RTEV_LastBossIN4()
	{
		if (RTskipFrag_LastBossIN) return;

		PT_hono10.transform.position = new Vector3(-0.75f, -13.97f, 21.63f);

		animatorKE.SetTrigger("go_ke_LastBossIN");

		animCam.Play(camClip4.name);

		Invoke("RTEV_LastBossIN_serifu_si1", 0.833f);
		// 315 / 90 gives 3.5 s after this stage starts.
		Invoke("RTEV_LastBossIN_serifu_si2", 315.0f / 90.0f);
		Invoke("RTEV_LastBossIN_serifu_si3", 8.666f);
		Invoke("RTEV_LastBossIN_serifu_pc1", 13.333f);
	}

	void RTEV_LastBossIN_serifu_si1()
	{
		if (RTskipFrag_LastBossIN) return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04), "shirou", 2.5f);
	}

	void RTEV_LastBossIN_serifu_si2()
	{
		if (RTskipFrag_LastBossIN) return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05), "shirou", 5.0f);
	}

	void RTEV_LastBossIN_serifu_si3()
	{
		if (RTskipFrag_LastBossIN) return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06), "shirou", 4.0f);
	}

	void RTEV_LastBossIN_serifu_pc1()
	{
		if (RTskipFrag_LastBossIN) return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07), "haruka", 2.0f);
	}

	/// <summary>
	/// Ends the cutscene once, whether reached by the animation or by a skip; the flag set below
	/// makes any later call return.
	/// </summary>
	public void RTEV_LastBossIN_End()
	{
		if (RTskipFrag_LastBossIN) return;

		// Cancels every pending Invoke on this component, so queued lines and sounds from earlier
		// stages never fire.
		CancelInvoke();

		fadePanel.color = new Color(0, 0, 0, 1);

		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -86.76f;
		skipUI.transform.position = skipUIpos;
		MessageScript.serifuKesu();
		// Set only here; from now on every guarded callback and the wall coroutine's start check
		// return early.
		RTskipFrag_LastBossIN = true;

		GlobalSetScript.NowPlayRT = 0;

		animPCRT = PCRT.GetComponent<Animation>();
		animCam = GetComponent<Animation>();

		//消す
		animCam.RemoveClip("camTemp_RT_LastBossIN1");
		animCam.RemoveClip("camTemp_RT_LastBossIN2");
		animCam.RemoveClip("camTemp_RT_LastBossIN3");
		animCam.RemoveClip("camTemp_RT_LastBossIN4");

		animPCRT.RemoveClip("RT_LastBossIN1");
		animPCRT.RemoveClip("RT_LastBossIN2");

		camClip1 = null;
		camClip2 = null;
		camClip3 = null;
		camClip4 = null;

		pcClip1 = null;
		pcClip2 = null;

		Resources.UnloadAsset(camClip1);
		Resources.UnloadAsset(camClip2);
		Resources.UnloadAsset(camClip3);
		Resources.UnloadAsset(camClip4);

		Resources.UnloadAsset(pcClip1);
		Resources.UnloadAsset(pcClip2);

		// Frees loaded assets that nothing still references; the call is asynchronous.
		Resources.UnloadUnusedAssets();

		GlobalSetScript.EVcamfrag = 1;

		// Destroying the clone leaves woman referring to a destroyed object, but Update no longer
		// reads it because NowPlayRT is now 0.
		Destroy(PCRT);

		// Child 0 and child 6 are alternatives: kamen_ON shows children 0 to 5 and hides 6,
		// otherwise 0 is hidden and 1 to 6 are shown.
		if (GlobalSetScript.joutaiList.Contains("kamen_ON"))
		{
			for (int i = 0; i <= 5; i++)
			{
				GameObject PCCHD_ = PC.gameObject.transform.GetChild(i).gameObject;
				PCCHD_.GetComponent<Renderer>().enabled = true;
			}

			GameObject PCCHD_PSLI = PC.gameObject.transform.GetChild(6).gameObject;
			PCCHD_PSLI.GetComponent<Renderer>().enabled = false;
		}
		else
		{
			GameObject PCCHD_ = PC.gameObject.transform.GetChild(0).gameObject;
			PCCHD_.GetComponent<Renderer>().enabled = false;

			for (int j = 1; j <= 6; j++)
			{
				GameObject PCCHD_2 = PC.gameObject.transform.GetChild(j).gameObject;
				PCCHD_2.GetComponent<Renderer>().enabled = true;
			}
		}

		keSetUpScript.kaeruKataPC();

		//Anim
		animator.SetInteger("nowKey", 0);
		animatorKE.SetTrigger("go_ke_Idl_K");

		animatorMZ.applyRootMotion = false;
		animatorMZ.SetTrigger("mzGo_ATmachi");

		// Fixed battle start pose; the camera parent then jumps to the follow target so no camera
		// move is seen.
		PC.transform.position = new Vector3(-2.75f, -14.68f, 24.0f);
		PC.transform.eulerAngles = new Vector3(0.0f, -45.0f, 0.0f);

		camOya.transform.position = target.transform.position;

		// Puts the boss wall fully visible and solid regardless of how far its fade got, so
		// skipping ends in the same state.
		VS_BossCol_03Rend.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1));
		VS_BossCol_03.GetComponent<MeshCollider>().enabled = true;

		//ef_001
		PT_hono10.transform.position = new Vector3(-0.75f, -13.97f, 21.63f);

		TextManager.Clear();
		// Scheduled after CancelInvoke, so this call is not cancelled.
		Invoke("RTEV_LastBossIN_After", 1.0f);
	}

	/// <summary>
	/// Runs one second after End, behind the black panel: restores camera and audio and shows the
	/// boss bar.
	/// </summary>
	void RTEV_LastBossIN_After()
	{
		EVcam01.fieldOfView = 45.0f;
		eventSE1Script.EventSEstop();
		// Volume is reset because RTEV_LastBossIN_goroEnd may have faded this source out.
		Event_SE1.GetComponent<AudioSource>().volume = 1.0f;
		eventSE2Script.EventSEstop();
		Event_SE2.GetComponent<AudioSource>().volume = 1.0f;
		MEloopScript.MEstop();

		Vector3 barpos = bar_boss.transform.position;
		barpos.y = -5.45f;
		bar_boss.transform.position = barpos;
		bar_boss.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

		// Adds the flag on every run, and End lets this run once per cutscene start.
		GlobalSetScript.joutaiList.Add("BossBar_ON");
		BGMloopScript.BGMstop();
		BGMplayScript.BGMintro("BGM_galaxy1", "BGM_galaxy2", 0, 0.47f);

		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN", "Black");
	}

	/// <summary>
	/// Outside this cutscene (NowPlayRT not 20) nothing happens. During it, PC copies the clone's
	/// child 7 each frame while EVcamfrag is 1000.
	/// </summary>
	void Update()
	{
		if (GlobalSetScript.NowPlayRT != 20)
		{
			return;
		}

		//cam

		if (GlobalSetScript.EVcamfrag == 1000)
		{
			PC.transform.position = woman.transform.position;
			PC.transform.eulerAngles = woman.transform.eulerAngles;
		}
	}
}
