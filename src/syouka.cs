/*
 * Plays a one-off cutscene at one of three spots, chosen by PCmoveScript.bokoName, and then grants
 * the matching "powUP" state. Start caches scene objects by name. RTEV_syouka hides the player,
 * spawns an animated player copy plus light and mokkan objects, and starts the camera, sound and
 * fade; while RTnowFrag_syouka is true and EVcamfrag is 1000, Update keeps the hidden player and a
 * particle object glued to the animated objects. RTEV_syouka_End must come after RTEV_syouka: it
 * tears the cutscene down, updates joutaiList and the scene props, and restores the player's
 * renderers. RTEV_syouka_After, 1.5 s later, restores audio and camera and shows a manual image.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using UnityEngine.SceneManagement;

public class syouka : MonoBehaviour {
	private GlobalSet GlobalSetScript;
	private CheckON CheckONScript;
	/// <summary>
	/// Set to opaque black at both the start and the end of the cutscene, so objects swap while the
	/// screen is covered and FadeScript's fade then runs from black.
	/// </summary>
	private Image fadePanel;
	private Fade FadeScript;
	private GameObject message;
	private Message MessageScript;
	
	private string sceneName;
	
	/// <summary>
	/// Assigned in Start only in the scenes "Scene_Hnr" and "Scene_IN". Elsewhere it stays null,
	/// and it is only used when joutaiList contains "kaeru_ON".
	/// </summary>
	private keSetUp keSetUpScript;
	
	private GameObject PC;
	private PCmove PCmoveScript;
	private PCmotion PCmotionScript;
	private GameObject target;
	
	private Camera EVcam01;
	
	private GameObject BGM_Introer;
	private BGMplay BGMplayScript;
	private GameObject BGM_Looper;
	private GameObject ME_Looper;
	private MEloop MEloopScript;
	
	private GameObject Event_SE1;
	private eventSE eventSE1Script;
	
	/// <summary>
	/// Instantiated as PCRT. Child 7 is read as woman and child 6's renderer is hidden, so the
	/// prefab needs at least eight children.
	/// </summary>
	public GameObject PCprfb;
	private GameObject PCRT;
	
	/// <summary>
	/// Child 7 of PCRT. Update copies its position and rotation onto the real PC every frame, so
	/// the hidden player follows the animation.
	/// </summary>
	private GameObject woman;
	
	private Animation animPCRT;
	private AnimationClip pcClip;
	
	private Animation animCam;
	private AnimationClip camClip;
	
	private GameObject PTjingi;
	/// <summary>
	/// Only set for "Hnr_yk04", which is also the only spot where Update reads it.
	/// </summary>
	private ParticleSystem jingiPTS;
	
	public GameObject mokkan_RT_syoukaprfb;
	private GameObject mokkan_RT_syouka;
	private Animation mokkanAnim;
	
	public GameObject hikari_NG_syoukaprfb;
	public GameObject hikari_MT_syoukaprfb;
	public GameObject hikari_KG_syoukaprfb;
	private GameObject hikari_RT_syouka;
	private Animation hikariAnim;
	
	private GameObject Scene_Hnr;
	private GameObject Scene_IN;
	
	private bool RTnowFrag_syouka = false; // 「RTEV_syouka」実行中にtrue

	// Use this for initialization
	void Start () {
		// GameObject.Find matches exact names and returns only active objects, so every object
		// looked up here must exist and be active when Start runs.
		GameObject Global = GameObject.Find("Global_Null");
		this.GlobalSetScript = Global.GetComponent<GlobalSet>();
		this.CheckONScript = Global.GetComponent<CheckON>();

		this.fadePanel = GameObject.Find ("fadePanel").GetComponent<Image>();
		this.FadeScript = Global.GetComponent<Fade>();
		this.message = GameObject.Find("message");
		this.MessageScript = this.message.GetComponent<Message>();
		
		this.sceneName = SceneManager.GetActiveScene().name;
		// The scene name decides which world object supplies keSetUp.
		switch (this.sceneName){
			case "Scene_Hnr":
				GameObject world_Hnr = GameObject.Find("Hnr_World");
				this.keSetUpScript = world_Hnr.GetComponent<keSetUp>();
				break;
			case "Scene_IN":
				GameObject world_IN = GameObject.Find("IN_World");
				this.keSetUpScript = world_IN.GetComponent<keSetUp>();
				break;
		}
		
		this.PC = GameObject.Find("PC");
		this.PCmoveScript = this.PC.GetComponent<PCmove>();
		this.PCmotionScript = this.PC.GetComponent<PCmotion>();
		
		this.EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();
		
		this.BGM_Introer = GameObject.Find("BGM_Introer");
		this.BGMplayScript = this.BGM_Introer.GetComponent<BGMplay>();
		this.BGM_Looper = GameObject.Find("BGM_Looper");
		this.ME_Looper = GameObject.Find("ME_LooperA");
		this.MEloopScript = this.ME_Looper.GetComponent<MEloop>();
		
		this.Event_SE1 = GameObject.Find("Event_SE1");
		this.eventSE1Script = this.Event_SE1.GetComponent<eventSE>();
		
		this.RTnowFrag_syouka = false;
	}
	
	/// <summary>
	/// Only the bokoName values "Hnr_yk02", "Hnr_yk04" and "IN_ykYU03" are handled by the switches
	/// below. Each of them picks its own camera clip, particle object, light prefab and placement.
	/// </summary>
	void RTEV_syouka () {
		this.message.SendMessage("mssr", string.Empty);
	
		// Update acts only while this is 1000. RTEV_syouka_End later sets 1 and RTEV_syouka_After
		// sets 0.
		this.GlobalSetScript.EVcamfrag = 1000;
		this.PCmotionScript.ATfrag = 0;
		this.RTnowFrag_syouka = true;
		this.fadePanel.color = new Color (0.0f, 0.0f, 0.0f, 1.0f);
		
		// Hides the renderers of PC children 0 through 6, so PC needs at least seven children that
		// each have a Renderer.
		for(int i=0; i<=6; i++){
			GameObject PCchild = this.PC.gameObject.transform.GetChild(i).gameObject;
			PCchild.GetComponent<Renderer>().enabled = false;
		}
		
		this.PCRT = Instantiate(this.PCprfb) as GameObject;
		// Instantiate appends "(Clone)" to the name. Copying the prefab name keeps the instance
		// findable under the plain name.
		this.PCRT.name = this.PCprfb.name;
		this.animPCRT = this.PCRT.GetComponent<Animation>();
		this.woman = this.PCRT.gameObject.transform.GetChild(7).gameObject;
		GameObject PCRTchild = this.PCRT.gameObject.transform.GetChild(6).gameObject;
		PCRTchild.GetComponent<Renderer>().enabled = false;
		if(this.GlobalSetScript.joutaiList.Contains("kaeru_ON")){
			keSetUpScript.kaeruKataPCRT();
		}
		
		// Resources.Load gives the asset its file name, "RT_syouka", and RTEV_syouka_End removes
		// the clip from PCRT by that name.
		this.pcClip = Resources.Load("RT/syouka/RT_syouka") as AnimationClip;
		this.animPCRT.AddClip(this.pcClip, this.pcClip.name);
		
		this.animCam = GetComponent<Animation>();
		switch (this.PCmoveScript.bokoName){
			case "Hnr_yk02":
				this.camClip = Resources.Load("RT/syouka/camTemp_MT_syouka") as AnimationClip;
				break;
			case "Hnr_yk04":
				this.camClip = Resources.Load("RT/syouka/camTemp_NG_syouka") as AnimationClip;
				break;
			case "IN_ykYU03":
				this.camClip = Resources.Load("RT/syouka/camTemp_KG_syouka") as AnimationClip;
				break;
		}
		// Renaming whichever of the three clips was loaded lets RTEV_syouka_End remove it by one
		// fixed name.
		this.camClip.name = "camTemp_RT_syouka";
		this.animCam.AddClip(this.camClip, this.camClip.name);
		
		switch (this.PCmoveScript.bokoName){
			case "Hnr_yk02":
				this.PTjingi = GameObject.Find("Particle_magatama");
				break;
			case "Hnr_yk04":
				this.PTjingi = GameObject.Find("Particle_naginata");
				this.jingiPTS = this.PTjingi.GetComponent<ParticleSystem>();
				break;
			case "IN_ykYU03":
				this.PTjingi = GameObject.Find("Particle_kagami");
				break;
		}
		
		switch (this.PCmoveScript.bokoName){
			case "Hnr_yk02":
				this.hikari_RT_syouka = Instantiate(this.hikari_MT_syoukaprfb) as GameObject;
				break;
			case "Hnr_yk04":
				this.hikari_RT_syouka = Instantiate(this.hikari_NG_syoukaprfb) as GameObject;
				break;
			case "IN_ykYU03":
				this.hikari_RT_syouka = Instantiate(this.hikari_KG_syoukaprfb) as GameObject;
				break;
		}
		this.hikari_RT_syouka.name = "hikari_RT_syouka";
		this.hikariAnim = this.hikari_RT_syouka.GetComponent<Animation>();
		
		this.mokkan_RT_syouka = Instantiate(this.mokkan_RT_syoukaprfb) as GameObject;
		this.mokkan_RT_syouka.name = this.mokkan_RT_syoukaprfb.name;
		this.mokkanAnim = this.mokkan_RT_syouka.GetComponent<Animation>();
		
		// The copy and the mokkan get the same position and facing, so their animations line up at
		// every spot.
		switch (this.PCmoveScript.bokoName){
			case "Hnr_yk02":
				this.PCRT.transform.position = new Vector3 (-13.801f, 3.969f, -23.585f);
				this.PCRT.transform.eulerAngles = new Vector3 (0.0f, -90.0f, 0.0f);
				this.mokkan_RT_syouka.transform.position = new Vector3 (-13.801f, 3.969f, -23.585f);
				this.mokkan_RT_syouka.transform.eulerAngles = new Vector3 (0.0f, -90.0f, 0.0f);
				break;
			case "Hnr_yk04":
				this.PCRT.transform.position = new Vector3 (2.276f, 3.947f, 20.3f);
				this.PCRT.transform.eulerAngles = new Vector3 (0.0f, 180.0f, 0.0f);
				this.mokkan_RT_syouka.transform.position = new Vector3 (2.276f, 3.947f, 20.3f);
				this.mokkan_RT_syouka.transform.eulerAngles = new Vector3 (0.0f, 180.0f, 0.0f);
				break;
			case "IN_ykYU03":
				this.PCRT.transform.position = new Vector3 (12.901f, 8.825f, -22.716f);
				this.PCRT.transform.eulerAngles = new Vector3 (0.0f, 180.0f, 0.0f);
				this.mokkan_RT_syouka.transform.position = new Vector3 (12.901f, 8.825f, -22.716f);
				this.mokkan_RT_syouka.transform.eulerAngles = new Vector3 (0.0f, 180.0f, 0.0f);
				break;
		}
		
		// All four animations start in the same frame, so they stay in step.
		this.animPCRT.Play(this.pcClip.name);
		this.mokkanAnim.Play();
		this.hikariAnim.Play();
		this.animCam.Play(this.camClip.name);
		this.EVcam01.fieldOfView = 40.0f;
		this.BGM_Looper.SendMessage("BGMfadeOUT", 0.01f);
		
		this.eventSE1Script.playSE_EV("NoLayer", "SE_syouka", 0.59f);
		
		this.FadeScript.gamenFadeStart("IN", "Black");
		
		// Delays are counted from this call and use Invoke's scaled time: the mokkan mesh is
		// hidden at 3.1 s and the particle is shrunk at 6.0 s.
		Invoke ("RTEV_mokkanKesu", 3.1f);
		Invoke ("RTEV_PTjigKesu", 6.0f);		
	}
	
	void RTEV_mokkanKesu(){
		// Only the MeshRenderer on child 0 is hidden. The mokkan object itself lives until
		// RTEV_syouka_End destroys it.
		GameObject child = this.mokkan_RT_syouka.gameObject.transform.GetChild(0).gameObject;
		child.GetComponent<MeshRenderer>().enabled = false;
	}
	
	void RTEV_PTjigKesu(){
		// Shrinks the particle object to 0.001 scale rather than disabling it. Nothing in this
		// class restores its scale.
		this.PTjingi.transform.localScale = new Vector3 (0.001f, 0.001f, 0.001f);
	}
	
	public void RTEV_syouka_End () {
		// With this guard, a call before RTEV_syouka, or a repeated call, does nothing.
		if (this.RTnowFrag_syouka == false){return;}
		
		this.fadePanel.color = new Color (0.0f, 0.0f, 0.0f, 1.0f);
		this.MessageScript.serifuKesu();
		this.RTnowFrag_syouka = false;
	
		this.animPCRT = this.PCRT.GetComponent<Animation>();
		this.animCam = GetComponent<Animation>();
		// Removes both clips by the fixed names they were given when added, "camTemp_RT_syouka"
		// and "RT_syouka".
		this.animCam.RemoveClip("camTemp_RT_syouka");
		this.animPCRT.RemoveClip("RT_syouka");
		this.camClip = null;
		this.pcClip = null;
		Resources.UnloadAsset(this.camClip);
		Resources.UnloadAsset(this.pcClip);
		Resources.UnloadUnusedAssets();
		// A value other than 1000 stops Update's following, which the cleared flag above already
		// halts.
		this.GlobalSetScript.EVcamfrag = 1;
		// Destroy takes effect at the end of the frame, after the rest of this method has run.
		Destroy (this.PCRT);
		Destroy (this.hikari_RT_syouka);
		Destroy (this.mokkan_RT_syouka);
		
		// For each spot, adds a "powUP" entry and sends a change message to a named child of the
		// scene root. Transform.Find looks only under that root, and it also finds inactive
		// children, unlike GameObject.Find.
		switch (this.PCmoveScript.bokoName){
			case "Hnr_yk02":
				this.GlobalSetScript.joutaiList.Add("powUP_MT");
				this.Scene_Hnr = GameObject.Find("Scene_Hnr");
				GameObject magatama = this.Scene_Hnr.transform.Find("magatama").gameObject;
				magatama.SendMessage("magatamaPropatyChange");
				GameObject zabuton_S = this.Scene_Hnr.transform.Find("zabuton_S").gameObject;
				zabuton_S.SendMessage("zabuton_SPropatyChange");
				break;
			case "Hnr_yk04":
				this.GlobalSetScript.joutaiList.Add("powUP_NG");
				this.Scene_Hnr = GameObject.Find("Scene_Hnr");
				GameObject naginata = this.Scene_Hnr.transform.Find("naginata").gameObject;
				naginata.SendMessage("naginataPropatyChange");
				break;
			case "IN_ykYU03":
				this.GlobalSetScript.joutaiList.Add("powUP_KG");
				this.Scene_IN = GameObject.Find("Scene_IN");
				GameObject kagami = this.Scene_IN.transform.Find("kagami").gameObject;
				kagami.SendMessage("kagamiPropatyChange");
				// Same x and z as the cutscene placement for this spot, but y is 8.648 instead of
				// 8.825.
				this.PC.transform.position = new Vector3 (12.901f, 8.648f, -22.716f);
				break;
		}
		
		// Children 0 and 6 are alternatives. With "kamen_ON", children 0–5 are shown and 6 is
		// hidden; otherwise 0 is hidden and 1–6 are shown.
		if(this.GlobalSetScript.joutaiList.Contains("kamen_ON")){
			for(int i=0; i<=5; i++){
				GameObject PCchild = this.PC.gameObject.transform.GetChild(i).gameObject;
				PCchild.GetComponent<Renderer>().enabled = true;
			}
			GameObject PCchildTwo = this.PC.gameObject.transform.GetChild(6).gameObject;
			PCchildTwo.GetComponent<Renderer>().enabled = false;
		}else{
			GameObject PCchild = this.PC.gameObject.transform.GetChild(0).gameObject;
			PCchild.GetComponent<Renderer>().enabled = false;
			for(int i=1; i<=6; i++){
				GameObject PCchildTwo = this.PC.gameObject.transform.GetChild(i).gameObject;
				PCchildTwo.GetComponent<Renderer>().enabled = true;
			}
		}
		if(this.GlobalSetScript.joutaiList.Contains("kaeru_ON")){
			keSetUpScript.kaeruKataPC();
		}
		
		// The 1.5 s delay runs after the black panel set above, before audio, camera and the
		// manual display are restored.
		Invoke ("RTEV_syouka_After", 1.5f);
	}
	
	void RTEV_syouka_After () {
		this.EVcam01.fieldOfView = 45.0f;
		this.eventSE1Script.EventSEstop();
		// Sets Event_SE1's volume back to 1.0 after the cutscene sound is stopped.
		this.Event_SE1.GetComponent<AudioSource>().volume = 1.0f;
		
		this.MEloopScript.MEstop();
		this.BGMplayScript.BGMintro ("BGM_yamiji1", "BGM_yamiji2", 0, 0.23f);
		this.BGM_Introer.SendMessage("BGMfadeIN", 0.005f);

		// A value of 0 ends the cutscene camera state, after the 1 set in RTEV_syouka_End.
		this.GlobalSetScript.EVcamfrag = 0;
		this.FadeScript.gamenFadeStart("IN", "Black");
		
		// All three spots use the same position and scale for the manual image.
		Vector3 manularPosition = new Vector3(-402.5f, 205.0f, 0.0f);
		Vector3 manularScal = new Vector3(560.0f, 350.0f, 1.0f);
		switch (this.PCmoveScript.bokoName){
			case "Hnr_yk02":
				// LangN 0–3 selects the name suffix (none, "_E", "_H", "_C"); any other value
				// shows nothing. For example, LangN 1 here shows "manual_MTpowUP_E".
				switch (this.GlobalSetScript.LangN){
					case 0:
						this.CheckONScript.otherhyouji("manual_MTpowUP", manularPosition, manularScal);
						break;
					case 1:
						this.CheckONScript.otherhyouji("manual_MTpowUP_E", manularPosition, manularScal);
						break;
					case 2:
						this.CheckONScript.otherhyouji("manual_MTpowUP_H", manularPosition, manularScal);
						break;
					case 3:
						this.CheckONScript.otherhyouji("manual_MTpowUP_C", manularPosition, manularScal);
						break;
				}
				break;
			case "Hnr_yk04":
				// When JimaeFrag is true, the "_Pad" variants are used instead; for example, LangN
				// 2 then shows "manual_NGpowUP_Pad_H".
				if(this.GlobalSetScript.JimaeFrag == false){
					switch (this.GlobalSetScript.LangN){
						case 0:
							this.CheckONScript.otherhyouji("manual_NGpowUP", manularPosition, manularScal);
							break;
						case 1:
							this.CheckONScript.otherhyouji("manual_NGpowUP_E", manularPosition, manularScal);
							break;
						case 2:
							this.CheckONScript.otherhyouji("manual_NGpowUP_H", manularPosition, manularScal);
							break;
						case 3:
							this.CheckONScript.otherhyouji("manual_NGpowUP_C", manularPosition, manularScal);
							break;
					}
				}else{
					switch (this.GlobalSetScript.LangN){
						case 0:
							this.CheckONScript.otherhyouji("manual_NGpowUP_Pad", manularPosition, manularScal);
							break;
						case 1:
							this.CheckONScript.otherhyouji("manual_NGpowUP_Pad_E", manularPosition, manularScal);
							break;
						case 2:
							this.CheckONScript.otherhyouji("manual_NGpowUP_Pad_H", manularPosition, manularScal);
							break;
						case 3:
							this.CheckONScript.otherhyouji("manual_NGpowUP_Pad_C", manularPosition, manularScal);
							break;
					}
				}
				break;
			case "IN_ykYU03":
				switch (this.GlobalSetScript.LangN){
					case 0:
						this.CheckONScript.otherhyouji("manual_KGpowUP", manularPosition, manularScal);
						break;
					case 1:
						this.CheckONScript.otherhyouji("manual_KGpowUP_E", manularPosition, manularScal);
						break;
					case 2:
						this.CheckONScript.otherhyouji("manual_KGpowUP_H", manularPosition, manularScal);
						break;
					case 3:
						this.CheckONScript.otherhyouji("manual_KGpowUP_C", manularPosition, manularScal);
						break;
				}
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (this.RTnowFrag_syouka == false){return;}
		
		// Following runs only in the window between RTEV_syouka and RTEV_syouka_End, while both
		// the flag and EVcamfrag 1000 hold.
		if(this.GlobalSetScript.EVcamfrag == 1000){
			this.PC.transform.position = this.woman.transform.position;
			this.PC.transform.eulerAngles = this.woman.transform.eulerAngles;
			this.PTjingi.transform.position = this.hikari_RT_syouka.transform.position;
			if(this.PCmoveScript.bokoName == "Hnr_yk04"){
				// ShapeModule is a struct, but setting its radius writes through to the particle
				// system. The radius drops by 0.8 per second while it is at least 0.05. At 60 fps
				// that is about 0.0133 per frame, so 0.85 reaches the cutoff in about one second.
				// It can end slightly below 0.05, for example 0.06 − 0.0133 = 0.0467.
				ParticleSystem.ShapeModule shapeAfter = this.jingiPTS.shape;
				if(shapeAfter.radius >= 0.05f){
					float widthAfter = shapeAfter.radius - 0.8f * Time.deltaTime;
					shapeAfter.radius = widthAfter;
				}
			}
		}
	}
}
