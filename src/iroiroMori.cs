/*
 * Runs a forest area's scene logic: Start enables the camera-swap component that matches the
 * active scene's name, caches scene objects, and builds the flames, pickups, tutorial wall and
 * bridge layout from the flag strings in GlobalSet's joutaiList. Update moves six point lights
 * between fixed anchors chosen by the surface name PCmove reports, spins clouds, scrolls water
 * textures, pauses the bridge animators while a message is shown, and switches the MeshColliders
 * in dokasuMono around presses of the CheckObject button. hashiOchiru starts the bridge collapse,
 * and hashiOchi_after ends it by adding "hashi_Broken", which the setup methods read on later
 * loads. Update depends on the references Start caches.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

public class iroiroMori : MonoBehaviour {
	private GameObject cam_Main;
	private GameObject cam_syukan;
	private string sceneName;
	/// <summary>
	/// Every entry must carry a MeshCollider, because Update fetches it with no null check; an
	/// empty list turns each toggle into a no-op.
	/// </summary>
	public List<GameObject> dokasuMono;
	private GameObject Global_Null;
	private GlobalSet GlobalSetScript;
	/// <summary>
	/// Snapshot of itemUDList.Count taken once in Start; clone_itakire loops up to this count and
	/// does not see items added later.
	/// </summary>
	private int kazu;
	private CheckON CheckONScript;
	private GameObject CursorUI;
	private GameObject PC;
	private PCmove PCmoveScript;
	private string bokoName;
	private Text messageText;
	private GameObject yashiro;
	private GameObject kumo;
	private GameObject kumo01;
	private Material taki1Mat;
	private Material taki2Mat;
	private Material kawaMat;
	private GameObject EVcam01;
	private GameObject PointL1;
	private GameObject PointL2;
	private GameObject PointL3;
	private GameObject PointL4;
	private GameObject PointL5;
	private GameObject PointL6;
	private Light PointL6Light;
	/// <summary>
	/// Light anchor positions: pos01–pos06, pos08 and pos09 match the eight flame positions in
	/// setPtFire, while pos07, pos10 and pos11 are used only as light spots.
	/// </summary>
	private Vector3 pos01;
	private Vector3 pos02;
	private Vector3 pos03;
	private Vector3 pos04;
	private Vector3 pos05;
	private Vector3 pos06;
	private Vector3 pos07;
	private Vector3 pos08;
	private Vector3 pos09;
	private Vector3 pos10;
	private Vector3 pos11;
	/// <summary>
	/// Must be assigned in the inspector, since setPtFire instantiates it eight times with no
	/// check.
	/// </summary>
	public GameObject PT_hono_prfb;
	private GameObject PT_hono1;
	private GameObject PT_hono2;
	private GameObject PT_hono3;
	private GameObject PT_hono4;
	private GameObject PT_hono5;
	private GameObject PT_hono6;
	private GameObject PT_hono7;
	private GameObject PT_hono8;
	private GameObject kabe_Tutorial;
	public GameObject darani_model_prfb;
	public GameObject mokkan_model_00_prfb;
	public GameObject mokkan_model_01_prfb;
	public GameObject itakire_prfb;
	private GameObject itakire;
	private Animator itakireAnimator;
	private GameObject break_temp;
	private Animator HashiAnimator;
	private GameObject hashi_yk_skin;
	private Animator hashiYKskinAnimator;
	private GameObject hashi_yk_model;
	private GameObject kabe_fall_suberi;
	private GameObject kabe_fall_suberi2;
	private GameObject kabe_fall_dead;
	private GameObject kabe_hashi_stop;
	private GameObject kabe_hashi_swich;
	private GameObject Mori_yuka01;
	private GameObject hashi_yokogi;
	private GameObject mori_enkei22;
	/// <summary>
	/// Scratch copy, because Transform.position returns a struct copy: x is changed here and the
	/// whole vector is then assigned back.
	/// </summary>
	private Vector3 enkei22pos;
	private MeshRenderer itakireRend;
	private GameObject Event_SE1;
	private eventSE eventSE1Script;
	private GameObject kemuriMaker;
	private EFkemuri EFkemuriScript;
	private camShake camShakeScript;
	private GameObject camOya;
	private GameObject target;
	private Player player0;

	void Start () {
		player0 = ReInput.players.GetPlayer(0);
		cam_Main=GameObject.Find("cam_Main");
		cam_syukan=GameObject.Find("cam_syukan");
		sceneName = SceneManager.GetActiveScene().name;
		// Scene names not listed here leave all five swap components as they were. Only
		// "Scene_Mori" also touches cam_Main, which OnDestroy later disables again.
		switch(sceneName){
		case "Scene_Mori":
			cam_Main.GetComponent<CamSwapMori>().enabled=true;
			cam_syukan.GetComponent<CamSwapMori>().enabled=true;
			cam_syukan.GetComponent<CamSwapOut>().enabled=false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled=false;
			cam_syukan.GetComponent<CamSwapIN>().enabled=false;
			cam_syukan.GetComponent<CamSwapDou>().enabled=false;
			break;
		case "Scene":
			cam_syukan.GetComponent<CamSwapMori>().enabled=false;
			cam_syukan.GetComponent<CamSwapOut>().enabled=true;
			cam_syukan.GetComponent<CamSwapHnr>().enabled=false;
			cam_syukan.GetComponent<CamSwapIN>().enabled=false;
			cam_syukan.GetComponent<CamSwapDou>().enabled=false;
			break;
		case "Scene_IN":
			cam_syukan.GetComponent<CamSwapMori>().enabled=false;
			cam_syukan.GetComponent<CamSwapOut>().enabled=false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled=false;
			cam_syukan.GetComponent<CamSwapIN>().enabled=true;
			cam_syukan.GetComponent<CamSwapDou>().enabled=false;
			break;
		case "Scene_Hnr":
			cam_syukan.GetComponent<CamSwapMori>().enabled=false;
			cam_syukan.GetComponent<CamSwapOut>().enabled=false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled=true;
			cam_syukan.GetComponent<CamSwapIN>().enabled=false;
			cam_syukan.GetComponent<CamSwapDou>().enabled=false;
			break;
		case "Scene_Dou":
			cam_syukan.GetComponent<CamSwapMori>().enabled=false;
			cam_syukan.GetComponent<CamSwapOut>().enabled=false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled=false;
			cam_syukan.GetComponent<CamSwapIN>().enabled=false;
			cam_syukan.GetComponent<CamSwapDou>().enabled=true;
			break;
		}

		Global_Null=GameObject.Find("Global_Null");
		GlobalSetScript=Global_Null.GetComponent<GlobalSet>();
		kazu=GlobalSetScript.itemUDList.Count;
		CheckONScript=Global_Null.GetComponent<CheckON>();

		GameObject Canvas1=GameObject.Find("Canvas1");
		// Transform.Find is used because it also finds inactive children, which GameObject.Find
		// does not.
		CursorUI=Canvas1.transform.Find("CursorUI").gameObject;

		PC=GameObject.Find("PC");
		PCmoveScript=PC.GetComponent<PCmove>();
		messageText=GameObject.Find("message").GetComponent<Text>();

		yashiro=GameObject.Find("yashiro");

		kumo=GameObject.Find ("kumo");
		kumo01=GameObject.Find ("kumo01");

		GameObject taki1Target = GameObject.Find("taki1");
		// Renderer.material gives this renderer its own material instance, so the offsets set in
		// Update scroll only these three objects.
		taki1Mat = taki1Target.GetComponent<Renderer>().material;
		GameObject taki2Target = GameObject.Find("taki2");
		taki2Mat = taki2Target.GetComponent<Renderer>().material;
		GameObject kawaTarget = GameObject.Find("kawa");
		kawaMat = kawaTarget.GetComponent<Renderer>().material;

		GameObject camTempLegacy = GameObject.Find("camTempLegacy");
		EVcam01=camTempLegacy.transform.Find("EVcam01").gameObject;

		PointL1=GameObject.Find("PointLight1");
		PointL2=GameObject.Find("PointLight2");
		PointL3=GameObject.Find("PointLight3");
		PointL4=GameObject.Find("PointLight4");
		PointL5=GameObject.Find("PointLight5");
		PointL6=GameObject.Find("PointLight6");
		GameObject PointLs=GameObject.Find("PointLights");
		// Recolours the first six children of PointLights, which must have at least six. After
		// "Clear_Boss3" they use the dimmer (0.7, 0.7, 0.53) instead of (0.78, 0.78, 0.59).
		for(int i=0; i<=5; i++){
			if(GlobalSetScript.joutaiList.Contains("Clear_Boss3")==false){
				PointLs.gameObject.transform.GetChild(i).gameObject.GetComponent<Light>().color = new Color(0.78f, 0.78f, 0.59f,1f);
			}else{
				PointLs.gameObject.transform.GetChild(i).gameObject.GetComponent<Light>().color = new Color(0.7f, 0.7f, 0.53f,1f);
			}
		}
		// Cached because Update rewrites this light's colour every frame.
		PointL6Light=PointL6.GetComponent<Light>();

		pos01=new Vector3(-5.078f, 0.269f, 5.458f);
		pos02=new Vector3( 4.769f, 0.305f, 4.806f);
		pos03=new Vector3(13.094f,  0.072f,  77.736f);
		pos04=new Vector3(10.821f, -0.05f,   60.108f);
		pos05=new Vector3(41.88f,   0.202f,  77.649f);
		pos06=new Vector3(41.505f,  0.163f,  59.89f);
		pos07=new Vector3(49.942f,  4.747f,   5.057f);
		pos08=new Vector3( 2.669f,  0.399f,  -6.051f);
		pos09=new Vector3(-11.14f, -0.066f,  52.768f);
		pos10=new Vector3(74.281f,  4.326f,   7.305f);
		pos11=new Vector3(74.281f,  4.326f,   4.388f);

		setPtFire();

		kabe_Tutorial=GameObject.Find("kabe_Tutorial");
		// kabe_Tutorial must be found first, and clone_itakire relies on kazu having been set
		// above.
		kabeTutorialSet();
		clone_kusuri();
		clone_mokkan();
		clone_itakire();

		break_temp=GameObject.Find("break_temp");
		HashiAnimator=break_temp.GetComponent<Animator>();
		hashi_yk_skin=GameObject.Find("hashi_yk_skin");
		hashiYKskinAnimator=hashi_yk_skin.GetComponent<Animator>();
		hashi_yk_model=hashi_yk_skin.transform.Find("hashi_yk_model").gameObject;

		kabe_fall_suberi=GameObject.Find("kabe_fall_suberi");
		kabe_fall_suberi2=GameObject.Find("kabe_fall_suberi2");
		kabe_fall_dead=GameObject.Find("kabe_fall_dead");

		kabe_hashi_stop=GameObject.Find("kabe_hashi_stop");
		kabe_hashi_swich=GameObject.Find("kabe_hashi_swich");
		Mori_yuka01=GameObject.Find("Mori_yuka01");
		hashi_yokogi=GameObject.Find("hashi_yokogi");
		mori_enkei22=GameObject.Find("mori_enkei22");
		// Both setup calls need the animators and objects found just above, so they must stay
		// after these lookups.
		hashiBreakSetUp();
		hashiSkinSetUp();

		Event_SE1=GameObject.Find("Event_SE1");
		eventSE1Script=Event_SE1.GetComponent<eventSE>();
		kemuriMaker=GameObject.Find("kemuriMaker");
		EFkemuriScript=kemuriMaker.GetComponent<EFkemuri>();

		GameObject camShake_temp=GameObject.Find("camShake_temp");
		camShakeScript=camShake_temp.GetComponent<camShake>();

		// Calls blady_ONOFF on every component of Global_Null. With the default SendMessage
		// options, a missing receiver logs an error.
		Global_Null.SendMessage("blady_ONOFF");

		camOya=GameObject.Find("Cam_oya");
		target=GameObject.Find("FollowTarget");
		// Snaps the camera parent onto the follow target so the scene does not open with a camera
		// jump.
		camOya.transform.position=target.transform.position;

		{//BGM
			GameObject IntroerObj=GameObject.Find("BGM_Introer");
			BGMplay Introscript=IntroerObj.GetComponent<BGMplay>();
			GameObject LooperObj=GameObject.Find("BGM_Looper");
			BGMloop Loopscript=LooperObj.GetComponent<BGMloop>();
				
			int Ishidan = 0;
		
			// Trace: with "Battle_Boss0" nothing plays. Otherwise EVcamfrag 101 starts the kaze
			// pair; else "OpeningRT" stops the looper; else a missing "Tutorial_Fix" starts kaze;
			// else a missing "Clear_Boss3" starts atuilt. With all these flags set, no track is
			// started here.
			if(GlobalSetScript.joutaiList.Contains("Battle_Boss0")==false){
				if(GlobalSetScript.EVcamfrag==101){
					Introscript.BGMintro("BGM_kaze1","BGM_kaze2",Ishidan,0.23f);
				}else{
					if(GlobalSetScript.joutaiList.Contains("OpeningRT")){
						Loopscript.BGMstop();
					}else{
						if(GlobalSetScript.joutaiList.Contains("Tutorial_Fix")==false){//初チェック
							Introscript.BGMintro("BGM_kaze1","BGM_kaze2",Ishidan,0.23f);
						}else{
							if(GlobalSetScript.joutaiList.Contains("Clear_Boss3")==false){
								Introscript.BGMintro("BGM_atuilt1","BGM_atuilt2",Ishidan,0.23f);
							}
						}
					}
				}
			}
		}

		// Cleared after the BGM choice, so the value 101 affects only this Start, and Update's
		// 1000 check sees 0 until something else sets it.
		GlobalSetScript.EVcamfrag=0;

	}
	void Update () {

		// Each case moves the six lights to one group of anchors. A surface name that is not
		// listed leaves them where they were last placed; for example, standing on "tani" puts
		// them at pos03–pos07 and pos09.
		bokoName=PCmoveScript.bokoName;
		switch(bokoName){
		case "Mori_yuka00":
			PointL1.transform.position=pos01;
			PointL2.transform.position=pos02;
			PointL3.transform.position=pos03;
			PointL4.transform.position=pos04;
			PointL5.transform.position=pos08;
			PointL6.transform.position=pos09;
			enkei22pos=mori_enkei22.transform.position;
			// mori_enkei22 moves to x 16.55386 only while NowPlayRT is 13 or 24, and to x 19
			// otherwise.
			if(GlobalSetScript.NowPlayRT!=13&&GlobalSetScript.NowPlayRT!=24){
				enkei22pos.x=19f;
			}else{
				enkei22pos.x=16.55386f;
			}
			mori_enkei22.transform.position=enkei22pos;
			// Vector3.Distance is the full 3D distance, height included. At 1.0 units from the
			// camera parent the shrine mesh is hidden; at 1.3 it is shown.
			float horizontalDistance00=Vector3.Distance(yashiro.transform.position,camOya.transform.position);
			if(horizontalDistance00>1.2f){
				yashiro.GetComponent<MeshRenderer>().enabled=true;
			}else{
				yashiro.GetComponent<MeshRenderer>().enabled=false;
			}
			break;
		case "doman":	//湾内は灯篭エリア5に被せるよ
		case "seman":
			PointL1.transform.position=pos01;
			PointL2.transform.position=pos02;
			PointL3.transform.position=pos03;
			PointL4.transform.position=pos04;
			PointL5.transform.position=pos08;
			PointL6.transform.position=pos09;

			enkei22pos=mori_enkei22.transform.position;
			if(GlobalSetScript.NowPlayRT!=13&&GlobalSetScript.NowPlayRT!=24){
				enkei22pos.x=19f;
			}else{
				enkei22pos.x=16.55386f;
			}
			mori_enkei22.transform.position=enkei22pos;
			// On these surfaces the shrine is always shown, with no distance test.
			yashiro.GetComponent<MeshRenderer>().enabled=true;
			break;
		case "Mori_yuka01":
		case "Mori_yuka02":
		case "kabe_hashi_swich":
		case "kabe_fall_dead":
		case "kabe_fall_suberi":
		case "kabe_fall_suberi2":
		case "hashi_yk_model":
		case "tsuribashi_01":
		case "tsuribashi_02":
		case "tsuribashi_03":
		case "tsuribashi_04":
		case "tsuribashi_05":
		case "tsuribashi_06":
		case "tani"://崖下はエリア2に被せるよ
			PointL1.transform.position=pos03;
			PointL2.transform.position=pos04;
			PointL3.transform.position=pos05;
			PointL4.transform.position=pos06;
			PointL5.transform.position=pos07;
			PointL6.transform.position=pos09;
			enkei22pos=mori_enkei22.transform.position;
			enkei22pos.x=16.55386f;
			mori_enkei22.transform.position=enkei22pos;
			break;
		case "itakire":
			// Before "Ita_Used", this surface uses the first anchor group and x 19; after it, the
			// cliff group and x 16.55386.
			if(GlobalSetScript.joutaiList.Contains("Ita_Used")==false){
				PointL1.transform.position=pos01;
				PointL2.transform.position=pos02;
				PointL3.transform.position=pos03;
				PointL4.transform.position=pos04;
				PointL5.transform.position=pos08;
				PointL6.transform.position=pos09;
				enkei22pos=mori_enkei22.transform.position;
				enkei22pos.x=19f;
				mori_enkei22.transform.position=enkei22pos;
			}else{
				PointL1.transform.position=pos03;
				PointL2.transform.position=pos04;
				PointL3.transform.position=pos05;
				PointL4.transform.position=pos06;
				PointL5.transform.position=pos07;
				PointL6.transform.position=pos09;
				enkei22pos=mori_enkei22.transform.position;
				enkei22pos.x=16.55386f;
				mori_enkei22.transform.position=enkei22pos;
			}
			break;
		case "Mori_yuka03":
			PointL1.transform.position=pos05;
			PointL2.transform.position=pos06;
			PointL3.transform.position=pos07;
			PointL4.transform.position=pos09;
			PointL5.transform.position=pos10;
			PointL6.transform.position=pos11;
			enkei22pos=mori_enkei22.transform.position;
			enkei22pos.x=16.55386f;
			mori_enkei22.transform.position=enkei22pos;
			break;
		}
		// In event-camera mode 1000, PointL6 follows EVcam01 and is bright only when NowPlayRT is
		// 24 or 100. Any other mode sets the default colour every frame, so Start's colour for
		// this light does not last.
		if(GlobalSetScript.EVcamfrag==1000){
			PointL6.transform.position=EVcam01.transform.position;
			if(GlobalSetScript.NowPlayRT==24||GlobalSetScript.NowPlayRT==100){//EDのとき
				PointL6Light.color = new Color(0.7f, 0.7f, 0.53f,1f);;
			}else{
				PointL6Light.color = new Color(0.15f, 0.15f, 0.14f,1f);;
			}
		}else{
			PointL6Light.color = new Color(0.78f, 0.78f, 0.59f,1f);
		}

		// Rotate takes degrees, and deltaTime makes the spin frame-rate independent: kumo turns
		// 1.5°/s and kumo01 3°/s, both negative about z.
		kumo.transform.Rotate( 0,0,-1.5f*Time.deltaTime);
		kumo01.transform.Rotate( 0,0,-3f*Time.deltaTime);
			
		// Offsets come from absolute Time.time rather than accumulation. After 10 s, taki1 is at
		// 1.2, taki2 at 1.4 and kawa at 0.7.
		float offset = Time.time * 0.12f;
		taki1Mat.mainTextureOffset = new Vector2(0, offset);
		float offset2 = Time.time * 0.14f;
		taki2Mat.mainTextureOffset = new Vector2(0, offset2);
		float offset3 = Time.time * 0.07f;
		kawaMat.mainTextureOffset = new Vector2(0, offset3);
			
		// Once the bridge is broken these animators are left alone. itakireAnimator is touched
		// only under "Ita_Used", the case in which clone_itakire enabled it.
		if(GlobalSetScript.joutaiList.Contains("hashi_Broken")==false){
			if(messageText.text!=string.Empty){
				HashiAnimator.speed=0;
				hashiYKskinAnimator.speed=0;
				if(GlobalSetScript.joutaiList.Contains("Ita_Used")){
					itakireAnimator.speed=0;
				}
			}else{
				HashiAnimator.speed=1;
				hashiYKskinAnimator.speed=1;
				if(GlobalSetScript.joutaiList.Contains("Ita_Used")){
					itakireAnimator.speed=1;
				}
			}
		}
			
//演出時とかでチェックマーク出てないのにoff設定してしまった場合用on設定
		if(player0.GetButton("CheckObject")&&messageText.text!=string.Empty){
			// This runs before the cursor bounds check, so colliders are restored even when the
			// pointer is outside the play area.
			foreach(GameObject object1 in dokasuMono){
				object1.GetComponent<MeshCollider>().enabled=true;
			}
		}
		if(player0.GetButtonUp("CheckObject")){
			foreach(GameObject object1 in dokasuMono){
				object1.GetComponent<MeshCollider>().enabled=true;
			}
		}
			
			
		// With JimaeFrag false the mouse position is tested, otherwise CursorUI's position. The
		// point must lie strictly inside 7.1875%–72.96875% of the width and 9.72%–97.77% of the
		// height; on a 1280-wide screen that is x from 92 to 934.
		if(GlobalSetScript.JimaeFrag==false){
			if(Input.mousePosition.x <=(0.071875f*Screen.width)||Input.mousePosition.x >=(0.7296875f*Screen.width)){
				return;
			}
			if(Input.mousePosition.y <=(0.0972f*Screen.height)||Input.mousePosition.y >=(0.9777f*Screen.height)){
				return;
			}
		}
		else{
			if(CursorUI.transform.position.x <=(0.071875f*Screen.width)||CursorUI.transform.position.x >=(0.7296875f*Screen.width)){
				return;
			}
			if(CursorUI.transform.position.y <=(0.0972f*Screen.height)||CursorUI.transform.position.y >=(0.9777f*Screen.height)){
				return;
			}
		}

		// While "crickCanNot" is present, presses never disable the colliders.
		if(GlobalSetScript.joutaiList.Contains("crickCanNot")){
			return;
		}
		// On the frame of the press, GetButton is also true, so if a message is already showing,
		// the block below turns the colliders straight back on. Disabling must come before
		// re-enabling for that to work.
		if(player0.GetButtonDown("CheckObject")){
			foreach(GameObject object1 in dokasuMono){
				object1.GetComponent<MeshCollider>().enabled=false;
			}
		}
//60フレームで1フレ動くと1セット消えちゃう
		if(player0.GetButton("CheckObject")&&messageText.text!=string.Empty){
			foreach(GameObject object1 in dokasuMono){
				object1.GetComponent<MeshCollider>().enabled=true;
			}
		}
		if(player0.GetButtonUp("CheckObject")){
			foreach(GameObject object1 in dokasuMono){
				object1.GetComponent<MeshCollider>().enabled=true;
			}
		}
	}

	/// <summary>
	/// The clones get the suffixes 1–8 so each has its own name instead of the "(Clone)" name
	/// Instantiate gives.
	/// </summary>
	void setPtFire(){
		PT_hono1=Instantiate(PT_hono_prfb);
		PT_hono1.name=PT_hono_prfb.name+"1";

		PT_hono2=Instantiate(PT_hono_prfb);
		PT_hono2.name=PT_hono_prfb.name+"2";

		PT_hono3=Instantiate(PT_hono_prfb);
		PT_hono3.name=PT_hono_prfb.name+"3";

		PT_hono4=Instantiate(PT_hono_prfb);
		PT_hono4.name=PT_hono_prfb.name+"4";

		PT_hono5=Instantiate(PT_hono_prfb);
		PT_hono5.name=PT_hono_prfb.name+"5";

		PT_hono6=Instantiate(PT_hono_prfb);
		PT_hono6.name=PT_hono_prfb.name+"6";

		PT_hono7=Instantiate(PT_hono_prfb);
		PT_hono7.name=PT_hono_prfb.name+"7";

		PT_hono8=Instantiate(PT_hono_prfb);
		PT_hono8.name=PT_hono_prfb.name+"8";


		// These positions equal light anchors pos01–pos06, pos08 and pos09 in that order.
		PT_hono1.transform.position=new Vector3(-5.078f, 0.269f, 5.458f);
		PT_hono2.transform.position=new Vector3( 4.769f, 0.305f, 4.806f);
		PT_hono3.transform.position=new Vector3(13.094f,  0.072f,  77.736f);
		PT_hono4.transform.position=new Vector3(10.821f, -0.05f,   60.108f);
		PT_hono5.transform.position=new Vector3(41.88f,   0.202f,  77.649f);
		PT_hono6.transform.position=new Vector3(41.505f,  0.163f,  59.89f);
		PT_hono7.transform.position=new Vector3( 2.669f,  0.399f,  -6.051f);
		PT_hono8.transform.position=new Vector3(-11.14f, -0.066f,  52.768f);


	}
	/// <summary>
	/// Either flag hides the wall for good. With "Tutorial_Fix", the first three children, which
	/// must exist, become convex triggers; convex is set first because Unity needs a convex
	/// MeshCollider for a trigger.
	/// </summary>
	void kabeTutorialSet(){
		if(GlobalSetScript.joutaiList.Contains("Battle_Boss0")||GlobalSetScript.joutaiList.Contains("hashi_Broken")){
			kabe_Tutorial.SetActive(false);
			return;
		}
		bool canLoot=(GlobalSetScript.joutaiList.Contains("Tutorial_Fix"));
		if(canLoot){
			for(int i=0;i<=2;i++){
				GameObject nafudaObject1=kabe_Tutorial.gameObject.transform.GetChild(i).gameObject;
				nafudaObject1.GetComponent<MeshCollider>().convex=true;
				nafudaObject1.GetComponent<MeshCollider>().isTrigger=true;
			}
		}
	}
	/// <summary>
	/// Hiding the wall first means later calls return at once, so the sign is shown at most once
	/// per load. A LangN outside 0–3 hides the wall but shows no sign.
	/// </summary>
	void nafuda01hyouji(){
		if(kabe_Tutorial.activeSelf==false){
			return;
		}else{
			kabe_Tutorial.SetActive(false);
		}
		switch(GlobalSetScript.LangN){
		case 0:
			CheckONScript.nafudahyouji("nafuda_01");
			break;
		case 1:
			CheckONScript.nafudahyouji("nafuda_01_E");
			break;
		case 2:
			CheckONScript.nafudahyouji("nafuda_01_H");
			break;
		case 3:
			CheckONScript.nafudahyouji("nafuda_01_C");
			break;
		}
	}
	/// <summary>
	/// Spawned only while "kusuriGet_0" is missing; the name is reset so it loses Instantiate's
	/// "(Clone)" suffix.
	/// </summary>
	void clone_kusuri(){
		if(GlobalSetScript.joutaiList.Contains("kusuriGet_0")==false){
			GameObject darani_model=Instantiate(darani_model_prfb);
			darani_model.name=darani_model_prfb.name;
		}
	}
	/// <summary>
	/// The two checks are independent: "mokkanGet_0" controls model_01 and "mokkanGet_6" controls
	/// model_00.
	/// </summary>
	void clone_mokkan(){
		if(GlobalSetScript.joutaiList.Contains("mokkanGet_0")==false){
			GameObject mokkan1=Instantiate(mokkan_model_01_prfb);
			mokkan1.name=mokkan_model_01_prfb.name;
		}
		if(GlobalSetScript.joutaiList.Contains("mokkanGet_6")==false){
			GameObject mokkan2=Instantiate(mokkan_model_00_prfb);
			mokkan2.name=mokkan_model_00_prfb.name;
		}
	}
	/// <summary>
	/// After the bridge breaks, no board is made, so itakire, itakireRend and itakireAnimator stay
	/// null.
	/// </summary>
	void clone_itakire(){
		if(GlobalSetScript.joutaiList.Contains("hashi_Broken"))
		{
			return;
		}
		itakire=Instantiate(itakire_prfb);
		itakire.name=itakire_prfb.name;
		itakireRend=itakire.GetComponent<MeshRenderer>();
		// sharedMaterial changes the asset every renderer of that material uses, not just this
		// clone; OnDestroy sets this tan colour back.
		itakireRend.sharedMaterial.SetColor ("_Color",new Color(0.78f, 0.63f, 0.43f));
		itakireAnimator=itakire.GetComponent<Animator>();

		if(GlobalSetScript.joutaiList.Contains("Ita_Used")==false){
			itakireAnimator.enabled=false;
			itakire.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
			// Before use, the board is hidden if any itemUDList entry has "itakire" at index 1, as
			// when it is already held.
			for(int i=0;i<kazu;i++){
				if(GlobalSetScript.itemUDList[i][1]=="itakire"){
					itakire.SetActive(false);
				}
			}
		}
		else{
			itakireAnimator.enabled=true;
			// Once used, the board turns blue and gets itakirePropatyChange. Its animator is
			// enabled only in this branch.
			itakireRend.sharedMaterial.SetColor ("_Color",new Color(0.31f, 0.31f, 0.66f));
			itakire.SendMessage("itakirePropatyChange");
		}

	}
	/// <summary>
	/// Without "OpeningRT", both objects are hidden; they must be active at Start or
	/// GameObject.Find returns null.
	/// </summary>
	void hashiBreakSetUp(){
		if(GlobalSetScript.joutaiList.Contains("OpeningRT")==false)
		{
			GameObject tsuribashi_07=GameObject.Find("tsuribashi_07");
			tsuribashi_07.SetActive(false);

			GameObject hashiYureTemp=GameObject.Find("hashiyure_temp_RT_07");
			hashiYureTemp.SetActive(false);
		}
		if(GlobalSetScript.joutaiList.Contains("hashi_Broken")){
			kabe_fall_suberi.SetActive(false);
			kabe_fall_suberi2.SetActive(false);
			kabe_fall_dead.SetActive(false);

			kabe_hashi_swich.SetActive(false);
			hashi_yokogi.SetActive(false);
			// The broken layout hides the fall walls, switch and crossbeam, moves the stop wall,
			// and sets the bridge animator state to 1.
			kabe_hashi_stop.transform.position=new Vector3(34.95f,-1.18f,68.714f);

			HashiAnimator.SetInteger("hashiNow",1);
		}else{
			if(GlobalSetScript.joutaiList.Contains("Ita_Used")){
				// A used board without a break removes the stop wall's collider and moves it to
				// the same spot as the broken layout.
				kabe_hashi_stop.GetComponent<MeshCollider>().enabled=false;
				kabe_hashi_stop.transform.position=new Vector3(34.95f,-1.18f,68.714f);
			}
		}
	}
	/// <summary>
	/// Acts only after the break, sending the same model message that hashiOchi_after sends.
	/// </summary>
	void hashiSkinSetUp(){
		if(GlobalSetScript.joutaiList.Contains("hashi_Broken")){
			hashiYKskinAnimator.SetInteger("hsYKskinNow",1);
			hashi_yk_model.SendMessage("hashiYKmodelPropatyChange");
		}
	}
	/// <summary>
	/// Needs itakireAnimator, which exists only if "hashi_Broken" was absent at load. In order, the
	/// steps swap floors for slide walls, shake the camera at the player's position, fire three
	/// break triggers, play the sound at 0.59 and spawn smoke of size 5 at a fixed point.
	/// </summary>
	void hashiOchiru(){//Itakire.csで呼ばれている
	CheckONScript.otherKesu_sashizu9();
		kabe_hashi_swich.transform.position=new Vector3(35.6f,-1.42f,68.71f);

		Mori_yuka01.SetActive(false);
		hashi_yokogi.SetActive(false);

		hashi_yk_model.GetComponent<MeshCollider>().enabled=false;
		kabe_fall_suberi.GetComponent<MeshCollider>().enabled=true;
		kabe_fall_suberi2.GetComponent<MeshCollider>().enabled=true;

		Vector3 Camtarget=PC.transform.position;
		camShakeScript.camShake_ON(Camtarget,1);


		hashiYKskinAnimator.SetTrigger("hsYKskinGoBreak");
		HashiAnimator.SetTrigger("hashiGoBreak");

		itakireAnimator.SetTrigger("itakireGoBreak");
		eventSE1Script.playSE_EV("NoLayer","SE_hashi_Break",0.59f);

		string kemuri="hs_break_Kemuri1";
		Vector3 kemuriPos= new Vector3(24.105f, -1.604f, 68.713f);
		float kemuriMAG=5;
		EFkemuriScript.cloneKemuri(kemuri,kemuriPos,kemuriMAG);


	}
	/// <summary>
	/// Recording "hashi_Broken" makes the next Start take the broken branches. List.Add does not
	/// check for an existing entry, so a second call adds it twice.
	/// </summary>
	public void hashiOchi_after(){//hsYKskinGoBreakから途中もあり
		kabe_fall_suberi.GetComponent<MeshCollider>().enabled=false;
		kabe_fall_suberi2.GetComponent<MeshCollider>().enabled=false;
		itakire.SetActive(false);

		GlobalSetScript.joutaiList.Add("hashi_Broken");
		hashi_yk_model.SendMessage("hashiYKmodelPropatyChange");
	}
	/// <summary>
	/// Re-enables the bridge model collider that hashiOchiru turned off, and the stop-wall collider
	/// that hashiBreakSetUp turns off after the board is used.
	/// </summary>
	void hashiCanNotBack(){
		kabe_hashi_swich.SetActive(false);

		hashi_yk_model.GetComponent<MeshCollider>().enabled=true;
		kabe_hashi_stop.GetComponent<MeshCollider>().enabled=true;
	}

	/// <summary>
	/// Each camera is looked up again before the cached reference is used, because it may already
	/// be gone during teardown.
	/// </summary>
	void OnDestroy(){

		if(sceneName=="Scene_Mori"){
			if(GameObject.Find("cam_Main")!=null){
				cam_Main.GetComponent<CamSwapMori>().enabled=false;
			}
			if(GameObject.Find("cam_syukan")!=null){
				cam_syukan.GetComponent<CamSwapMori>().enabled=false;
			}
		}
		
		// Each itemUDList entry whose index 1 is not "itakire" writes the same tan colour again,
		// so one such entry is enough. An empty list leaves the shared material at whatever colour
		// it has.
		if(GameObject.Find("itakire")!=null&&GlobalSetScript.joutaiList.Contains("hashi_Broken")==false){//戻りタグ付き一時シーン用
			for(int i=0;i<GlobalSetScript.itemUDList.Count;i++){//ロスト停止中
				if(GlobalSetScript.itemUDList[i][1]!="itakire"){
					itakireRend.sharedMaterial.SetColor ("_Color",new Color(0.78f, 0.63f, 0.43f));
				}
			}
		}
	}

}
