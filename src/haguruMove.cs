/*
 * Runs a one-off cutscene in which the gear is shown being fitted and then moved, and ends by
 * loading Scene_Non. Start caches the scene objects that haguruma_zureru and haguruma_zureru_End
 * use, so it must run before them. haguruma_zureru places PC, the lever and kuruma1 at fixed poses
 * and attaches the gear to kuruma1. It then plays the wheel and camera animations and fades in,
 * with a sound two seconds later. haguruma_zureru_End tears the cutscene down once, records
 * "haguruma_Moved" in joutaiList, and a second later resets camera and sound and changes scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class haguruMove : MonoBehaviour {


	GlobalSet GlobalSetScript;
	private Image fadePanel;
	Fade FadeScript;


	GameObject message;

	GameObject PC;
	PCmotion PCmotionScript;

	GameObject camOya;
	GameObject target;

	Camera EVcam01;


	GameObject Event_SE1;
	eventSE eventSE1Script;

	Animation animCam;
	AnimationClip camClip1;

	GameObject kuruma1;
	GameObject haguruma;



	/// <summary>
	/// Set when the cutscene starts and cleared in haguruma_zureru_End, so a second end call
	/// returns at once.
	/// </summary>
	bool RTnowFrag_haguruMove;


	// Use this for initialization
	void Start () {

		GameObject Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		FadeScript = Global_Null.GetComponent<Fade>();

		message = GameObject.Find("message");
		PC = GameObject.Find("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();
		camOya = GameObject.Find("Cam_oya");
		target = GameObject.Find("FollowTarget");

		EVcam01 = GameObject.Find("EVcam01").GetComponent<Camera>();

		Event_SE1 = GameObject.Find("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE>();


	}

	
	void haguruma_zureru () {



		message.SendMessage("mssr", string.Empty);


		GlobalSetScript.EVcamfrag = 1000; //haguruMove

		PCmotionScript.ATfrag = 0;

		RTnowFrag_haguruMove = true;


		// Opaque black hides the repositioning below until gamenFadeStart fades the screen in at
		// the end of this method.
		fadePanel.color = new Color(0,0,0,1);

		// Shows PC's children 0 through 5; child 6 is hidden just after.
		for (int i=0; i<=5; i++){
			GameObject RTportion = PC.gameObject.transform.GetChild(i).gameObject;
			RTportion.GetComponent<Renderer>().enabled = true;
		}

		GameObject PC6 = PC.gameObject.transform.GetChild(6).gameObject;
		PC6.GetComponent<Renderer>().enabled = false;



		PC.transform.position = new Vector3 (39.55f, -11.63f, 10.84f);
		PC.transform.eulerAngles = new Vector3 (0.0f, 0.0f, 0.0f);

		GameObject	lever_rift = GameObject.Find("Scene_Dou/lever_rift");
		lever_rift.transform.eulerAngles = new Vector3 (45.0f, -180.0f, 0.0f);



		animCam = GetComponent<Animation>();
		// The clip is added under its asset name, and haguruma_zureru_End removes it by the
		// literal "camTemp_haguruMove", so that name and the asset must match.
		camClip1 = Resources.Load("Others/haguruMove/camTemp_haguruMove") as AnimationClip;
		animCam.AddClip(camClip1, camClip1.name);



		kuruma1 = GameObject.Find("Scene_Dou/kuruma1");
		kuruma1.transform.position = new Vector3 (42.923f, -8.985f, 11.7419f);

		haguruma = GameObject.Find("haguruma");
		// Parenting the gear to kuruma1 makes it move with kuruma1's animation, which starts next.
		haguruma.transform.parent = kuruma1.transform;

		Animation kurumaAnim = kuruma1.GetComponent<Animation>();
		kurumaAnim.Play();

		animCam.Play(camClip1.name);
		EVcam01.fieldOfView = 40.0f;

		FadeScript.gamenFadeStart("IN","Black");

		// The fit sound plays 2 seconds into the animation.
		Invoke("haguruMoveOto",2f);


	}

	void haguruMoveOto (){
		eventSE1Script.playSE_EV("NoLayer","SE_hagurumaFit",0.59f);
	}


	public void haguruma_zureru_End () {

		if(RTnowFrag_haguruMove == false){
			return;
		}


		fadePanel.color = new Color(0,0,0,1);
		RTnowFrag_haguruMove = false;


		animCam = GetComponent<Animation>();
		animCam.RemoveClip("camTemp_haguruMove");
		camClip1 = null;
		Resources.UnloadAsset (camClip1);
		Resources.UnloadUnusedAssets ();


		GlobalSetScript.EVcamfrag = 1; //EVcam.

		GlobalSetScript.joutaiList.Add("haguruma_Moved");

		// Snaps the camera rig onto the follow target so the view starts there after the cutscene.
		camOya.transform.position = target.transform.position;


		// Leaves one second before haguruma_zureru_After loads Scene_Non.
		Invoke("haguruma_zureru_After",1f);

	}


	void haguruma_zureru_After(){

		EVcam01.fieldOfView = 45.0f;
		eventSE1Script.EventSEstop();
		Event_SE1.GetComponent<AudioSource>().volume = 1.0f;

		GlobalSetScript.EVcamfrag = 89; //nonTalkNon

		SceneManager.LoadScene("Scene_Non");


	}


}
