/*
 * Plays a scripted cutscene in which a spawned copy of the player character, two other characters
 * and the camera are animated together while timed dialogue lines appear, then restores normal
 * play and loads another scene. RTEV_yayoiLook1 picks a side from the player's position, spawns
 * prefab copies, loads clips from Resources and schedules its steps with Invoke. RTEV_yayoiLook2
 * and RTEV_yayoiLook_kaiwa_pc1 are public and are not called from this class, so those stages
 * start only when something else calls them. Each step returns early once RTskipFrag_yayoiLook is
 * set, so after RTEV_yayoiLook_End nothing pending acts. Start must have run first, because every
 * method relies on the references it caches.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class yayoiLook : MonoBehaviour
{
	GlobalSet GlobalSetScript;
	Image fadePanel;
	Fade FadeScript;
	GameObject message;
	Message MessageScript;
	GameObject skipUI;
	Vector3 skipUIpos;
	GameObject PC;
	PCmotion PCmotionScript;
	Animator animator;

	GameObject camOya;
	GameObject target;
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

	public GameObject PCprfb;
	GameObject PCRT;
	GameObject woman;
	GameObject PCRTmask;
	GameObject PCRTmatsuge;
	GameObject PCRTng;
	Animation animPCRT;
	AnimationClip pcClip;

	Animation animCam;
	AnimationClip camClip1;
	AnimationClip camClip2;
	AnimationClip camClip3;

	GameObject PointL6;
	Light PointL6Light;

	GameObject gl;
	Animator animatorGL;
	GameObject ro;
	Animator animatorRO;

	public GameObject kaiwaCamOyaprfb;
	GameObject kaiwaCamOya;

	/// <summary>
	/// Reset to false at setup and set to true only in RTEV_yayoiLook_End; every guarded step, End
	/// included, returns while it is true, so End cannot run twice.
	/// </summary>
	bool RTskipFrag_yayoiLook;
	/// <summary>
	/// While true, Update rotates the conversation camera rig and drives the animators by speaker
	/// name.
	/// </summary>
	bool kaiwaFrag_yayoiLook;
	/// <summary>
	/// Holds "_R" or "_L" and chooses positions, light colours and the camera clip set.
	/// </summary>
	string RorL;

	/// <summary>
	/// Each lookup goes through GameObject.Find, so a missing scene object makes the chained
	/// GetComponent throw here.
	/// </summary>
	private void Start()
	{
		GameObject Global_Null;
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		FadeScript = Global_Null.GetComponent<Fade>();

		message = GameObject.Find("message");
		MessageScript = message.GetComponent<Message>();

		skipUI = GameObject.Find("skipUI");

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

		ME_Introer = GameObject.Find("ME_IntroerA");
		MEplayScript = ME_Introer.GetComponent<MEplay>();
		ME_Looper = GameObject.Find("ME_LooperA");
		MEloopScript = ME_Looper.GetComponent<MEloop>();

		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();
	}

	void RTEV_yayoiLook1()
	{
		message.SendMessage("mssr", string.Empty);

		// EVcamfrag 1000 makes Update pin PC to the spawned copy, and NowPlayRT 9 is the value
		// Update requires before doing anything.
		GlobalSetScript.EVcamfrag = 1000;
		PCmotionScript.ATfrag = 0;

		RTskipFrag_yayoiLook = false;
		GlobalSetScript.NowPlayRT = 9;
		kaiwaFrag_yayoiLook = false;

		// The screen starts fully black and is faded in at the end of this method.
		fadePanel.color = new Color(0, 0, 0, 1);

		// LangN 0 to 3 selects the text language; any other value skips Init and leaves
		// TextManager as it was.
		switch (GlobalSetScript.LangN)
		{
			case 0: TextManager.Init(TextManager.LANGUAGE.JAPANESE, "Book_yayoiLook"); break;
			case 1: TextManager.Init(TextManager.LANGUAGE.ENGLISH, "Book_yayoiLook"); break;
			case 2: TextManager.Init(TextManager.LANGUAGE.HANTAIJI, "Book_yayoiLook"); break;
			case 3: TextManager.Init(TextManager.LANGUAGE.CHINESE, "Book_yayoiLook"); break;
			default: break;
		}

		// The threshold decides the side: z = -20.0 or exactly -20.2 gives "_R", and z = -20.5
		// gives "_L".
		if (PC.transform.position.z >= -20.2f)
		{
			RorL = "_R";
		}
		else
		{
			RorL = "_L";
		}

		PointL6 = GameObject.Find("PointLight6");
		PointL6Light = PointL6.GetComponent<Light>();
		switch (RorL)
		{
			case "_R":
				PointL6Light.color = new Color(0.08f, 0.08f, 0.18f, 1.0f);
				break;
			case "_L":
				PointL6Light.color = new Color(0.18f, 0.18f, 0.29f, 1.0f);
				break;
		}
		
		gl = GameObject.Find("gl");
		animatorGL = gl.GetComponent<Animator>();
		switch (RorL)
		{
			case "_R":
				gl.transform.position = new Vector3(14.89f, 11.75f, -19.26f);
				gl.transform.eulerAngles = new Vector3(0, -95, 0);
				break;
			case "_L":
				gl.transform.position = new Vector3(14.89f, 11.75f, -19.26f);
				gl.transform.eulerAngles = new Vector3(0, -175, 0);
				break;
		}

		ro = GameObject.Find("ro");
		animatorRO = ro.GetComponent<Animator>();
		switch (RorL)
		{
			case "_R":
				ro.transform.position = new Vector3(14.54f, 11.75f, -19.44f);
				ro.transform.eulerAngles = new Vector3(0, -90, 0);
				break;
			case "_L":
				ro.transform.position = new Vector3(14.7f, 11.75f, -19.61f);
				ro.transform.eulerAngles = new Vector3(0, -180, 0);
				break;
		}

		animator.SetInteger("nowKey", 0);
		// Hides renderers on PC children 0 to 6 so only the spawned copy is seen; End shows 0 to 5
		// again and keeps 6 hidden.
		for (int i = 0; i <= 6; i++)
		{
			GameObject Child = PC.gameObject.transform.GetChild(i).gameObject;
			Child.GetComponent<Renderer>().enabled = false;
		}

		PCRT = GameObject.Instantiate(PCprfb);
		PCRT.name = PCprfb.name;
		animPCRT = PCRT.GetComponent<Animation>();
		// Child 7 of the copy is the transform that Update copies onto PC each frame.
		woman = PCRT.gameObject.transform.GetChild(7).gameObject;
		
		GameObject PCRTmask = PCRT.gameObject.transform.GetChild(6).gameObject;
		PCRTmask.GetComponent<Renderer>().enabled = false;

		switch (RorL)
		{
			case "_R":
				PCRT.transform.position = new Vector3(13.03f, 11.75f, -19.44f);
				PCRT.transform.eulerAngles = new Vector3(0, 90, 0);
				break;
			case "_L":
				PCRT.transform.position = new Vector3(14.71f, 11.75f, -21.12f);
				PCRT.transform.eulerAngles = new Vector3(0, 0, 0);
				break;
		}
		// The clip is registered under its own name, so Play(pcClip.name) here and
		// RemoveClip("RT_yayoiLook") in End only find it if the asset is named that.
		pcClip = Resources.Load("RT/yayoiLook/RT_yayoiLook") as AnimationClip;
		animPCRT.AddClip(pcClip, pcClip.name);

		animCam = GetComponent<Animation>();
		switch (RorL)
		{
			case "_R":
				camClip1 = Resources.Load("RT/yayoiLook/camTemp_RT_yayoiLook_R1") as AnimationClip;
				camClip2 = Resources.Load("RT/yayoiLook/camTemp_RT_yayoiLook_R2") as AnimationClip;
				camClip3 = Resources.Load("RT/yayoiLook/camTemp_RT_yayoiLook_R3") as AnimationClip;
				break;
			case "_L":
				camClip1 = Resources.Load("RT/yayoiLook/camTemp_RT_yayoiLook_L1") as AnimationClip;
				camClip2 = Resources.Load("RT/yayoiLook/camTemp_RT_yayoiLook_L2") as AnimationClip;
				camClip3 = Resources.Load("RT/yayoiLook/camTemp_RT_yayoiLook_L3") as AnimationClip;
				break;
		}
		
		// All three camera clips go on this object's Animation: clip 1 plays now, clip 2 in
		// RTEV_yayoiLook2 and clip 3 in RTEV_yayoiLook_kaiwa_cam2.
		animCam.AddClip(camClip1, camClip1.name);
		animCam.AddClip(camClip2, camClip2.name);
		animCam.AddClip(camClip3, camClip3.name);

		animCam.Play(camClip1.name);

		EVcam01.fieldOfView = 35;

		// This rig is rotated by Update during the conversation and destroyed in End.
		kaiwaCamOya = GameObject.Instantiate(kaiwaCamOyaprfb);
		kaiwaCamOya.name = kaiwaCamOyaprfb.name;
		kaiwaCamOya.transform.position = new Vector3(8.69721f, -2.44564f, -14.65f);

		animPCRT.Play(pcClip.name);
		animatorGL.SetTrigger("go_gl_yayoiLook");
		animatorRO.SetTrigger("go_ro_yayoiLook");

		BGMloopScript.BGMstop();
		MEplayScript.MEintro("ME_toujyou", "nashi", 0, 0.51f);
		FadeScript.gamenFadeStart("IN", "Black");

		// Delays count from this call: first line at 0.5 s, skip icon at 1.5 s, second line at 3.6
		// s.
		Invoke("RTEV_yayoiLook_serifu_ro1", 0.5f);
		Invoke("RTEV_yayoiLook_skipIcon", 1.5f);
		Invoke("RTEV_yayoiLook_serifu_ro2", 3.6f);
	}

	/// <summary>
	/// Shifts the skip UI to x = -91.09; End puts it back at x = -86.76.
	/// </summary>
	void RTEV_yayoiLook_skipIcon()
	{
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -91.09f;
		skipUI.transform.position = skipUIpos;
	}

	void RTEV_yayoiLook_serifu_ro1()
	{
		if (RTskipFrag_yayoiLook == true) return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01), "shigezou", 3.0f);
	}

	void RTEV_yayoiLook_serifu_ro2()
	{
		if (RTskipFrag_yayoiLook == true) return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02), "shigezou", 4.0f);
	}

	/// <summary>
	/// Second stage: brightens the light for the current side, switches to camera clip 2 and
	/// schedules three lines at 0.5, 3.1 and 5.8 s.
	/// </summary>
	public void RTEV_yayoiLook2()
	{
		if (RTskipFrag_yayoiLook == true) return;

		switch (RorL)
		{
			case "_R":
				PointL6Light.color = new Color(0.25f, 0.25f, 0.55f, 1.0f);
				break;
			case "_L":
				PointL6Light.color = new Color(0.2f, 0.2f, 0.47f, 1.0f);
				break;
		}
		animCam.Play(camClip2.name);
		Invoke("RTEV_yayoiLook_serifu_pc1", 0.5f);
		Invoke("RTEV_yayoiLook_serifu_pc2", 3.1f);
		Invoke("RTEV_yayoiLook_serifu_ro3", 5.8f);
	}

	void RTEV_yayoiLook_serifu_pc1()
	{
		if (RTskipFrag_yayoiLook == true) return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03), "haruka", 2.5f);
	}

	void RTEV_yayoiLook_serifu_pc2()
	{
		if (RTskipFrag_yayoiLook == true) return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04), "haruka", 2.0f);
		// Background music starts here, mid-stage, and fades in.
		BGMplayScript.BGMintro("BGM_kaze1", "BGM_kaze2", 0, 0.23f);
		BGM_Introer.SendMessage("BGMfadeIN", 0.0025f);
	}

	void RTEV_yayoiLook_serifu_ro3()
	{
		if (RTskipFrag_yayoiLook == true) return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05), "shigezou", 3.0f);
	}

	public void RTEV_yayoiLook_kaiwa_pc1()
	{
		if (RTskipFrag_yayoiLook == true) return;

		kaiwaFrag_yayoiLook = true;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06), "haruka", 5.0f);

		Invoke("RTEV_yayoiLook_kaiwa_pc2", 5.1f);
		Invoke("RTEV_yayoiLook_kaiwa_cam2", 6.2f);
	}

	void RTEV_yayoiLook_kaiwa_pc2()
	{
		if (RTskipFrag_yayoiLook == true) return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07), "haruka", 2.5f);

		Invoke("RTEV_yayoiLook_kaiwa_pc3", 2.6f);
	}

	void RTEV_yayoiLook_kaiwa_pc3()
	{
		if (RTskipFrag_yayoiLook == true) return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE08), "haruka", 3.0f);

		Invoke("RTEV_yayoiLook_kaiwa_gl1", 3.5f);
	}

	/// <summary>
	/// Returns the light to the dim colour set at setup before playing the last camera clip.
	/// </summary>
	void RTEV_yayoiLook_kaiwa_cam2()
	{
		if (RTskipFrag_yayoiLook == true) return;
		switch (RorL)
		{
			case "_R":
				PointL6Light.color = new Color(0.08f, 0.08f, 0.18f, 1.0f);
				break;
			case "_L":
				PointL6Light.color = new Color(0.18f, 0.18f, 0.29f, 1.0f);
				break;
		}

		animCam.Play(camClip3.name);
	}

	void RTEV_yayoiLook_kaiwa_gl1()
	{
		if (RTskipFrag_yayoiLook == true) return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE09), "yayoi", 3.0f);

		Invoke("RTEV_yayoiLook_kaiwa_pc4", 3.1f);
	}

	void RTEV_yayoiLook_kaiwa_pc4()
	{
		if (RTskipFrag_yayoiLook == true) return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE10), "haruka", 5.7f);

		// The fade starts 0.4 s before End so the screen is already darkening when End forces it
		// black.
		Invoke("RTEV_yayoiLook_fadeOut", 5.6f);
		Invoke("RTEV_yayoiLook_End", 6.0f);
	}

	void RTEV_yayoiLook_fadeOut()
	{
		if (RTskipFrag_yayoiLook == true) return;
		FadeScript.gamenFadeStart("OUT", "Black");
	}

	/// <summary>
	/// Public, so it can run before the chain reaches it; the skip flag it sets then stops every
	/// later call.
	/// </summary>
	public void RTEV_yayoiLook_End()
	{
		if (RTskipFrag_yayoiLook == true) return;
		
		// Cancels every pending Invoke on this component; the call to RTEV_yayoiLook_After below
		// is scheduled afterwards and so survives.
		CancelInvoke();

		BGM_Looper.SendMessage("BGMfadeOUT", 0.005f);
		ME_Looper.SendMessage("MEfadeOUT", 0.005f);

		fadePanel.color = new Color(0, 0, 0, 1);
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -86.76f;
		skipUI.transform.position = skipUIpos;

		MessageScript.serifuKesu();

		kaiwaFrag_yayoiLook = false;
		RTskipFrag_yayoiLook = true;
		GlobalSetScript.NowPlayRT = 0;

		animPCRT = PCRT.GetComponent<Animation>();
		animCam = GetComponent<Animation>();

		switch (RorL)
		{
			case "_R":
				animCam.RemoveClip("camTemp_RT_yayoiLook_R1");
				animCam.RemoveClip("camTemp_RT_yayoiLook_R2");
				animCam.RemoveClip("camTemp_RT_yayoiLook_R3");
				break;
			case "_L":
				animCam.RemoveClip("camTemp_RT_yayoiLook_L1");
				animCam.RemoveClip("camTemp_RT_yayoiLook_L2");
				animCam.RemoveClip("camTemp_RT_yayoiLook_L3");
				break;
		}
		animPCRT.RemoveClip("RT_yayoiLook");

		camClip1 = null;
		camClip2 = null;
		camClip3 = null;
		pcClip = null;

		Resources.UnloadAsset(camClip1);
		Resources.UnloadAsset(camClip2);
		Resources.UnloadAsset(camClip3);
		Resources.UnloadAsset(pcClip);
		Resources.UnloadUnusedAssets();

		// EVcamfrag 1 ends the per-frame pinning of PC to the copy.
		GlobalSetScript.EVcamfrag = 1;

		GameObject.Destroy(PCRT);

		// Unity destroys children with their parent, so camTempLegacy is unparented first and
		// survives if it sits under the rig.
		camTempLegacy.transform.parent = null;
		GameObject.Destroy(kaiwaCamOya);

		// Records in the global state list that this scene has been played.
		GlobalSetScript.joutaiList.Add("yayoi_Looked");
		PointL6Light.color = new Color(0.05f, 0.05f, 0.04f, 1.0f);

		// Shows PC renderers 0 to 5 again while child 6 stays hidden, reversing the hiding done at
		// setup.
		for (int i = 0; i <= 5; i++)
		{
			GameObject Child = PC.gameObject.transform.GetChild(i).gameObject;
			Child.GetComponent<Renderer>().enabled = true;
		}
		GameObject PCRTmask = PC.gameObject.transform.GetChild(6).gameObject;
		PCRTmask.GetComponent<Renderer>().enabled = false;

		animator.SetInteger("nowKey", 0);

		animatorGL.SetTrigger("go_gl_Idl");
		animatorGL.SetInteger("gl_Now", 0);
		animatorRO.SetTrigger("go_ro_Idl");
		animatorRO.SetInteger("ro_Now", 0);

		// Moves the camera parent to the follow target so the view returns to the player.
		camOya.transform.position = target.transform.position;

		TextManager.Clear();

		Invoke("RTEV_yayoiLook_After", 1.0f);
	}

	/// <summary>
	/// Runs 1 s after End: restores the 45-degree field of view from the cutscene's 35, stops the
	/// event sound and all music, resets the event volume and loads Scene_Non.
	/// </summary>
	void RTEV_yayoiLook_After()
	{
		EVcam01.fieldOfView = 45;

		eventSE1Script.EventSEstop();
		Event_SE1.GetComponent<AudioSource>().volume = 1;
		MEloopScript.MEstop();
		BGMloopScript.BGMstop();

		GlobalSetScript.EVcamfrag = 70;
		SceneManager.LoadScene("Scene_Non");
	}

	void Update()
	{
		// NowPlayRT is 9 only between setup and End, so this method is idle at all other times.
		if (GlobalSetScript.NowPlayRT != 9) return;

		if (GlobalSetScript.EVcamfrag == 1000)
		{
			// PC follows the copy's child 7 each frame, so it stays in place when shown during the
			// conversation.
			PC.transform.position = woman.transform.position;
			PC.transform.eulerAngles = woman.transform.eulerAngles;
		}

		if (kaiwaFrag_yayoiLook == true)
		{

			// Rotates at -1.7 degrees per second, so ten seconds of conversation turn the rig by
			// -17 degrees.
			kaiwaCamOya.transform.Rotate(0, -1.7f * Time.deltaTime, 0f);

			// Reapplied every frame: the copy's children 0 to 6 are hidden and PC's children 0 to
			// 5 are shown, so PC's Animator takes over the on-screen motion.
			for (int i = 0; i <= 6; i++)
			{
				GameObject Child = PCRT.gameObject.transform.GetChild(i).gameObject;
				Child.GetComponent<Renderer>().enabled = false;
			}
			for (int i = 0; i <= 5; i++)
			{
				GameObject Child = PC.gameObject.transform.GetChild(i).gameObject;
				Child.GetComponent<Renderer>().enabled = true;
			}

			// The current speaker name from Message chooses who animates: "haruka" sets PC nowKey
			// 31, "yayoi" sets gl_Now 1 and "shigezou" sets ro_Now 1; any other name leaves the
			// parameters unchanged.
			switch (MessageScript.serifuIroMei)
			{
				case "haruka":
					animator.SetInteger("nowKey", 31);
					animatorGL.SetInteger("gl_Now", 0);
					animatorRO.SetInteger("ro_Now", 0);
					break;
				case "yayoi":
					animator.SetInteger("nowKey", 0);
					animatorGL.SetInteger("gl_Now", 1);
					animatorRO.SetInteger("ro_Now", 0);
					break;
				case "shigezou":
					animator.SetInteger("nowKey", 0);
					animatorGL.SetInteger("gl_Now", 0);
					animatorRO.SetInteger("ro_Now", 1);
					break;
			}
		}
	}
}
