using UnityEngine;
using UnityEngine.UI;

public class handleRoll : MonoBehaviour {

	GlobalSet GlobalSetScript;
	private Image fadePanel;
	Fade FadeScript;
	GameObject message;
	Message MessageScript;
	keSetUp keSetUpScript;

	GameObject PC;
	public GameObject PCprfb;
	GameObject PCRT;
	GameObject woman;
	Animation animPCRT;
	AnimationClip pcClip;

	PCmotion PCmotionScript;

	GameObject target;
	Camera EVcam01;
	GameObject BGM_Introer;
	GameObject BGM_Looper;
	AudioSource BGM_LooperAudioS;
	GameObject Event_SE1;
	eventSE eventSE1Script;

	Animation animCam;
	AnimationClip camClip;

	/// <summary>
	/// Prefab for the handle carrier; its Animation is played with Play(), so its default clip is
	/// the one used.
	/// </summary>
	public GameObject handle_tempprfb;
	GameObject handle_temp;
	Animation handle_tempAnim;

	GameObject Scene_IN;
	GameObject denwa_handle;


	/// <summary>
	/// True from RTEV_handleRoll until RTEV_kaiga_Moved; it gates Update and lets RTEV_kaiga_Moved
	/// run its teardown only once.
	/// </summary>
	bool RTnowFrag_handleRoll;


	// Use this for initialization
	void Start () {

		GameObject Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		FadeScript = Global_Null.GetComponent<Fade>();

		message = GameObject.Find("message");
		MessageScript = message.GetComponent<Message>();

		GameObject IN_World = GameObject.Find("IN_World");
		keSetUpScript = IN_World.GetComponent<keSetUp>();

		PC = GameObject.Find("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();

		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

		BGM_Introer = GameObject.Find("BGM_Introer");
		BGM_Looper = GameObject.Find("BGM_Looper");

		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();

		RTnowFrag_handleRoll = false;


	}

	void RTEV_handleRoll () {



		message.SendMessage("mssr", string.Empty);


		GlobalSetScript.EVcamfrag = 1000;

		PCmotionScript.ATfrag = 0;

		RTnowFrag_handleRoll = true;


		fadePanel.color = new Color(0,0,0,1);

		for (int i=0; i<=6; i++){
			GameObject RTportion = PC.gameObject.transform.GetChild(i).gameObject;
			RTportion.GetComponent<Renderer>().enabled = false;
		}

		PCRT = Instantiate(PCprfb) as GameObject;
		// Gives the copy the prefab's own name instead of the "(Clone)" name Instantiate assigns.
		PCRT.name = PCprfb.name;
		animPCRT = PCRT.GetComponent<Animation>();
		woman = PCRT.gameObject.transform.GetChild(7).gameObject;
		GameObject PC6 = PCRT.gameObject.transform.GetChild(6).gameObject;
		PC6.GetComponent<Renderer>().enabled = false;

		if (GlobalSetScript.joutaiList.Contains("kaeru_ON")){
			keSetUpScript.kaeruKataPCRT ();
		}


		pcClip = Resources.Load("RT/handleRoll/RT_handleRoll") as AnimationClip;
		animPCRT.AddClip(pcClip, pcClip.name);

		animCam = GetComponent<Animation>();
		camClip = Resources.Load("RT/handleRoll/camTemp_RT_handleRoll") as AnimationClip;
		animCam.AddClip(camClip, camClip.name);



		handle_temp = Instantiate(handle_tempprfb) as GameObject;
		handle_temp.name = handle_tempprfb.name;
		handle_tempAnim = handle_temp.GetComponent<Animation>();
		Scene_IN = GameObject.Find("Scene_IN");
		denwa_handle = Scene_IN.transform.Find("denwa_handle").gameObject;
		// The handle now follows the carrier's animation; RTEV_kaiga_Moved detaches it before the
		// carrier is destroyed.
		denwa_handle.transform.parent = handle_temp.transform;

		animPCRT.Play(pcClip.name);
		handle_tempAnim.Play();
		animCam.Play(camClip.name);



		EVcam01.fieldOfView = 30.537f;

		eventSE1Script.playSE_EV("NoLayer","SE_handle",0.59f);

		FadeScript.gamenFadeStart("IN","Black");



	}



	public void RTEV_kaiga_Moveing () {

		// With "kamen_ON", children 0–5 are shown and 6 hidden; otherwise child 0 is hidden and
		// 1–6 shown, so each branch hides exactly one of child 0 or child 6.
		if (GlobalSetScript.joutaiList.Contains("kamen_ON")){
			for (int i=0; i<=5; i++){
				GameObject RTportion = PC.gameObject.transform.GetChild(i).gameObject;
				RTportion.GetComponent<Renderer>().enabled = true;
			}

			GameObject PC6 = PC.gameObject.transform.GetChild(6).gameObject;
			PC6.GetComponent<Renderer>().enabled = false;
		}else{
			GameObject PC0 = PC.gameObject.transform.GetChild(0).gameObject;
			PC0.GetComponent<Renderer>().enabled = false;
			for (int i=1; i<=6; i++){
				GameObject RTportion = PC.gameObject.transform.GetChild(i).gameObject;
				RTportion.GetComponent<Renderer>().enabled = true;
			}
		}
		if (GlobalSetScript.joutaiList.Contains("kaeru_ON")){
			keSetUpScript.kaeruKataPC ();
		}


		// Stops the camera animation so the fixed placement below is not overwritten by it.
		animCam.Stop();




		GameObject SetCam_IN = GameObject.Find("SetCam_IN");
		GameObject cam = SetCam_IN.transform.Find("cam_IN_yk1F06").gameObject;
		transform.position = cam.transform.position;
		// LookAt aims the forward axis at the point, then the 180° yaw turns it to face the
		// opposite way.
		transform.LookAt (new Vector3 (11.347f, 1.552f, -23.809f));
		transform.Rotate (0, 180, 0, Space.Self);
		EVcam01.fieldOfView = 45.0f;


		// Cached here because RTEV_kaiga_Moved unpauses the same source.
		BGM_LooperAudioS = BGM_Looper.GetComponent<AudioSource>();
		BGM_LooperAudioS.Pause();


		GameObject kaiga_2 = Scene_IN.transform.Find("kaiga_2").gameObject;


		Animation kaigaAnim = kaiga_2.GetComponent<Animation>();
		kaigaAnim.Play();

		// The painting sound starts 0.266 s in, and teardown follows at 3 s.
		Invoke("SE_kaiga_Play",0.266f);

		Invoke("RTEV_kaiga_Moved",3f);



	}//public void RTEV_kaiga_Moveing () {ここまで

	void SE_kaiga_Play () {


		eventSE1Script.playSE_EV("OFF", "SE_kaiga",0.59f);

	}


	void RTEV_kaiga_Moved () {


		if(RTnowFrag_handleRoll == false){
			return;
		}

		// Cancels every pending Invoke on this component, including SE_kaiga_Play if it has not
		// fired yet.
		CancelInvoke ();
		fadePanel.color = new Color(0,0,0,1);



		// Detaching first lets the world pose be set directly; assigning the parent afterwards
		// keeps that world pose under Scene_IN.
		denwa_handle.transform.parent = null;
		denwa_handle.transform.position = new Vector3 (16.705f, 1.974f, -24.705f);
		denwa_handle.transform.eulerAngles = new Vector3 (-90.0f, 0.0f, -90.0f);
		denwa_handle.transform.parent = Scene_IN.transform;



		MessageScript.serifuKesu();

		RTnowFrag_handleRoll = false;





		animPCRT = PCRT.GetComponent<Animation>();
		animCam = GetComponent<Animation>();
		animCam.RemoveClip("camTemp_RT_handleRoll");
		animPCRT.RemoveClip("RT_handleRoll");
		camClip = null;
		pcClip = null;
		Resources.UnloadAsset (camClip);
		Resources.UnloadAsset (pcClip);
		Resources.UnloadUnusedAssets ();



		GlobalSetScript.EVcamfrag = 1; //EVcam.

		// Safe only after denwa_handle was detached above; otherwise it would be destroyed with
		// handle_temp as its child.
		Destroy (PCRT);
		Destroy (handle_temp);


		GameObject db_hander = GameObject.Find("db_hander");
		db_hander.SetActive(false);
		GameObject db_denwa = GameObject.Find("db_denwa");
		db_denwa.SetActive(false);

		GlobalSetScript.joutaiList.Add("kaiga_Moved");


		GameObject denwa = GameObject.Find("denwa");
		denwa.SendMessage("denwaPropatyChange");

		BGM_LooperAudioS.UnPause();
		BGM_Introer.SendMessage("BGMfadeIN",0.005f);


		Invoke("RTEV_handleRoll_After",1f);

	}


	void RTEV_handleRoll_After(){

		EVcam01.fieldOfView = 45.0f;
		eventSE1Script.EventSEstop();
		Event_SE1.GetComponent<AudioSource>().volume = 1.0f;

		GlobalSetScript.EVcamfrag = 0; //NonTalk.

		// Fades the screen in from black to end the event.
		FadeScript.gamenFadeStart("IN","Black");
	}

	void Update () {

		if(RTnowFrag_handleRoll == false){
			return;
		}

		if (GlobalSetScript.EVcamfrag == 1000){
			PC.transform.position = woman.transform.position;
			PC.transform.eulerAngles = woman.transform.eulerAngles;
		}
	}



}
