using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;
using UnityEngine.SceneManagement;

/// <summary>
/// Fields are of three kinds: references cached in Start, objects found or created anew on each
/// run, and two flags that gate the timed chain and the per-frame work in Update.
/// </summary>
public class saneKikanB : MonoBehaviour {

	//共通変数
	GlobalSet GlobalSetScript;
	/// <summary>
	/// Set to opaque black at setup and again at the end, so nothing shows until a fade runs.
	/// </summary>
	Image fadePanel;
	Fade FadeScript; //fade.cs
	GameObject message;
	Message MessageScript; //message.cs
	GameObject skipUI;
	/// <summary>
	/// Scratch copy of skipUI's position; only its x changes, to -91.09 when the cutscene starts
	/// and back to -86.76 at the end.
	/// </summary>
	Vector3 skipUIpos;
	//-----

	keSetUp keSetUpScript;	//keSetUp.cs

	GameObject PC;
	GameObject PCRTng;
	PCmotion PCmotionScript;
	Animator animator;

	GameObject camOya;
	GameObject target;
	GameObject camTempLegacy;
	Camera EVcam01;

	GameObject BGM_Introer;
	BGMplay BGMplayScript;

	GameObject Event_SE1;
	eventSE eventSE1Script;
	GameObject Event_SE2;
	eventSE eventSE2Script;

	//リデザインDemoで作った事を反映したアニメ化用変数実験
	public GameObject PCprfb;//PCRTリデザインデモアニメ化用
	/// <summary>
	/// Created from PCprfb on each run and destroyed in the end method; its child indices 5, 6 and
	/// 7 are used directly, so the prefab must have at least eight children.
	/// </summary>
	GameObject PCRT;
	/// <summary>
	/// Child 7 of PCRT; while EVcamfrag is 1000, Update copies its world pose onto PC every frame.
	/// </summary>
	GameObject woman;
	GameObject PCRTmask;
	GameObject PCRTmatsuge;
	Animation animPCRT;
	AnimationClip pcClip;

	/// <summary>
	/// Legacy Animation on this object; clips are added at runtime under clip.name, and the end
	/// method removes them by literal name, so those strings must match the asset names.
	/// </summary>
	Animation animCam;
	AnimationClip camClip3;
	AnimationClip camClip4;
	AnimationClip camClip5;
	AnimationClip camClip6;

	GameObject PointL6;
	Light PointL6Light;

	//他人追加
	GameObject ke;
	Animator animatorKE;
	GameObject mn;
	Animator animatorMN;
	AudioSource AudioMN;
	GameObject jc;
	Animator animatorJC;
	GameObject gl;
	Animator animatorGL;
	GameObject ro;
	Animator animatorRO;

	//カメラターゲット台
	public GameObject kaiwaCamOyaprfb;
	GameObject kaiwaCamOya;
	/// <summary>
	/// False during a run. Once true, every scheduled step and the end method return at once, so a
	/// second end call does nothing.
	/// </summary>
	bool RTskipFrag_saneKikanB;
	/// <summary>
	/// True from the first timed step until RTEV_saneKikanB4 or the end; Update rotates the pivot
	/// and drives the talk animations only while it is set.
	/// </summary>
	bool kaiwaFrag_saneKikanB;

	/// <summary>
	/// Each lookup needs its object in the scene when Start runs; GameObject.Find returns null for
	/// a missing name, and the GetComponent call after it then throws.
	/// </summary>
	void Start(){
		GameObject global = GameObject.Find("Global_Null");
		GlobalSetScript = global.GetComponent<GlobalSet>();

		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		FadeScript = global.GetComponent<Fade>();
		message = GameObject.Find("message");
		MessageScript = message.GetComponent<Message>();
		skipUI = GameObject.Find("skipUI");

		GameObject Main = GameObject.Find("IN_World");

		keSetUpScript = Main.GetComponent<keSetUp>();
		
		PC = GameObject.Find("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();
		animator = PC.GetComponent<Animator>();

		camOya = GameObject.Find("Cam_oya");
		target = GameObject.Find("FollowTarget");
		camTempLegacy = GameObject.Find("camTempLegacy");
		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();	

		BGM_Introer = GameObject.Find("BGM_Introer");
		BGMplayScript = BGM_Introer.GetComponent<BGMplay>();

		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();
		Event_SE2 = GameObject.Find("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE>();
	}
//--------------------------------------------------
//gateScriptから実行
	void RTEV_saneKikanB(){
		// The string form needs the coroutine's exact name; renaming Cor_saneKikanB breaks this
		// without a compile error.
		StartCoroutine("Cor_saneKikanB");
	}
//--------------------------------------------------
	IEnumerator Cor_saneKikanB(){
		// Setup runs on the next frame rather than inside the caller's frame.
		yield return null;
		GlobalSetScript.EVcamfrag = 1000;
		RTEV_saneKikanB_IN();
		yield break;
	}
	void RTEV_saneKikanB_IN(){

		// SendMessage reaches any method named mssr on the message object's components, here with
		// an empty string.
		message.SendMessage("mssr", "");
		GlobalSetScript.EVcamfrag = 1000;
		PCmotionScript.ATfrag = 0;//ATforEV封鎖

		// Clearing the skip flag is required; after an earlier run's end it is still true and
		// would block the whole chain.
		RTskipFrag_saneKikanB = false;
		// 23 is the value Update compares against; any other value makes Update return at once.
		GlobalSetScript.NowPlayRT = 23;
		kaiwaFrag_saneKikanB = false;

		// Stays black until RTEV_saneKikanB_start fades in, 0.5 s later.
		fadePanel.color = new Color(0f,0f,0f,1f);

		// Child 0 of this object must carry a PostProcessingBehaviour. The settings are a struct,
		// so the copy is edited and then assigned back; editing alone would not change the
		// profile.
		PostProcessingBehaviour kaiwaCam = transform.GetChild(0).gameObject.GetComponent<PostProcessingBehaviour>();
		var bloom = kaiwaCam.profile.bloom.settings;//現在設定取得
		if(!GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			bloom.bloom.threshold = 0.75f;	
		}
		else{
			bloom.bloom.threshold = 1f;
		}
		kaiwaCam.profile.bloom.settings = bloom;//格納更新

		// LangN values 0 to 3 each load the text book in one language; any other value makes no
		// Init call here.
		switch (GlobalSetScript.LangN){
			case 0:
			TextManager.Init(TextManager.LANGUAGE.JAPANESE,"Book_saneKikanB");
			break;

			case 1:
			TextManager.Init(TextManager.LANGUAGE.ENGLISH,"Book_saneKikanB");
			break;

			case 2:
			TextManager.Init(TextManager.LANGUAGE.HANTAIJI,"Book_saneKikanB");
			break;

			case 3:
			TextManager.Init(TextManager.LANGUAGE.CHINESE,"Book_saneKikanB");
			break;
		}

		PointL6 = GameObject.Find("PointLight6");
		PointL6Light = PointL6.GetComponent<Light>();
		// The same dim color is set again in the end method.
		PointL6Light.color = new Color(0.05f,0.05f,0.04f,1f);//光抑え目

		ke = GameObject.Find("ke");
		animatorKE = ke.GetComponent<Animator>();	
		// Each of the five characters gets a fixed pose; the end method puts mn, jc, gl and ro
		// back on these exact values, while ke is destroyed before then.
		ke.transform.position = new Vector3(7.9f,-2.748f,-14.65f);
		ke.transform.eulerAngles = new Vector3(0,135,0);

		mn = GameObject.Find("mn");
		animatorMN = mn.GetComponent<Animator>();	
		mn.transform.position = new Vector3(8.33f,-3.58f,-15.78f);
		mn.transform.eulerAngles = new Vector3(0,0,0);

		jc = GameObject.Find("jc");
		animatorJC = jc.GetComponent<Animator>();	
		jc.transform.position = new Vector3(8.285f,-2.936f,-13.72f);
		jc.transform.eulerAngles = new Vector3(0,105,0);

		gl = GameObject.Find("gl");
		animatorGL = gl.GetComponent<Animator>();	
		gl.transform.position = new Vector3(9.26f,-3.585f,-14.58f);
		gl.transform.eulerAngles = new Vector3(0,-145,0);

		ro = GameObject.Find("ro");
		animatorRO = ro.GetComponent<Animator>();	
		ro.transform.position = new Vector3(9.775f,-3.585f,-15.65f);
		ro.transform.eulerAngles = new Vector3(0,-90,0);


		// Zero is also what Update sets for every speaker tag except the one used by the pc lines.
		animator.SetInteger("nowKey",0);//通常防止

		// Hides the renderers of PC's first seven children (indices 0 to 6), so PC needs at least
		// seven children, each with a Renderer.
		for(int i=0; i<=6; i++){
			GameObject PCRTmadeObj = PC.gameObject.transform.GetChild(i).gameObject;
			PCRTmadeObj.GetComponent<Renderer>().enabled = false;			
		}
	
		// Instantiate adds a "(Clone)" suffix; renaming back to the prefab name keeps the name
		// equal to the prefab's.
		PCRT = Instantiate (PCprfb) as GameObject;
		PCRT.name = PCprfb.name;
		animPCRT = PCRT.GetComponent<Animation>();
		woman = PCRT.gameObject.transform.GetChild(7).gameObject;
		GameObject mayu = PCRT.gameObject.transform.GetChild(6).gameObject;
		mayu.GetComponent<Renderer>().enabled = false;
		// The clip name is the key for AddClip and later for Play and RemoveClip.
		pcClip = Resources.Load("RT/saneKikanB/RT_saneKikanB") as AnimationClip;
		animPCRT.AddClip(pcClip,pcClip.name);		

		animCam = GetComponent<Animation>();	
		// Clip 3 comes from the saneKikanA folder; the other three come from this cutscene's
		// folder.
		camClip3 = Resources.Load("RT/saneKikanA/camTemp_RT_saneKikan3") as AnimationClip;
		camClip4 = Resources.Load("RT/saneKikanB/camTemp_RT_saneKikan4") as AnimationClip;
		camClip5 = Resources.Load("RT/saneKikanB/camTemp_RT_saneKikan5") as AnimationClip;
		camClip6 = Resources.Load("RT/saneKikanB/camTemp_RT_saneKikan6") as AnimationClip;
		animCam.AddClip(camClip3,camClip3.name);	
		animCam.AddClip(camClip4,camClip4.name);	
		animCam.AddClip(camClip5,camClip5.name);
		animCam.AddClip(camClip6,camClip6.name);
		// Clip 3 drives the camera only for the first 0.5 s, until RTEV_saneKikanB_start stops it.
		animCam.Play(camClip3.name);

		EVcam01.fieldOfView = 40f;

		//会話台
		kaiwaCamOya = Instantiate (kaiwaCamOyaprfb) as GameObject;
		kaiwaCamOya.name = kaiwaCamOyaprfb.name;
		kaiwaCamOya.transform.position = new Vector3(8.785f,-2.608f,-15.064f);	

		Invoke ("RTEV_saneKikanB_start",0.5f);
		Invoke ("RTEV_saneKikanB_kaiwa_mn1",1.5f);
		Invoke ("RTEV_saneKikanB_skipIcon",2f);		
	}

	void RTEV_saneKikanB_start(){
		PCRT.transform.position = new Vector3(8.62f,-3.58f,-14.63f);
		PCRT.transform.eulerAngles = new Vector3(0,-175,0);
		// The clip is stopped before the camera is reparented, so from here the pivot's rotation
		// moves it instead of the clip.
		animCam.Stop();
		// Parenting to the pivot makes the camera orbit as Update rotates the pivot.
		camTempLegacy.transform.parent = kaiwaCamOya.transform;
		kaiwaFrag_saneKikanB = true;

		FadeScript.gamenFadeStart("IN","Black");
		BGMplayScript.BGMintro("BGM_Requiem1","BGM_Requiem2",0,0.23f);
	}
	void RTEV_saneKikanB_skipIcon(){
		// Only x changes; y and z keep their current values.
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -91.09f;
		skipUI.transform.position = skipUIpos;		
	}
//--------------------------------------------------
//kaiwaCamOya回転ゆっくり実装----Update
	void RTEV_saneKikanB_kaiwa_mn1(){
		// Every step checks this flag first, so once the end method sets it, an Invoke already
		// queued does nothing.
		if(RTskipFrag_saneKikanB)return;

		// Each dialogue step follows one pattern: show a line for d seconds, then schedule the
		// next step at d + 0.1 s. Here that is 5.5 s shown and the next step at 5.6 s. The speaker
		// tag passed in chooses the talk animation in Update.
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE01),"sanetaka",5.5f);
		
		// The chain is linked only by these method-name strings; a renamed or misspelled name ends
		// the dialogue silently at that point.
		Invoke ("RTEV_saneKikanB_kaiwa_mn2",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_mn2(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE02),"sanetaka",5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn3",5.1f);
	}
	void RTEV_saneKikanB_kaiwa_mn3(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE03),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_pc1",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_pc1(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE04),"haruka",2.8f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn4",2.9f);
	}
	void RTEV_saneKikanB_kaiwa_mn4(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE05),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn5",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_mn5(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE06),"sanetaka",5.2f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn6",5.3f);
	}
	void RTEV_saneKikanB_kaiwa_mn6(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE07),"sanetaka",6f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn7",6.1f);
	}
	void RTEV_saneKikanB_kaiwa_mn7(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE08),"sanetaka",5.1f);

		Invoke ("RTEV_saneKikanB_kaiwa_si1",5.2f);
	}
	void RTEV_saneKikanB_kaiwa_si1(){
		if(RTskipFrag_saneKikanB)return;

		// Short lines use the same rule: 2.5 s shown, next step at 2.6 s.
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE09),"shirou",2.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn8",2.6f);
	}
	void RTEV_saneKikanB_kaiwa_mn8(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE10),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn9",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_mn9(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE11),"sanetaka",5.2f);

		Invoke ("RTEV_saneKikanB_kaiwa_gl1",5.3f);
	}
	void RTEV_saneKikanB_kaiwa_gl1(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE12),"yayoi",2.8f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn10",2.9f);
	}
	void RTEV_saneKikanB_kaiwa_mn10(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE13),"sanetaka",5.2f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn11",5.3f);
	}
	void RTEV_saneKikanB_kaiwa_mn11(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE14),"sanetaka",4.2f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn12",4.3f);
	}
	void RTEV_saneKikanB_kaiwa_mn12(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE15),"sanetaka",5.3f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn13",5.4f);
	}
	void RTEV_saneKikanB_kaiwa_mn13(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE16),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_ro1",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_ro1(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE17),"shigezou",3.3f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn14",3.4f);
	}
	void RTEV_saneKikanB_kaiwa_mn14(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE18),"sanetaka",5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn15",5.1f);
	}
	void RTEV_saneKikanB_kaiwa_mn15(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE19),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn16",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_mn16(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE20),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn17",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_mn17(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE21),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_jc1",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_jc1(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE22),"aoi",2.8f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn18",2.9f);
	}
	void RTEV_saneKikanB_kaiwa_mn18(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE23),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn19",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_mn19(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE24),"sanetaka",5.1f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn20",5.2f);
	}
	void RTEV_saneKikanB_kaiwa_mn20(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE25),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_gl2",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_gl2(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE26),"yayoi",2.8f);

		Invoke ("RTEV_saneKikanB_kaiwa_si2",2.9f);
	}
	void RTEV_saneKikanB_kaiwa_si2(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE27),"shirou",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn21",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_mn21(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE28),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_pc2",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_pc2(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE29),"haruka",2.8f);

		Invoke ("RTEV_saneKikanB_kaiwa_pc3",2.9f);
	}
	void RTEV_saneKikanB_kaiwa_pc3(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE30),"haruka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn22",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_mn22(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE31),"sanetaka",5.5f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn23",5.6f);
	}
	void RTEV_saneKikanB_kaiwa_mn23(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE32),"sanetaka",5.4f);

		Invoke ("RTEV_saneKikanB_kaiwa_mn24",5.5f);
	}
	void RTEV_saneKikanB_kaiwa_mn24(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE33),"sanetaka",5.3f);

		Invoke ("RTEV_saneKikanB_kaiwa_pc4",5.4f);
	}
	void RTEV_saneKikanB_kaiwa_pc4(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE34),"haruka",4.2f);

		// The last of the 34 dialogue lines (LINE01 to LINE34) hands over to the action part at
		// 4.3 s.
		Invoke ("RTEV_saneKikanB4",4.3f);
	}
//-------------------------------------------------------------------

	void RTEV_saneKikanB4(){
		if(RTskipFrag_saneKikanB)return;

		kaiwaFrag_saneKikanB = false;

		// Reset to the origin and zero rotation before its clip plays.
		PCRT.transform.position = new Vector3(0,0,0);
		PCRT.transform.eulerAngles = new Vector3(0,0,0);

		for(int i=0; i<=5; i++){
			GameObject PCRTmadeObj2 = PCRT.gameObject.transform.GetChild(i).gameObject;
			PCRTmadeObj2.GetComponent<Renderer>().enabled = true;			
		}
		for(int i=0; i<=6; i++){
			GameObject PCRTmadeObj3 = PC.gameObject.transform.GetChild(i).gameObject;
			PCRTmadeObj3.GetComponent<Renderer>().enabled = false;				
		}

		animPCRT.Play(pcClip.name);
		// Root motion is switched on before each trigger, so the triggered animations move the
		// characters.
		animatorKE.applyRootMotion = true;
		animatorKE.SetTrigger("go_ke_saneKikanB");
		animatorMN.applyRootMotion = true;
		animatorMN.SetTrigger("go_mn_saneKikanB");
		animatorJC.applyRootMotion = true;
		animatorJC.SetTrigger("go_jc_saneKikanB");
		animatorGL.applyRootMotion = true;
		animatorGL.SetTrigger("go_gl_saneKikanB");
		animatorRO.applyRootMotion = true;
		animatorRO.SetTrigger("go_ro_saneKikanB");
		// Unparenting removes the pivot's influence, so clip 4 alone drives the camera.
		camTempLegacy.transform.parent = null;
		animCam.Play(camClip4.name);
		EVcam01.fieldOfView = 50f;
		Invoke ("RTEV_saneKikanB_serifu_pc1",0.733f);
	}

	void RTEV_saneKikanB_serifu_pc1(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE35),"haruka",3.5f);
		eventSE1Script.playSE_EV("NoLayer", "SE_dousa", 0.47f);
		// PCRTng is assigned only here, so RTEV_saneKikanB5 needs this step to have run first or
		// its first line fails on null.
		PCRTng = PCRT.gameObject.transform.GetChild(5).gameObject;
		PCRTng.GetComponent<Renderer>().enabled = false;
	}

	/// <summary>
	/// Public so it can be called from outside this class; like every step, it does nothing after a
	/// skip.
	/// </summary>
	public void RTEV_saneKikanB5_fov(){
		if(RTskipFrag_saneKikanB)return;
		EVcam01.fieldOfView = 30f;
	}
//RTEV_saneKikanB5_fov------------------------------------------------------------------
	
	public void RTEV_saneKikanB5(){
		if(RTskipFrag_saneKikanB)return;

		PCRTng.GetComponent<Renderer>().enabled = true;
		// Root motion is turned off so the manual move to z -12.72 (one unit from its start of
		// -13.72) holds; RTEV_saneKikanB6 restores both.
		animatorJC.applyRootMotion = false;
		jc.transform.position = new Vector3(8.285f,-2.936f,-12.72f);
		// After ke is removed, the two keSetUp calls run, and "kaeru_ON" is recorded so the end
		// method does not repeat the destroy-and-setup work.
		Destroy(ke);
		keSetUpScript.kaeruSetUp2();
		keSetUpScript.kaeruKataPCRT();
		GlobalSetScript.joutaiList.Add("kaeru_ON");
		animCam.Play(camClip5.name);
		// Schedules a line at 0.966 s, two footstep sounds at 2.3 s and 2.7 s, and a second line
		// at 3 s.
		Invoke ("RTEV_saneKikanB_serifu_mn1",0.966f);
		Invoke ("RTEV_saneKikanB_ashiOto1",2.3f);
		Invoke ("RTEV_saneKikanB_ashiOto2",2.7f);
		Invoke ("RTEV_saneKikanB_serifu_mn2",3f);
	}

	void RTEV_saneKikanB_serifu_mn1(){
		if(RTskipFrag_saneKikanB)return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE36),"sanetaka",2f);
		eventSE1Script.playSE_EV("NoLayer", "SE_kinuzure", 0.47f);
	}
	void RTEV_saneKikanB_ashiOto1(){
		if(RTskipFrag_saneKikanB)return;
		// The two footstep sounds use separate sources, SE2 then SE1, 0.4 s apart.
		eventSE2Script.playSE_EV("NoLayer", "RT_itaWalk", 0.51f);
	}
	void RTEV_saneKikanB_ashiOto2(){
		if(RTskipFrag_saneKikanB)return;
		eventSE1Script.playSE_EV("NoLayer", "RT_itaRun", 0.47f);
	}
	void RTEV_saneKikanB_serifu_mn2(){
		if(RTskipFrag_saneKikanB)return;
		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE37),"sanetaka",2f);
	}

	public void RTEV_saneKikanB6_fov(){
		if(RTskipFrag_saneKikanB)return;
		EVcam01.fieldOfView = 35f;
	}
//RTEV_saneKikanB6_fov------------------------------------------------------------------

	void RTEV_saneKikanB6(){
		if(RTskipFrag_saneKikanB)return;

		// Puts jc back at its setup position before re-enabling root motion, undoing
		// RTEV_saneKikanB5.
		jc.transform.position = new Vector3(8.285f,-2.936f,-13.72f);
		animatorJC.applyRootMotion = true;
		animCam.Play(camClip6.name);
		// Lines at 0.966 s and 6 s, each shown for 5 s, then a fade-out at 10.966 s, just after
		// the second line ends.
		Invoke ("RTEV_saneKikanB_serifu_si1",0.966f);
		Invoke ("RTEV_saneKikanB_serifu_si2",6f);
		Invoke ("RTEV_saneKikanB_FadeOut",10.966f);
	}

	void RTEV_saneKikanB_serifu_si1(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE38),"shirou",5f);
	}
	void RTEV_saneKikanB_serifu_si2(){
		if(RTskipFrag_saneKikanB)return;

		MessageScript.serifu(TextManager.Get(TextManager.KEY.LINE39),"shirou",5f);
	}
	void RTEV_saneKikanB_FadeOut(){
		if(RTskipFrag_saneKikanB)return;
		FadeScript.gamenFadeStart("OUT","Black");		
	}
	
//RTEV_saneKikan_End from hmmmengi---------------------------------------------------	

	public void RTEV_saneKikanB_End(){
		if(RTskipFrag_saneKikanB)return;
		CancelInvoke();

		// Black right away, hiding the resets below.
		fadePanel.color = new Color(0f,0f,0f,1f);
		skipUIpos = skipUI.transform.position;
		skipUIpos.x = -86.76f;
		skipUI.transform.position = skipUIpos;		
		MessageScript.serifuKesu();
		kaiwaFrag_saneKikanB = false;
		RTskipFrag_saneKikanB = true;
		GlobalSetScript.NowPlayRT = 0;

		animPCRT = PCRT.GetComponent<Animation>();
		animCam = GetComponent<Animation>();
		// The names must match the clip assets' names; RemoveClip by name does nothing for a name
		// that was never added.
		animCam.RemoveClip("camTemp_RT_saneKikan3");
		animCam.RemoveClip("camTemp_RT_saneKikan4");
		animCam.RemoveClip("camTemp_RT_saneKikan5");
		animCam.RemoveClip("camTemp_RT_saneKikan6");
		animPCRT.RemoveClip("RT_saneKikanB");
		camClip3 = null;
		camClip4 = null;
		camClip5 = null;
		camClip6 = null;
		pcClip = null;

		Resources.UnloadAsset(camClip3);
		Resources.UnloadAsset(camClip4);
		Resources.UnloadAsset(camClip5);
		Resources.UnloadAsset(camClip6);
		Resources.UnloadAsset(pcClip);

		Resources.UnloadUnusedAssets();


		//本編へ戻される作業
		GlobalSetScript.EVcamfrag = 1;
		Destroy(PCRT);
		camTempLegacy.transform.parent = null;

		Destroy(kaiwaCamOya);

		// If RTEV_saneKikanB5 never ran, for example on a skip, this does its destroy-and-setup
		// work; otherwise only kaeruKataPC is called. Either way "kaeru_ON" is added at most once.
		if(!GlobalSetScript.joutaiList.Contains("kaeru_ON")){
			Destroy(ke);
			keSetUpScript.kaeruSetUp2();
			keSetUpScript.kaeruKataPC();
			GlobalSetScript.joutaiList.Add("kaeru_ON");
		}
		else{
			keSetUpScript.kaeruKataPC();
		}
		
		// Added on each completed end, and the guard stops a second end in the same run.
		GlobalSetScript.joutaiList.Add("sane_Backed");
		PointL6Light.color = new Color(0.05f,0.05f,0.04f,1f);

		// Shows PC children 0 to 5 but keeps child 6 hidden, matching the child pattern used
		// during the dialogue.
		for(int i=0; i<=5; i++){
			GameObject PCmadeObj = PC.gameObject.transform.GetChild(i).gameObject;
			PCmadeObj.GetComponent<Renderer>().enabled = true;			
		}
		GameObject PCmadeObj2 = PC.gameObject.transform.GetChild(6).gameObject;
		PCmadeObj2.GetComponent<Renderer>().enabled = false;

		animator.SetInteger("nowKey",0);//通常防止
		// Each remaining character gets root motion off, an idle trigger and its _Now value set to
		// 0. ke is skipped because it has been destroyed.
		animatorMN.applyRootMotion = false;
		animatorMN.SetTrigger("go_mn_Idl_S");
		animatorMN.SetInteger("mn_Now",0);
		animatorJC.applyRootMotion = false;
		animatorJC.SetTrigger("go_jc_Idl");
		animatorJC.SetInteger("jc_Now",0);
		animatorGL.applyRootMotion = false;
		animatorGL.SetTrigger("go_gl_Idl");
		animatorGL.SetInteger("gl_Now",0);
		animatorRO.applyRootMotion = false;
		animatorRO.SetTrigger("go_ro_Idl");
		animatorRO.SetInteger("ro_Now",0);		

		//ポジ戻し
		PC.transform.position = new Vector3(8.62f,-3.585f,-14.63f);
		PC.transform.eulerAngles = new Vector3(0,-175,0);
		// The same coordinates the setup used, so the characters end where they started.
		mn.transform.position = new Vector3(8.33f,-3.58f,-15.78f);
		mn.transform.eulerAngles = new Vector3(0,0,0);
		jc.transform.position = new Vector3(8.285f,-2.936f,-13.72f);
		jc.transform.eulerAngles = new Vector3(0,105,0);
		gl.transform.position = new Vector3(9.26f,-3.585f,-14.58f);
		gl.transform.eulerAngles = new Vector3(0,-145,0);
		ro.transform.position = new Vector3(9.775f,-3.585f,-15.65f);
		ro.transform.eulerAngles = new Vector3(0,-90,0);

		// Snaps the camera parent onto FollowTarget.
		camOya.transform.position = target.transform.position;	//カメラターゲット戻し

		// Puts bloom back to 0.75 whichever threshold the setup chose.
		PostProcessingBehaviour kaiwaCam = transform.GetChild(0).gameObject.GetComponent<PostProcessingBehaviour>();
		var bloom = kaiwaCam.profile.bloom.settings;//現在設定取得
		bloom.bloom.threshold = 0.75f;
		kaiwaCam.profile.bloom.settings = bloom;//格納更新

		// Cleared only after the last line has been fetched; any later TextManager.Get would need
		// a new Init.
		TextManager.Clear();
		
		// This Invoke is made after CancelInvoke, so it survives. RTEV_saneKikanB_After has no
		// skip check, which is required because the skip flag is now true.
		Invoke ("RTEV_saneKikanB_After",1f);		
	}

	void RTEV_saneKikanB_After(){
		// Runs one second after the end; it stops event sounds, resets SE1's volume to 1, sets
		// EVcamfrag to 71 and replaces the scene.
		EVcam01.fieldOfView = 45f;
		eventSE1Script.EventSEstop();
		Event_SE1.GetComponent<AudioSource>().volume = 1f;
		GlobalSetScript.EVcamfrag = 71;

		// A single-mode load unloads the current scene, which destroys this object and runs
		// OnDestroy.
		SceneManager.LoadScene("Scene_Non");
	}

	void Update(){
		// Returns at once outside this cutscene; NowPlayRT is 23 from setup until the end method
		// sets it to 0.
		if (GlobalSetScript.NowPlayRT != 23) return;
		if(GlobalSetScript.EVcamfrag == 1000){
			PC.transform.position = woman.transform.position;
			PC.transform.eulerAngles = woman.transform.eulerAngles;
		}

		if(kaiwaFrag_saneKikanB){
			// A rate in degrees per second scaled by frame time. At -1.15 °/s, 60 s of dialogue
			// turns the pivot about 69 degrees.
			kaiwaCamOya.transform.Rotate (0, -1.15f * Time.deltaTime, 0);
			
			for(int i=0; i<=6; i++){
				GameObject PC2madeObj = PCRT.gameObject.transform.GetChild(i).gameObject;
				PC2madeObj.GetComponent<Renderer>().enabled = false;			
			}
			for(int i=0; i<=5; i++){
				GameObject PCRTmadeObj3 = PC.gameObject.transform.GetChild(i).gameObject;
				PCRTmadeObj3.GetComponent<Renderer>().enabled = true;				
			}

			// Reads the speaker tag of the current line from Message. Each case gives one
			// character a nonzero talk value (ke gets 2, the others 1, PC gets nowKey 31) and
			// zeroes the rest. A tag matching no case leaves every parameter as it was.
			switch(MessageScript.serifuIroMei){
				case "haruka":
				animator.SetInteger("nowKey",31);
				
				animatorKE.SetInteger("ke_Now",0);
				animatorMN.SetInteger("mn_Now",0);
				animatorJC.SetInteger("jc_Now",0);
				animatorGL.SetInteger("gl_Now",0);
				animatorRO.SetInteger("ro_Now",0);
				break;

				case "shirou":
				animator.SetInteger("nowKey",0);
				
				animatorKE.SetInteger("ke_Now",2);
				animatorMN.SetInteger("mn_Now",0);
				animatorJC.SetInteger("jc_Now",0);
				animatorGL.SetInteger("gl_Now",0);
				animatorRO.SetInteger("ro_Now",0);
				break;

				case "sanetaka":
				animator.SetInteger("nowKey",0);
				
				animatorKE.SetInteger("ke_Now",0);
				animatorMN.SetInteger("mn_Now",1);
				animatorJC.SetInteger("jc_Now",0);
				animatorGL.SetInteger("gl_Now",0);
				animatorRO.SetInteger("ro_Now",0);
				break;

				case "aoi":
				animator.SetInteger("nowKey",0);
				
				animatorKE.SetInteger("ke_Now",0);
				animatorMN.SetInteger("mn_Now",0);
				animatorJC.SetInteger("jc_Now",1);
				animatorGL.SetInteger("gl_Now",0);
				animatorRO.SetInteger("ro_Now",0);
				break;

				case "yayoi":
				animator.SetInteger("nowKey",0);
				
				animatorKE.SetInteger("ke_Now",0);
				animatorMN.SetInteger("mn_Now",0);
				animatorJC.SetInteger("jc_Now",0);
				animatorGL.SetInteger("gl_Now",1);
				animatorRO.SetInteger("ro_Now",0);
				break;

				case "shigezou":
				animator.SetInteger("nowKey",0);
				
				animatorKE.SetInteger("ke_Now",0);
				animatorMN.SetInteger("mn_Now",0);
				animatorJC.SetInteger("jc_Now",0);
				animatorGL.SetInteger("gl_Now",0);
				animatorRO.SetInteger("ro_Now",1);
				break;
			}
		}
	}
	void OnDestroy(){
		// The profile is an asset shared by reference, so the threshold is put back to 0.75 when
		// this object is destroyed, including after the scene load. Child 0 must still exist at
		// that point.
		PostProcessingBehaviour kaiwaCam = transform.GetChild(0).gameObject.GetComponent<PostProcessingBehaviour>();
		var bloom = kaiwaCam.profile.bloom.settings;//現在設定取得
		bloom.bloom.threshold = 0.75f;
		kaiwaCam.profile.bloom.settings = bloom;//格納更新		
	}
}
