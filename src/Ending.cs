/*
 * Plays a timed ending cutscene in Unity. Start caches scene objects by name and calls
 * RTEV_Ending, which loads the first animation clips, sets the lights and fade panels, and starts
 * RTEV_Ending1 one second later. The public numbered steps RTEV_Ending2 to RTEV_Ending27 and their
 * _fov companions each switch the camera clip, light intensity and field of view. They also load
 * clips for later steps and use Invoke to schedule dialogue, sounds and staff-roll images, so they
 * must run in numeric order. RTEV_Ending27 starts CorFlashBack, which swaps full-screen images
 * every 9.766 s and then runs the closing steps that show the end mark, unlock an achievement
 * chosen from GlobalSetScript.joutaiList and enable the back button. Update scrolls three material
 * textures every frame, independently of the sequence.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Ending : MonoBehaviour {

	/// <summary>
	/// Shared state on Global_Null: LangN (0–3) picks the text and image variant, joutaiList
	/// decides the final branch, and EVcamfrag and NowPlayRT are written by this class.
	/// </summary>
	private GlobalSet GlobalSetScript;
	/// <summary>
	/// Every staff-roll, flashback and end-mark image name is passed to otherhyouji with a position
	/// and size; otherKesu is called before the next image is shown.
	/// </summary>
	private CheckON CheckONScript;
	private Image fadePanel;
	/// <summary>
	/// Starts opaque white for the opening fade and is set to opaque black before each flashback
	/// image, after which FadeScript.gamenFadeStart_L is started.
	/// </summary>
	private Image fadePanel_L;
	private Fade FadeScript;
	private GameObject message;
	private Message MessageScript;
	private Text bikouText;
	private Image Btn_Back;
	
	private GameObject BGM_Introer;
	private BGMplay BGMplayScript;
	private GameObject BGM_Looper;
	private BGMloop BGMloopScript;
	private GameObject ME_Introer;
	private MEplay MEplayScript;
	private GameObject ME_Looper;
	private MEloop MEloopScript;
	/// <summary>
	/// Volume is ramped up by CorTakiOtofadeIN in step 1 and down to 0 by CorTakiOtofadeOUT in step
	/// 4.
	/// </summary>
	private AudioSource audioPT_taki;
	
	private GameObject Event_SE1;
	private eventSE eventSE1Script;
	private GameObject Event_SE2;
	private eventSE eventSE2Script;
	private GameObject kemuriMaker;
	private EFkemuri EFkemuriScript;
	
	private GameObject PCRT;
	private GameObject siED;
	private GameObject mzED;
	private GameObject jcED;
	private GameObject glED;
	private GameObject mnED;
	private GameObject roED;
	private GameObject ygED;
	private GameObject ori;
	
	private Animation PCRTanim;
	private Animation siEDanim;
	private Animation mzEDanim;
	private Animation jcEDanim;
	private Animation glEDanim;
	private Animation mnEDanim;
	private Animation roEDanim;
	private Animation ygEDanim;
	
	private Animation orianim;
	
	/// <summary>
	/// Clip fields stay null until the step that loads them has run; playing one earlier throws at
	/// .name. Only the mz and pc A clips are loaded in RTEV_Ending, and the rest load in numbered
	/// steps.
	/// </summary>
	private AnimationClip mzClipA1;
	private AnimationClip mzClipA2;
	private AnimationClip pcClipA1;
	private AnimationClip pcClipA2;
	private AnimationClip pcClipA3;
	private AnimationClip pcClipB1;
	private AnimationClip pcClipB2;
	private AnimationClip siClipA1;
	private AnimationClip siClipA2;
	private AnimationClip siClipB1;
	private AnimationClip siClipB2;
	private AnimationClip jcClipA;
	private AnimationClip jcClipB;
	private AnimationClip glClipA;
	private AnimationClip glClipB;
	private AnimationClip mnClipA;
	private AnimationClip mnClipB;
	private AnimationClip roClipA;
	private AnimationClip roClipB;
	private AnimationClip ygClipB1;
	private AnimationClip ygClipB2;

	private Camera EVcam01;
	private Animation animCam;
	/// <summary>
	/// camClip1–16 are loaded in RTEV_Ending and camClip17–27 in RTEV_Ending14, so steps 17 onward
	/// depend on step 14 having run.
	/// </summary>
	private AnimationClip camClip1;
	private AnimationClip camClip2;
	private AnimationClip camClip3;
	private AnimationClip camClip4;
	private AnimationClip camClip5;
	private AnimationClip camClip6;
	private AnimationClip camClip7;
	private AnimationClip camClip8;
	private AnimationClip camClip9;
	private AnimationClip camClip10;
	private AnimationClip camClip11;
	private AnimationClip camClip12;
	private AnimationClip camClip13;
	private AnimationClip camClip14;
	private AnimationClip camClip15;
	private AnimationClip camClip16;
	private AnimationClip camClip17;
	private AnimationClip camClip18;
	private AnimationClip camClip19;
	private AnimationClip camClip20;
	private AnimationClip camClip21;
	private AnimationClip camClip22;
	private AnimationClip camClip23;
	private AnimationClip camClip24;
	private AnimationClip camClip25;
	private AnimationClip camClip26;
	private AnimationClip camClip27;

	private Light DL_Light;
	private GameObject PointL6;
	/// <summary>
	/// Every step sets its own intensity, from 0.8 to 2.1, so a step's lighting does not depend on
	/// the step before it.
	/// </summary>
	private Light PointL6Light;
	
	/// <summary>
	/// These materials are written every frame by Update.
	/// </summary>
	private Material taki1Mat;
	private Material taki2Mat;
	private Material kawaMat;
	
	private keSetUp keSetUpScript;
	
	private GameObject mori_enkei10;
	/// <summary>
	/// Arm transform under glED whose local z is set to 0.21 in RTEV_Ending24 and to 0.1384763 in
	/// RTEV_Ending26_fov.
	/// </summary>
	private GameObject glUdeL;

	/// <summary>
	/// All fields are filled here, so no step may run before Start; the chain then begins
	/// immediately through RTEV_Ending.
	/// </summary>
	void Start () {
		
		// GameObject.Find matches active objects by name; if any name is absent, the following
		// GetComponent or field access throws and Start stops before the sequence begins.
		GameObject Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		CheckONScript = Global_Null.GetComponent<CheckON>();
		
		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image>();
		fadePanel_L = GameObject.Find ("fadePanel_L").GetComponent<Image>();
		FadeScript = Global_Null.GetComponent<Fade>();
		
		message = GameObject.Find("message");
		MessageScript = message.GetComponent<Message>();
		bikouText = GameObject.Find("bikou").GetComponent<Text>();
		Btn_Back = GameObject.Find ("Btn_Back").GetComponent<Image>();
		
		BGM_Introer = GameObject.Find("BGM_Introer");
		BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
		BGM_Looper = GameObject.Find("BGM_Looper");
		BGMloopScript = BGM_Looper.GetComponent<BGMloop>();
		ME_Introer = GameObject.Find ("ME_IntroerA");
		MEplayScript = ME_Introer.GetComponent<MEplay>();
		ME_Looper = GameObject.Find ("ME_LooperA");
		MEloopScript = ME_Looper.GetComponent <MEloop>();
		
		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();
		Event_SE2 = GameObject.Find("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE>();
		
		kemuriMaker = GameObject.Find ("kemuriMaker");
		EFkemuriScript = kemuriMaker.GetComponent<EFkemuri>();
		
		PCRT = GameObject.Find ("PCRT");
		siED = GameObject.Find ("siED");
		mzED = GameObject.Find ("mzED");
		jcED = GameObject.Find ("jcED");
		glED = GameObject.Find ("glED");
		mnED = GameObject.Find ("mnED");
		roED = GameObject.Find ("roED");
		ygED = GameObject.Find ("ygED");
		ori = GameObject.Find("Scene_Mori/ori");
		
		PCRTanim = PCRT.GetComponent<Animation>();
		siEDanim = siED.GetComponent<Animation>();
		mzEDanim = mzED.GetComponent<Animation>();
		jcEDanim = jcED.GetComponent<Animation>();
		glEDanim = glED.GetComponent<Animation>();
		mnEDanim = mnED.GetComponent<Animation>();
		roEDanim = roED.GetComponent<Animation>();
		ygEDanim = ygED.GetComponent<Animation>();
		orianim = ori.GetComponent<Animation>();

		EVcam01 = GameObject.Find ("EVcam01").GetComponent<Camera>();

		GameObject Directional_Light = GameObject.Find ("Directional_Light");
		DL_Light = Directional_Light.GetComponent<Light>();
		
		//PointLightを取得するには.gameObjectを付ける
		PointL6 = transform.Find("EVcam01/PointLight6").gameObject;
		PointL6Light = PointL6.GetComponent<Light>();
		// Starting value; RTEV_Ending1 raises it to 1.7 when the first shot plays.
		PointL6Light.intensity = 1.3f;
		
		GameObject taki1 = GameObject.Find("taki1");
		// Renderer.material gives this renderer its own material instance, so the offsets written
		// in Update do not change the shared asset.
		taki1Mat = taki1.GetComponent<Renderer>().material;
		GameObject taki2 = GameObject.Find("taki2");
		taki2Mat = taki2.GetComponent<Renderer>().material;
		GameObject kawa = GameObject.Find("kawa");
		kawaMat = kawa.GetComponent<Renderer>().material;
		
		keSetUpScript = GetComponent<keSetUp>();
		
		GameObject PT_taki = GameObject.Find("PT_taki");
		audioPT_taki = PT_taki.GetComponent<AudioSource>();
		
		mori_enkei10 = GameObject.Find ("mori_enkei10");
		
		// Path is relative to glED; renaming any bone in the chain makes Find return null and
		// .gameObject throw.
		glUdeL = glED.transform.Find ("girl/koshi/mune/ude_L").gameObject;
		
		RTEV_Ending();
	}

	/// <summary>
	/// Offsets grow linearly with elapsed time at three different rates; for example, at Time.time
	/// = 5 they are 0.6, 0.7 and 0.35 on the vertical axis.
	/// </summary>
	void Update () {
		float takiOffsetY = Time.time * 0.12f;
		taki1Mat.mainTextureOffset = new Vector2(0f, takiOffsetY);
		float takiOffsetY2 = Time.time * 0.14f;
		taki2Mat.mainTextureOffset = new Vector2(0f, takiOffsetY2);
		float kawaOffsetY = Time.time * 0.07f;
		kawaMat.mainTextureOffset = new Vector2(0f, kawaOffsetY);
	}
	
	/* =====[Rturb] ===== */
	
	void RTEV_Ending () {
		
		// SendMessage calls mssr on every component of the message object with an empty string
		// argument.
		message.SendMessage ("mssr", "");
		
		// Clears the note text for the whole cutscene.
		bikouText.text = null;

		// Stays at 1000 until RTEV_Ending_Rollstop sets 300 near the very end.
		GlobalSetScript.EVcamfrag = 1000;
		
		GlobalSetScript.NowPlayRT = 24;

		// The ordinary fade panel is made fully transparent, and the other panel covers the screen
		// in opaque white until RTEV_Ending1 starts the fade-in one second later.
		fadePanel.color = new Color (0f, 0f, 0f, 0f);
		fadePanel_L.color = new Color (1f, 1f, 1f, 1f);
		
		// Loads the Book_Ending text table for LangN 0–3; any other value skips Init, and the
		// later TextManager.Get calls run without it.
		switch (GlobalSetScript.LangN) {
			case 0:
				TextManager.Init(TextManager.LANGUAGE.JAPANESE,"Book_Ending");
				break;
				
			case 1:
				TextManager.Init(TextManager.LANGUAGE.ENGLISH,"Book_Ending");
				break;
				
			case 2:
				TextManager.Init(TextManager.LANGUAGE.HANTAIJI,"Book_Ending");
				break;
				
			case 3:
				TextManager.Init(TextManager.LANGUAGE.CHINESE,"Book_Ending");
				break;
		}
		
		//巻き戻し補正
		keSetUpScript.kaeruKataPCRT ();
		
		//	[読み込み]アニメ
		//男A
		mzClipA1 = Resources.Load("RT/Ending/mz_RT_Ending_A1") as AnimationClip;
		mzClipA2 = Resources.Load("RT/Ending/mz_RT_Ending_A2") as AnimationClip;
		//晴(Pちゃん)A
		pcClipA1 = Resources.Load("RT/Ending/RT_Ending_A1") as AnimationClip;
		pcClipA2 = Resources.Load("RT/Ending/RT_Ending_A2") as AnimationClip;
		pcClipA3 = Resources.Load("RT/Ending/RT_Ending_A3") as AnimationClip;
		//	[追加]アニメ
		mzEDanim.AddClip (mzClipA1, mzClipA1.name);
		mzEDanim.AddClip (mzClipA2, mzClipA2.name);
		PCRTanim.AddClip (pcClipA1, pcClipA1.name);
		PCRTanim.AddClip (pcClipA2, pcClipA2.name);
		PCRTanim.AddClip (pcClipA3, pcClipA3.name);
		
		//	[読み込み]アニメ
		animCam = GetComponent<Animation>();//Animationを取ってくる
		camClip1 = Resources.Load("RT/Ending/camTemp_RT_Ending1") as AnimationClip;//AnimationClipを読み込む
		camClip2 = Resources.Load("RT/Ending/camTemp_RT_Ending2") as AnimationClip;//AnimationClipを読み込む
		camClip3 = Resources.Load("RT/Ending/camTemp_RT_Ending3") as AnimationClip;//AnimationClipを読み込む
		camClip4 = Resources.Load("RT/Ending/camTemp_RT_Ending4") as AnimationClip;//AnimationClipを読み込む
		camClip5 = Resources.Load("RT/Ending/camTemp_RT_Ending5") as AnimationClip;//AnimationClipを読み込む
		camClip6 = Resources.Load("RT/Ending/camTemp_RT_Ending6") as AnimationClip;//AnimationClipを読み込む
		camClip7 = Resources.Load("RT/Ending/camTemp_RT_Ending7") as AnimationClip;//AnimationClipを読み込む
		camClip8 = Resources.Load("RT/Ending/camTemp_RT_Ending8") as AnimationClip;//AnimationClipを読み込む
		camClip9 = Resources.Load("RT/Ending/camTemp_RT_Ending9") as AnimationClip;//AnimationClipを読み込む
		camClip10 = Resources.Load("RT/Ending/camTemp_RT_Ending10") as AnimationClip;//AnimationClipを読み込む
		camClip11 = Resources.Load("RT/Ending/camTemp_RT_Ending11") as AnimationClip;//AnimationClipを読み込む
		camClip12 = Resources.Load("RT/Ending/camTemp_RT_Ending12") as AnimationClip;//AnimationClipを読み込む
		camClip13 = Resources.Load("RT/Ending/camTemp_RT_Ending13") as AnimationClip;//AnimationClipを読み込む
		camClip14 = Resources.Load("RT/Ending/camTemp_RT_Ending14") as AnimationClip;//AnimationClipを読み込む
		camClip15 = Resources.Load("RT/Ending/camTemp_RT_Ending15") as AnimationClip;//AnimationClipを読み込む
		camClip16 = Resources.Load("RT/Ending/camTemp_RT_Ending16") as AnimationClip;
		//	[追加]アニメ
		animCam.AddClip(camClip1, camClip1.name);
		animCam.AddClip(camClip2, camClip2.name);
		animCam.AddClip(camClip3, camClip3.name);
		animCam.AddClip(camClip4, camClip4.name);
		animCam.AddClip(camClip5, camClip5.name);
		animCam.AddClip(camClip6, camClip6.name);
		animCam.AddClip(camClip7, camClip7.name);
		animCam.AddClip(camClip8, camClip8.name);
		animCam.AddClip(camClip9, camClip9.name);
		animCam.AddClip(camClip10, camClip10.name);
		animCam.AddClip(camClip11, camClip11.name);
		animCam.AddClip(camClip12, camClip12.name);
		animCam.AddClip(camClip13, camClip13.name);
		animCam.AddClip(camClip14, camClip14.name);
		animCam.AddClip(camClip15, camClip15.name);
		animCam.AddClip(camClip16, camClip16.name);

		// A dimmer light colour for the one-second white hold; RTEV_Ending1 brightens it.
		DL_Light.color = new Color (0.69f, 0.69f, 0.53f, 1f);

		// Shown for the whole sequence and hidden again in RTEV_Ending27.
		mori_enkei10.GetComponent<MeshRenderer>().enabled = true;

		// Invoke resolves the method by its string name, so renaming RTEV_Ending1 silently breaks
		// the chain. The same holds for every Invoke and StartCoroutine string in this class.
		Invoke ("RTEV_Ending1", 1f);
	}

	/// <summary>
	/// First shot: starts the opening camera, mz and pc clips and ori's default animation, fades in
	/// from the white panel, and swaps the looping BGM for two intro sounds that fade in.
	/// </summary>
	void RTEV_Ending1 () {
		
		DL_Light.color = new Color (0.89f, 0.89f, 0.73f, 1f);
		PointL6Light.intensity = 1.7f;
		
		EVcam01.fieldOfView = 35f;
		animCam.Play(camClip1.name);
		
		mzEDanim.Play(mzClipA1.name);
		PCRTanim.Play(pcClipA1.name);
		orianim.Play();
		
		BGMloopScript.BGMstop ();
		FadeScript.gamenFadeStart_L( "IN", "White" );
		// The string overload passes 0.001 as keisu; for example, from volume 0 that takes 200
		// fixed steps to reach 0.2, about 4 s at a 0.02 s fixed timestep.
		StartCoroutine("CorTakiOtofadeIN", 0.001f);
		BGMplayScript.BGMintro("SE_goro", "SE_goro", 0, 0.66f);
		BGM_Introer.SendMessage("BGMfadeIN", 0.015f);
		MEplayScript.MEintro("SE_bakibaki", "SE_bakibaki", 0, 0.66f);
		ME_Introer.SendMessage("MEfadeIN", 0.015f);

		// Offsets are measured from this call, so the head sound, the fall sound and the hiding of
		// kaeru_model land at 1.433, 1.866 and 2.3 s into the shot.
		Invoke("RTEV_Ending_Danmatsuma", 1.433f);
		Invoke("RTEV_Ending_dosari", 1.866f);
		Invoke("RTEV_Ending_kaeruKesu", 2.3f);
	}

	/// <summary>
	/// Adds keisu once per physics step until the volume reaches 0.2; if it is already at or above
	/// 0.2, the loop is skipped and the volume is set to 0.2 directly.
	/// </summary>
	IEnumerator CorTakiOtofadeIN (float keisu) {
		while(audioPT_taki.volume < 0.2f) {
			audioPT_taki.volume += keisu;
			yield return new WaitForFixedUpdate();
		}
		// The last increment can overshoot 0.2 by a fraction of keisu, so the volume is pinned
		// exactly.
		audioPT_taki.volume = 0.2f;
	}

	void RTEV_Ending_Danmatsuma () {
		
		// Long hard-coded bone path inside mzED; any change to that hierarchy makes Find return
		// null and this line throw.
		GameObject atama = mzED.transform.Find("oomizuchi/koshi/mune_01/mune_02/mune_03/mune_04/mune_05/atama").gameObject;
		AudioSource danmatsumaAudio = atama.GetComponent<AudioSource>();
		danmatsumaAudio.Play();
		
	}

	void RTEV_Ending_dosari () {
		
		eventSE2Script.playSE_EV("NoLayer", "SE_taore", 0.59f);
		
	}

	/// <summary>
	/// Disabling only the SkinnedMeshRenderer hides the model while its GameObject and transforms
	/// stay active.
	/// </summary>
	void RTEV_Ending_kaeruKesu () {
		
		GameObject kaerukesu = PCRT.transform.Find("woman/koshi/hara/mune/kata_L/ke/kaeru_model").gameObject;
		SkinnedMeshRenderer kaerukesuSkinned = kaerukesu.GetComponent<SkinnedMeshRenderer>();
		kaerukesuSkinned.enabled = false;
	}

	/// <summary>
	/// Returns the light colour to the value set in RTEV_Ending, plays mz's second clip and, 1.933
	/// s later, begins fading out both looper objects.
	/// </summary>
	public void RTEV_Ending2 () {
		
		DL_Light.color = new Color (0.69f, 0.69f, 0.53f, 1f);
		PointL6Light.intensity = 1.5f;
		
		mzEDanim.Play(mzClipA2.name);
		
		EVcam01.fieldOfView = 35f;
		animCam.Play(camClip2.name);

		Invoke("RTEV_Ending_goroFadeOut", 1.933f);
	}

	void RTEV_Ending_goroFadeOut () {
		// Gradual fade only; RTEV_Ending3 then stops both loops outright.
		BGM_Looper.SendMessage("BGMfadeOUT", 0.01f);
		ME_Looper.SendMessage("MEfadeOUT", 0.01f);
	}

	public void RTEV_Ending3 () {
		
		PointL6Light.intensity = 1.3f;
		
		EVcam01.fieldOfView = 35f;
		animCam.Play(camClip3.name);
		
		// Stops both loops even if the fade from RTEV_Ending_goroFadeOut has not finished.
		MEloopScript.MEstop ();
		BGMloopScript.BGMstop ();
		
		// Loaded here but first played in RTEV_Ending5 (A1) and RTEV_Ending13 (A2).
		siClipA1 = Resources.Load("RT/Ending/si_RT_Ending_A1") as AnimationClip;
		siClipA2 = Resources.Load("RT/Ending/si_RT_Ending_A2") as AnimationClip;
		siEDanim.AddClip(siClipA1, siClipA1.name);
		siEDanim.AddClip(siClipA2, siClipA2.name);
		
		Invoke("RTEV_Ending_chakuchi", 0.633f);
		Invoke("RTEV_Ending_mzEye", 1.633f);
	}

	/// <summary>
	/// Passes a fixed world position and a scale factor of 35 to cloneKemuri, together with two
	/// impact sounds on separate eventSE players.
	/// </summary>
	void RTEV_Ending_chakuchi () {
		
		string magicWord = "Ending_chakuchi";
		Vector3 magicSpot = new Vector3 (17.18f, -1.68f, 68.61f);
		float magicBairitu = 35f;
		EFkemuriScript.cloneKemuri (magicWord,
		                            magicSpot,
		                            magicBairitu);
		
		eventSE1Script.playSE_EV("OFF", "SE_dosunL", 0.98f);
		eventSE2Script.playSE_EV("OFF", "SE_Doon", 1f);
	}

	void RTEV_Ending_mzEye () {
		
		// The mzEDrend component is looked up on each call instead of being cached in Start.
		mzEDrend mzEDrendScript = mzED.GetComponent<mzEDrend>();
		mzEDrendScript.mzED_EyeDead ();
	}

	public void RTEV_Ending4 () {
		
		PointL6Light.intensity = 1.3f;
		
		EVcam01.fieldOfView = 35f;
		animCam.Play(camClip4.name);

		// Reverses the waterfall ramp of step 1 at the same rate, about 200 fixed steps from 0.2
		// down to 0.
		StartCoroutine("CorTakiOtofadeOUT", (0.001f));
		
		MEplayScript.MEintro("Env_morning", "Env_morning", 0, 0.23f);
		// A much slower fade rate (0.0018) than the 0.015 used in step 1 for the new ambient
		// sound.
		ME_Introer.SendMessage("MEfadeIN", 0.0018f);
		
	}

	/// <summary>
	/// Subtracts keisu each physics step while the volume is above 0, then pins it to exactly 0 and
	/// stops the source, so it is silent and no longer playing afterwards.
	/// </summary>
	IEnumerator CorTakiOtofadeOUT (float keisu) {
		while(audioPT_taki.volume > 0f) {
			audioPT_taki.volume -= keisu;
			yield return new WaitForFixedUpdate();
		}
		audioPT_taki.volume = 0f;
		audioPT_taki.Stop();
	}

	/// <summary>
	/// Steps 5–9, 11, 12, 15, 17, 18, 26 and 27 never set fieldOfView themselves; each has a
	/// matching _fov method, and until it is called the camera keeps the previous step's value.
	/// </summary>
	public void RTEV_Ending5_fov () {
		EVcam01.fieldOfView = 25f;
	}

	/// <summary>
	/// Plays siClipA1, which is only loaded in RTEV_Ending3, and loads mnClipA for RTEV_Ending9.
	/// </summary>
	public void RTEV_Ending5 () {
		
		PointL6Light.intensity = 1.5f;
		
		PCRTanim.Play(pcClipA2.name);

		siEDanim.Play(siClipA1.name);
		
		animCam.Play(camClip5.name);
		eventSE2Script.playSE_EV("OFF", "SE_haa", 1f);
		
		mnClipA = Resources.Load("RT/Ending/mn_RT_Ending_A") as AnimationClip;
		mnEDanim.AddClip(mnClipA, mnClipA.name);
		
		// RTEV_Ending_SEdousa is a shared helper also scheduled from steps 8 and 16.
		Invoke("RTEV_Ending_serifu_pc1", 0.333f);
		Invoke("RTEV_Ending_SEdousa", 5.166f);
		
	}

	void RTEV_Ending_serifu_pc1 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01), "haruka", 5f);
	}

	void RTEV_Ending_SEdousa () {
		
		eventSE1Script.playSE_EV("OFF", "SE_dousa", 0.86f);
		
	}

	public void RTEV_Ending6_fov () {
		EVcam01.fieldOfView = 27f;
	}

	public void RTEV_Ending6 () {
		
		PointL6Light.intensity = 2f;
		
		animCam.Play(camClip6.name);
		
		// roClipA is loaded now but not played until RTEV_Ending9.
		roClipA = Resources.Load("RT/Ending/ro_RT_Ending_A") as AnimationClip;
		roEDanim.AddClip(roClipA, roClipA.name);
		
		Invoke("RTEV_Ending_hitomiBGM", 0.466f);
		Invoke("RTEV_Ending_serifu_pc2", 2.1f);
	}
	
	void RTEV_Ending_hitomiBGM () {
		BGMplayScript.BGMintro("BGM_hitomitoji", "nashi", 0, 0.27f);
	}

	void RTEV_Ending_serifu_pc2 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02), "haruka", 3f);
	}

	public void RTEV_Ending7_fov () {
		EVcam01.fieldOfView = 30f;
	}

	public void RTEV_Ending7 () {
		
		PointL6Light.intensity = 1.2f;
		
		animCam.Play(camClip7.name);
		// jcClipA is loaded for RTEV_Ending9, and the dialogue line is delayed 6 s into the shot.
		jcClipA = Resources.Load("RT/Ending/jc_RT_Ending_A") as AnimationClip;
		jcEDanim.AddClip(jcClipA, jcClipA.name);
		
		Invoke("RTEV_Ending_SEkinu", 3.233f);
		Invoke("RTEV_Ending_serifu_si1", 6f);
		
	}

	void RTEV_Ending_SEkinu () {
		
		eventSE2Script.playSE_EV("OFF", "SE_kinuzure", 0.71f);
		
	}

	void RTEV_Ending_serifu_si1 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03), "shirou", 2.8f);
	}

	public void RTEV_Ending8_fov () {
		EVcam01.fieldOfView = 27f;
	}

	public void RTEV_Ending8 () {
		
		PointL6Light.intensity = 2.1f;
		
		animCam.Play(camClip8.name);
		// glClipA completes the four clips RTEV_Ending9 plays; skipping any of steps 5–8 leaves
		// one null there.
		glClipA = Resources.Load("RT/Ending/gl_RT_Ending_A") as AnimationClip;
		glEDanim.AddClip(glClipA, glClipA.name);

		Invoke("RTEV_Ending_SEdousa", 0.633f);
		Invoke("RTEV_Ending_serifu_pc3", 1.166f);
	}

	void RTEV_Ending_serifu_pc3 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04), "haruka", 4f);
	}

	public void RTEV_Ending9_fov () {
		EVcam01.fieldOfView = 30f;
	}

	/// <summary>
	/// Starts the four group clips loaded in steps 5–8 together with the camera shot.
	/// </summary>
	public void RTEV_Ending9 () {
		
		PointL6Light.intensity = 0.9f;
		
		mnEDanim.Play(mnClipA.name);
		roEDanim.Play(roClipA.name);
		jcEDanim.Play(jcClipA.name);
		glEDanim.Play(glClipA.name);
		
		animCam.Play(camClip9.name);

		Invoke("RTEV_Ending_serifu_si2", 0.166f);
		Invoke("RTEV_Ending_serifu_mn1", 5.666f);
	}
	
	void RTEV_Ending_serifu_si2 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05), "shirou", 5f);
	}
	
	void RTEV_Ending_serifu_mn1 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06), "sanetaka", 3f);
	}

	/// <summary>
	/// Four footsteps alternate between the two eventSE players with rising volume (0.16, 0.24,
	/// 0.31, 0.39); RTEV_Ending11 continues the pattern from 0.55 to 0.78.
	/// </summary>
	public void RTEV_Ending10 () {
		
		PointL6Light.intensity = 1f;
		
		EVcam01.fieldOfView = 30f;
		animCam.Play(camClip10.name);

		Invoke("RTEV_Ending_ashiOto1", 0.433f);
		Invoke("RTEV_Ending_ashiOto2", 0.9f);
		Invoke("RTEV_Ending_ashiOto3", 1.433f);
		Invoke("RTEV_Ending_ashiOto4", 1.966f);
	}

	void RTEV_Ending_ashiOto1 () {
		eventSE1Script.playSE_EV("OFF", "RT_ishiWalk", 0.16f);
	}
	void RTEV_Ending_ashiOto2 () {
		eventSE2Script.playSE_EV("OFF", "RT_ishiWalk", 0.24f);
	}
	void RTEV_Ending_ashiOto3 () {
		eventSE1Script.playSE_EV("OFF", "RT_ishiWalk", 0.31f);
	}
	void RTEV_Ending_ashiOto4 () {
		eventSE2Script.playSE_EV("OFF", "RT_ishiWalk", 0.39f);
	}

	public void RTEV_Ending11_fov () {
		EVcam01.fieldOfView = 35f;
	}

	public void RTEV_Ending11 () {
		
		PointL6Light.intensity = 1.1f;
		
		animCam.Play(camClip11.name);

		// Each line's start plus its float argument ends just before the next line starts, for
		// example 0.133 + 3.2 = 3.333 < 3.433 and 3.433 + 1.5 = 4.933 < 5. Retiming any line
		// should keep that gap.
		Invoke("RTEV_Ending_serifu_mn2", 0.133f);
		Invoke("RTEV_Ending_ashiOto5", 0.566f);
		Invoke("RTEV_Ending_ashiOto6", 1.2f);
		Invoke("RTEV_Ending_ashiOto7", 1.833f);
		Invoke("RTEV_Ending_ashiOto8", 2.466f);
		Invoke("RTEV_Ending_serifu_mn3", 3.433f);
		Invoke("RTEV_Ending_serifu_si3", 5f);
		Invoke("RTEV_Ending_serifu_mn4", 8.1f);
	}

	void RTEV_Ending_serifu_mn2 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07), "sanetaka", 3.2f);
	}
	void RTEV_Ending_serifu_mn3 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE08), "sanetaka", 1.5f);
	}
	void RTEV_Ending_serifu_si3 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE09), "shirou", 3f);
	}
	void RTEV_Ending_serifu_mn4 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE10), "sanetaka", 3.5f);
	}
	void RTEV_Ending_ashiOto5 () {
		eventSE1Script.playSE_EV("OFF", "RT_ishiWalk", 0.55f);
	}
	void RTEV_Ending_ashiOto6 () {
		eventSE2Script.playSE_EV("OFF", "RT_ishiWalk", 0.63f);
	}
	void RTEV_Ending_ashiOto7 () {
		eventSE1Script.playSE_EV("OFF", "RT_ishiWalk", 0.71f);
	}
	void RTEV_Ending_ashiOto8 () {
		eventSE2Script.playSE_EV("OFF", "RT_ishiWalk", 0.78f);
	}

	public void RTEV_Ending12_fov () {
		EVcam01.fieldOfView = 30f;
	}

	public void RTEV_Ending12 () {
		
		PointL6Light.intensity = 1.4f;
		
		// pcClipA3 was loaded in RTEV_Ending, so this is the last use of the A clips for PCRT.
		PCRTanim.Play (pcClipA3.name);
		
		animCam.Play(camClip12.name);

		// Ten lines spanning about 31 s follow the same spacing rule: 0.633 + 3 = 3.633 < 4.5, up
		// to 25.8 + 3 = 28.8 < 28.9.
		Invoke("RTEV_Ending_serifu_mn5", 0.633f);
		Invoke("RTEV_Ending_serifu_si4", 4.5f);
		Invoke("RTEV_Ending_serifu_mn6", 6.5f);
		Invoke("RTEV_Ending_serifu_mn7", 8.1f);
		Invoke("RTEV_Ending_serifu_mn8", 12.2f);
		Invoke("RTEV_Ending_serifu_pc4", 14.966f);
		Invoke("RTEV_Ending_serifu_si5", 17.633f);
		Invoke("RTEV_Ending_serifu_mn9", 22.8f);
		Invoke("RTEV_Ending_serifu_si6", 25.8f);
		Invoke("RTEV_Ending_serifu_mn10", 28.9f);
	}

	void RTEV_Ending_serifu_mn5 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE11), "sanetaka", 3f);
	}
	void RTEV_Ending_serifu_si4 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE12), "shirou", 1.8f);
	}
	void RTEV_Ending_serifu_mn6 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE13), "sanetaka", 1.5f);
	}
	void RTEV_Ending_serifu_mn7 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE14), "sanetaka", 4f);
	}
	void RTEV_Ending_serifu_mn8 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE15), "sanetaka", 2.3f);
	}
	void RTEV_Ending_serifu_pc4 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE16), "haruka", 2.5f);
	}
	void RTEV_Ending_serifu_si5 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE17), "shirou", 5f);
	}
	void RTEV_Ending_serifu_mn9 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE18), "sanetaka", 2.9f);
	}
	void RTEV_Ending_serifu_si6 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE19), "shirou", 3f);
	}
	void RTEV_Ending_serifu_mn10 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE20), "sanetaka", 2f);
	}

	public void RTEV_Ending13 () {
		
		PointL6Light.intensity = 1.1f;
		
		// siClipA2 has been waiting since RTEV_Ending3.
		siEDanim.Play (siClipA2.name);
		
		EVcam01.fieldOfView = 30f;
		animCam.Play(camClip13.name);

		// The lines are spaced by the same rule, for example 0.966 + 5 = 5.966 < 6.066.
		Invoke("RTEV_Ending_serifu_si7", 0.966f);
		Invoke("RTEV_Ending_serifu_si8", 6.066f);
		Invoke("RTEV_Ending_serifu_si9", 11.166f);
		Invoke("RTEV_Ending_serifu_si10", 15.833f);
		Invoke("RTEV_Ending_serifu_si11", 20.933f);
	}

	void RTEV_Ending_serifu_si7 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE21), "shirou", 5f);
	}
	void RTEV_Ending_serifu_si8 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE22), "shirou", 5f);
	}
	void RTEV_Ending_serifu_si9 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE23), "shirou", 3.2f);
	}
	void RTEV_Ending_serifu_si10 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE24), "shirou", 5f);
	}
	void RTEV_Ending_serifu_si11 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE25), "shirou", 5.2f);
	}

	public void RTEV_Ending14 () {
		
		PointL6Light.intensity = 0.9f;
		
		EVcam01.fieldOfView = 30f;
		animCam.Play(camClip14.name);

		// Loads the eleven camera clips used by steps 17 to 27 in one go while this shot plays.
		camClip17 = Resources.Load("RT/Ending/camTemp_RT_Ending17") as AnimationClip;
		camClip18 = Resources.Load("RT/Ending/camTemp_RT_Ending18") as AnimationClip;
		camClip19 = Resources.Load("RT/Ending/camTemp_RT_Ending19") as AnimationClip;
		camClip20 = Resources.Load("RT/Ending/camTemp_RT_Ending20") as AnimationClip;
		camClip21 = Resources.Load("RT/Ending/camTemp_RT_Ending21") as AnimationClip;
		camClip22 = Resources.Load("RT/Ending/camTemp_RT_Ending22") as AnimationClip;
		camClip23 = Resources.Load("RT/Ending/camTemp_RT_Ending23") as AnimationClip;
		camClip24 = Resources.Load("RT/Ending/camTemp_RT_Ending24") as AnimationClip;
		camClip25 = Resources.Load("RT/Ending/camTemp_RT_Ending25") as AnimationClip;
		camClip26 = Resources.Load("RT/Ending/camTemp_RT_Ending26") as AnimationClip;
		camClip27 = Resources.Load("RT/Ending/camTemp_RT_Ending27") as AnimationClip;
		animCam.AddClip(camClip17, camClip17.name);
		animCam.AddClip(camClip18, camClip18.name);
		animCam.AddClip(camClip19, camClip19.name);
		animCam.AddClip(camClip20, camClip20.name);
		animCam.AddClip(camClip21, camClip21.name);
		animCam.AddClip(camClip22, camClip22.name);
		animCam.AddClip(camClip23, camClip23.name);
		animCam.AddClip(camClip24, camClip24.name);
		animCam.AddClip(camClip25, camClip25.name);
		animCam.AddClip(camClip26, camClip26.name);
		animCam.AddClip(camClip27, camClip27.name);

		Invoke("RTEV_Ending_serifu_mn11", 0.633f);
		Invoke("RTEV_Ending_serifu_mn12", 4.666f);
		Invoke("RTEV_Ending_serifu_mn13", 7.666f);
		// The music change falls between two lines: mn13 ends at 7.666 + 3.8 = 11.466, and mn14
		// starts at 11.566.
		Invoke("RTEV_Ending_BGMclossFade", 10f);
		Invoke("RTEV_Ending_serifu_mn14", 11.566f);
		Invoke("RTEV_Ending_serifu_mn15", 16.666f);
		Invoke("RTEV_Ending_serifu_mn16", 19.966f);
		Invoke("RTEV_Ending_serifu_jc1", 25.066f);
	}

	void RTEV_Ending_serifu_mn11 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE26), "sanetaka", 3f);
	}
	void RTEV_Ending_serifu_mn12 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE27), "sanetaka", 2.9f);
	}
	void RTEV_Ending_serifu_mn13 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE28), "sanetaka", 3.8f);
	}
	void RTEV_Ending_serifu_mn14 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE29), "sanetaka", 5f);
	}
	void RTEV_Ending_serifu_mn15 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE30), "sanetaka", 3.2f);
	}
	void RTEV_Ending_serifu_mn16 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE31), "sanetaka", 5f);
	}
	void RTEV_Ending_serifu_jc1 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE32), "aoi", 2f);
	}

	void RTEV_Ending_BGMclossFade () {
		
		// Fades the ambient sound at a slow rate while the BGM loop stops at once and a new intro
		// fades in at 0.0005 per call.
		ME_Looper.SendMessage("MEfadeOUT", 0.001f);
		BGMloopScript.BGMstop ();
		BGMplayScript.BGMintro("BGM_SkyAtDawn", "nashi", 0, 0.86f);//暁の空＆
		BGM_Introer.SendMessage("BGMfadeIN", 0.0005f);
		
	}

	public void RTEV_Ending15_fov () {
		EVcam01.fieldOfView = 35f;
	}

	public void RTEV_Ending15 () {
		
		PointL6Light.intensity = 0.9f;
		
		animCam.Play(camClip15.name);

		// The B clips are played from RTEV_Ending17_fov (B1) and RTEV_Ending21 (B2).
		pcClipB1 = Resources.Load("RT/Ending/RT_Ending_B1") as AnimationClip;
		pcClipB2 = Resources.Load("RT/Ending/RT_Ending_B2") as AnimationClip;
		PCRTanim.AddClip (pcClipB1, pcClipB1.name);
		PCRTanim.AddClip (pcClipB2, pcClipB2.name);

		Invoke("RTEV_Ending_serifu_si12", 0.966f);
		Invoke("RTEV_Ending_serifu_si13", 6.3f);
		Invoke("RTEV_Ending_serifu_pc5", 9.7f);
	}

	void RTEV_Ending_serifu_si12 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE33), "shirou", 4f);
	}
	void RTEV_Ending_serifu_si13 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE34), "shirou", 3.3f);
	}
	void RTEV_Ending_serifu_pc5 () {
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE35), "haruka", 1.8f);
	}

	public void RTEV_Ending16 () {
		
		PointL6Light.intensity = 1.3f;
		
		EVcam01.fieldOfView = 35f;
		animCam.Play(camClip16.name);

		// Loaded here; siClipB1 starts in RTEV_Ending17_fov and siClipB2 in RTEV_Ending21.
		siClipB1 = Resources.Load("RT/Ending/si_RT_Ending_B1") as AnimationClip;
		siClipB2 = Resources.Load("RT/Ending/si_RT_Ending_B2") as AnimationClip;
		siEDanim.AddClip(siClipB1, siClipB1.name);
		siEDanim.AddClip(siClipB2, siClipB2.name);

		// Two sounds 1 ms apart on different eventSE players, so they effectively start together.
		Invoke("RTEV_Ending_SEdousa", 2.266f);
		Invoke("RTEV_Ending_SEkinu", 2.267f);
	}

	/// <summary>
	/// Besides the field of view, this also starts the B1 clips, so it depends on RTEV_Ending15 and
	/// RTEV_Ending16 having run.
	/// </summary>
	public void RTEV_Ending17_fov () {
		
		EVcam01.fieldOfView = 28f;
		
		PCRTanim.Play(pcClipB1.name);
		siEDanim.Play(siClipB1.name);
	}

	public void RTEV_Ending17 () {
		
		// No dialogue is scheduled from here on, so the text table is released before the staff
		// roll starts.
		TextManager.Clear();
		
		PointL6Light.intensity = 1.3f;
		
		animCam.Play(camClip17.name);
		
		ygClipB1 = Resources.Load("RT/Ending/yg_RT_Ending_B1") as AnimationClip;
		ygClipB2 = Resources.Load("RT/Ending/yg_RT_Ending_B2") as AnimationClip;
		ygEDanim.AddClip(ygClipB1, ygClipB1.name);
		ygEDanim.AddClip(ygClipB2, ygClipB2.name);
		
		// Staff-roll images use a fixed 300×120 size; the x position alternates between -158.75,
		// 186.25 and -496.25 across the seven images.
		Vector3 staffRollpos = new Vector3 (-158.75f, -135f, 0f);
		Vector3 staffRollsize = new Vector3 (300f, 120f, 1f);
		
		// LangN 2 and 3 share the _HC image, and any other value shows nothing.
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("staffroll_1",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("staffroll_1_E",
			                          staffRollpos,
			                          staffRollsize);
				break;
			
			case 2:
			case 3:
				CheckONScript.otherhyouji("staffroll_1_HC",
			                          staffRollpos,
			                          staffRollsize);
				break;
		}
		
		
		// The clear runs 0.1 s before the next image is shown, so the previous staff-roll image is
		// removed first.
		Invoke("RTEV_StaffRollKesu", 9.733f);
		Invoke("Go_staffroll2", 9.833f);
	}

	void RTEV_StaffRollKesu () {
		
		CheckONScript.otherKesu ();
		
	}

	void Go_staffroll2 () {
		
		Vector3 staffRollpos = new Vector3 (186.25f, -135f, 0f);
		Vector3 staffRollsize = new Vector3 (300f, 120f, 1f);
		
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("staffroll_2",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("staffroll_2_E",
			                          staffRollpos,
			                          staffRollsize);
				break;
			
			case 2:
			case 3:
				CheckONScript.otherhyouji("staffroll_2_HC",
			                          staffRollpos,
			                          staffRollsize);
				break;
		}
	}

	public void RTEV_Ending18_fov () {
		EVcam01.fieldOfView = 30f;
	}

	public void RTEV_Ending18 () {
		
		PointL6Light.intensity = 1.3f;
		
		// Play with no name starts ygED's default clip.
		ygEDanim.Play();
		
		animCam.Play(camClip18.name);
		mnClipB = Resources.Load("RT/Ending/mn_RT_Ending_B") as AnimationClip;
		mnEDanim.AddClip(mnClipB, mnClipB.name);
		
		// Two clear-then-show pairs, 0.1 s apart each, at 4.3/4.4 s and 13.2/13.3 s into this
		// shot.
		Invoke("RTEV_StaffRollKesu", 4.3f);
		Invoke("Go_staffroll3", 4.4f);
		Invoke("RTEV_StaffRollKesu", 13.2f);
		Invoke("Go_staffroll4", 13.3f);
	}

	void Go_staffroll3 () {
		
		Vector3 staffRollpos = new Vector3 (-496.25f, -135f, 0f);
		Vector3 staffRollsize = new Vector3 (300f, 120f, 1f);
		
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("staffroll_3",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("staffroll_3_E",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("staffroll_3_HC",
			                          staffRollpos,
			                          staffRollsize);
				break;
		}
	}

	void Go_staffroll4 () {
		
		Vector3 staffRollpos = new Vector3 (-158.75f, -135f, 0f);
		Vector3 staffRollsize = new Vector3 (300f, 120f, 1f);
		
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("staffroll_4",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("staffroll_4_E",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("staffroll_4_HC",
			                          staffRollpos,
			                          staffRollsize);
				break;
		}
	}

	/// <summary>
	/// Uses ygClipB1, loaded in RTEV_Ending17.
	/// </summary>
	public void RTEV_Ending19_yg () {
		ygEDanim.Play(ygClipB1.name);
	}

	public void RTEV_Ending19 () {
		
		PointL6Light.intensity = 1.5f;
		
		EVcam01.fieldOfView = 30f;
		animCam.Play(camClip19.name);
		
		roClipB = Resources.Load("RT/Ending/ro_RT_Ending_B") as AnimationClip;
		roEDanim.AddClip(roClipB, roClipB.name);

	}

	public void RTEV_Ending20 () {
		
		PointL6Light.intensity = 1f;
		
		EVcam01.fieldOfView = 30f;
		animCam.Play(camClip20.name);
		
		jcClipB = Resources.Load("RT/Ending/jc_RT_Ending_B") as AnimationClip;
		jcEDanim.AddClip(jcClipB, jcClipB.name);
		
		Invoke("RTEV_StaffRollKesu", 1.666f);
		Invoke("Go_staffroll5", 1.766f);
	}

	void Go_staffroll5 () {
		
		Vector3 staffRollpos = new Vector3 (186.25f, -135f, 0f);
		Vector3 staffRollsize = new Vector3 (300f, 120f, 1f);
		
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("staffroll_5",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("staffroll_5_E",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("staffroll_5_HC",
			                          staffRollpos,
			                          staffRollsize);
				break;
		}
	}

	public void RTEV_Ending21 () {
		
		PointL6Light.intensity = 0.9f;
		
		// The B2 clips were loaded in RTEV_Ending15 and RTEV_Ending16; glClipB loaded below
		// completes the set RTEV_Ending25 needs.
		PCRTanim.Play(pcClipB2.name);
		siEDanim.Play(siClipB2.name);
		
		EVcam01.fieldOfView = 30f;
		animCam.Play(camClip21.name);
		
		glClipB = Resources.Load("RT/Ending/gl_RT_Ending_B") as AnimationClip;
		glEDanim.AddClip(glClipB, glClipB.name);
	}

	public void RTEV_Ending22_yg () {
		ygEDanim.Play(ygClipB2.name);
	}

	public void RTEV_Ending22 () {
		
		PointL6Light.intensity = 0.9f;
		
		EVcam01.fieldOfView = 30f;
		animCam.Play(camClip22.name);
		
		// Clears synchronously here, so only the 0.1 s delay before the next image is scheduled.
		RTEV_StaffRollKesu ();
		Invoke("Go_staffroll6", 0.1f);
	}

	void Go_staffroll6 () {
		
		Vector3 staffRollpos = new Vector3 (-496.25f, -135f, 0f);
		Vector3 staffRollsize = new Vector3 (300f, 120f, 1f);
		
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("staffroll_6",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("staffroll_6_E",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("staffroll_6_HC",
			                          staffRollpos,
			                          staffRollsize);
				break;
		}
	}

	public void RTEV_Ending23 () {
		
		PointL6Light.intensity = 1f;
		
		EVcam01.fieldOfView = 30f;
		animCam.Play(camClip23.name);
	}

	public void RTEV_Ending24 () {
		
		PointL6Light.intensity = 0.8f;
		
		EVcam01.fieldOfView = 30f;
		animCam.Play(camClip24.name);
		
		// localPosition returns a Vector3 struct copy, so z is edited on the copy and written
		// back; x and y keep their current values.
		Vector3 glUdeLpos = glUdeL.transform.localPosition;
		glUdeLpos.z = 0.21f;
		glUdeL.transform.localPosition = glUdeLpos;
	}

	public void RTEV_Ending25 () {
		
		PointL6Light.intensity = 1.2f;
		
		// All four B clips, loaded in steps 18–21, start together.
		mnEDanim.Play(mnClipB.name);
		roEDanim.Play(roClipB.name);
		jcEDanim.Play(jcClipB.name);
		glEDanim.Play(glClipB.name);
		
		EVcam01.fieldOfView = 30f;
		animCam.Play(camClip25.name);
		
		Invoke("RTEV_StaffRollKesu", 1.066f);
		Invoke("Go_staffroll7", 1.166f);
	}

	void Go_staffroll7 () {
		
		Vector3 staffRollpos = new Vector3 (186.25f, -135f, 0f);
		Vector3 staffRollsize = new Vector3 (300f, 120f, 1f);
		
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("staffroll_7",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("staffroll_7_E",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("staffroll_7_HC",
			                          staffRollpos,
			                          staffRollsize);
				break;
		}
	}

	public void RTEV_Ending26_fov () {
		
		// Sets z from the 0.21 of RTEV_Ending24 to 0.1384763, using the same copy-and-write-back
		// pattern.
		Vector3 glUdeLpos = glUdeL.transform.localPosition;
		glUdeLpos.z = 0.1384763f;
		glUdeL.transform.localPosition = glUdeLpos;
		
		EVcam01.fieldOfView = 35f;
	}

	public void RTEV_Ending26 () {
		
		PointL6Light.intensity = 1.8f;
		
		animCam.Play(camClip26.name);
		// Clears staff-roll image 7; no new staff-roll image follows, and the flashback images
		// begin in RTEV_Ending27.
		Invoke("RTEV_StaffRollKesu", 2.5f);
	}

	public void RTEV_Ending27_fov () {
		EVcam01.fieldOfView = 40f;
	}

	public void RTEV_Ending27 () {
		
		PointL6Light.intensity = 1.3f;
		
		// Hides the mesh that RTEV_Ending enabled at the start of the sequence.
		mori_enkei10.GetComponent<MeshRenderer>().enabled = false;
		
		ygEDanim.Play();
		
		animCam.Play(camClip27.name);
		
		// The first flashback image uses the large full-screen size; CorFlashBack shows the rest.
		Vector3 staffRollpos = new Vector3 (-546.25f, 340f, 0f);
		Vector3 staffRollsize = new Vector3 (1095f, 630f, 1f);
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("flashBack_1",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("flashBack_1_E",
			                          staffRollpos,
			                          staffRollsize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("flashBack_1_HC",
			                          staffRollpos,
			                          staffRollsize);
				break;
		}
		
		
		StartCoroutine("CorFlashBack");
	}

	/// <summary>
	/// Nine rounds, each waiting 9.766 s, so the final round ends about 87.9 s after RTEV_Ending27.
	/// Each round sets the panel opaque black, clears the current image, waits one frame, shows the
	/// next image and starts a fade-in from black.
	/// </summary>
	IEnumerator CorFlashBack () {
		
		Vector3 staffRollPos = new Vector3 (-546.25f, 340f, 0f);
		Vector3 staffRollSize = new Vector3 (1092.5f,   630f, 1f);
		
		//①
		yield return new WaitForSeconds(9.766f);
		fadePanel_L.color = new Color (0f, 0f, 0f, 1f);//一瞬の黒
		RTEV_StaffRollKesu ();
		// One frame separates the clear from the next otherhyouji call.
		yield return null;
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("flashBack_2",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("flashBack_2_E",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("flashBack_2_HC",
			                          staffRollPos,
			                          staffRollSize);
				break;
		}
		FadeScript.gamenFadeStart_L( "IN", "Black" );

		
		//②
		yield return new WaitForSeconds(9.766f);
		fadePanel_L.color = new Color (0f, 0f, 0f, 1f);//一瞬の黒
		RTEV_StaffRollKesu ();
		yield return null;
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("flashBack_3",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("flashBack_3_E",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("flashBack_3_HC",
			                          staffRollPos,
			                          staffRollSize);
				break;
		}
		FadeScript.gamenFadeStart_L( "IN", "Black" );

		//③
		yield return new WaitForSeconds(9.766f);
		fadePanel_L.color = new Color (0f, 0f, 0f, 1f);//一瞬の黒
		RTEV_StaffRollKesu ();
		yield return null;
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("flashBack_4",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("flashBack_4_E",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("flashBack_4_HC",
			                          staffRollPos,
			                          staffRollSize);
				break;
		}
		FadeScript.gamenFadeStart_L( "IN", "Black" );

		//④
		yield return new WaitForSeconds(9.766f);
		fadePanel_L.color = new Color (0f, 0f, 0f, 1f);//一瞬の黒
		RTEV_StaffRollKesu ();
		yield return null;
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("flashBack_5",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("flashBack_5_E",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("flashBack_5_HC",
			                          staffRollPos,
			                          staffRollSize);
				break;
		}
		FadeScript.gamenFadeStart_L( "IN", "Black" );

		//⑤
		yield return new WaitForSeconds(9.766f);
		fadePanel_L.color = new Color (0f, 0f, 0f, 1f);//一瞬の黒
		RTEV_StaffRollKesu ();
		yield return null;
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("flashBack_6",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("flashBack_6_E",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("flashBack_6_HC",
			                          staffRollPos,
			                          staffRollSize);
				break;
		}
		FadeScript.gamenFadeStart_L( "IN", "Black" );

		//⑥
		yield return new WaitForSeconds(9.766f);
		fadePanel_L.color = new Color (0f, 0f, 0f, 1f);//一瞬の黒
		RTEV_StaffRollKesu ();
		yield return null;
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("flashBack_7",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("flashBack_7_E",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("flashBack_7_HC",
			                          staffRollPos,
			                          staffRollSize);
				break;
		}
		FadeScript.gamenFadeStart_L( "IN", "Black" );

		//⑦
		yield return new WaitForSeconds(9.766f);
		fadePanel_L.color = new Color (0f, 0f, 0f, 1f);//一瞬の黒
		RTEV_StaffRollKesu ();
		yield return null;
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("flashBack_8",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("flashBack_8_E",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("flashBack_8_HC",
			                          staffRollPos,
			                          staffRollSize);
				break;
		}
		FadeScript.gamenFadeStart_L( "IN", "Black" );

		//⑧
		yield return new WaitForSeconds(9.766f);
		fadePanel_L.color = new Color (0f, 0f, 0f, 1f);//一瞬の黒
		RTEV_StaffRollKesu ();
		yield return null;
		switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji("flashBack_10",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("flashBack_10_E",
			                          staffRollPos,
			                          staffRollSize);
				break;
				
			case 2:
			case 3:
				CheckONScript.otherhyouji("flashBack_10_HC",
			                          staffRollPos,
			                          staffRollSize);
				break;
		}
		FadeScript.gamenFadeStart_L( "IN", "Black" );

		//PE
		yield return new WaitForSeconds(9.766f);
		fadePanel_L.color = new Color (0f, 0f, 0f, 1f);//一瞬の黒
		RTEV_StaffRollKesu ();
		yield return null;
		FadeScript.gamenFadeStart_L( "IN", "Black" );
		
		RTEV_Ending_EndWorld ();
	}

	/// <summary>
	/// Offsets count from this call: end mark at 1 s, EVcamfrag change at 6 s, final image and
	/// achievement at 9 s, and the back button at 10 s.
	/// </summary>
	void RTEV_Ending_EndWorld () {
		Invoke("RTEV_Ending_ENDmark", 1f);
		Invoke("RTEV_Ending_Rollstop", 6f);
		Invoke("RTEV_Ending_PE", 9f);
		Invoke("RTEV_Ending_End", 10f);
	}

	void RTEV_Ending_ENDmark () {
		
		Vector3 endMarkpos = new Vector3 (-61.25f,  86.25f, 0f);
		Vector3 endMarksize = new Vector3 (125f,125f, 1f);
		
		// The language mapping differs from the staff roll: LangN 0 and 2 share the base image,
		// and 3 has its own _C image.
		switch (GlobalSetScript.LangN) {
			case 0:
			case 2:
				CheckONScript.otherhyouji("ENDmark",
				                          endMarkpos,
				                          endMarksize);
				break;
				
			case 1:
				CheckONScript.otherhyouji("ENDmark_E",
				                          endMarkpos,
				                          endMarksize);
				break;
				
			case 3:
				CheckONScript.otherhyouji("ENDmark_C",
				                          endMarkpos,
				                          endMarksize);
				break;
		}
	}
	
	void RTEV_Ending_Rollstop () {
		GlobalSetScript.EVcamfrag = 300;
	}

	/// <summary>
	/// Four outcomes: a state list without both NSC_Out and NDC_Out shows flashBack_11, otherwise
	/// flashBack_12; within each branch, soutaiIDOU picks the achievement (acv07 or acv08, acv05 or
	/// acv06).
	/// </summary>
	void RTEV_Ending_PE () {
		
		Vector3 staffRollpos = new Vector3 (-546.25f, 340f, 0f);
		Vector3 staffRollsize = new Vector3 (1092.5f,   630f, 1f);
		
		fadePanel_L.color = new Color (0f, 0f, 0f, 1f);//一瞬の黒
		
		// The first branch needs both flags absent; either flag alone sends the flow to
		// flashBack_12.
		if (GlobalSetScript.joutaiList.Contains ("NSC_Out") == false && GlobalSetScript.joutaiList.Contains ("NDC_Out") == false) {
			switch (GlobalSetScript.LangN) {
				case 0:
					CheckONScript.otherhyouji("flashBack_11",
				                          staffRollpos,
				                          staffRollsize);
					break;
					
				case 1:
					CheckONScript.otherhyouji("flashBack_11_E",
				                          staffRollpos,
				                          staffRollsize);
					break;
					
				// Here LangN 2 uses an _H image instead of the shared _HC used for the staff roll.
				case 2:
					CheckONScript.otherhyouji("flashBack_11_H",
				                          staffRollpos,
				                          staffRollsize);
					break;
					
				case 3:
					CheckONScript.otherhyouji("flashBack_11_C",
				                          staffRollpos,
				                          staffRollsize);
					break;
			}
			if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU") == false) {
				GlobalSetScript.UnlockAchieve ("acv08");
			}else{
				GlobalSetScript.UnlockAchieve ("acv07");
			}
		}else{
			switch (GlobalSetScript.LangN) {
				case 0:
					CheckONScript.otherhyouji("flashBack_12",
				                          staffRollpos,
				                          staffRollsize);
					break;
					
				case 1:
					CheckONScript.otherhyouji("flashBack_12_E",
				                          staffRollpos,
				                          staffRollsize);
					break;
					
				case 2:
					CheckONScript.otherhyouji("flashBack_12_H",
				                          staffRollpos,
				                          staffRollsize);
					break;
					
				case 3:
					CheckONScript.otherhyouji("flashBack_12_C",
				                          staffRollpos,
				                          staffRollsize);
					break;
			}
			if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU") == false) {
				GlobalSetScript.UnlockAchieve ("acv06");
			}else{
				GlobalSetScript.UnlockAchieve ("acv05");
			}
		}
		
		FadeScript.gamenFadeStart_L( "IN", "Black" );
	}
	
	/// <summary>
	/// Last scheduled step; it only re-enables controls and adds no further Invoke.
	/// </summary>
	void RTEV_Ending_End () {
		
		Btn_Back.enabled = true;
		GameObject GUI = GameObject.Find("GUI");
		// Child index 74 depends on the sibling order under GUI; inserting or reordering children
		// there activates a different object.
		GUI.gameObject.transform.GetChild(74).gameObject.SetActive(true);
	}
}
