/*
 * Rebuilds the interior scene from saved progress and then keeps its lights and a few effects
 * matched to where the player is. Start turns on the camera-swap component for the active scene
 * and caches scene objects. It then runs a fixed sequence of setup calls that read GlobalSet's
 * joutaiList flags, itemUDList entries, clockList angles and EVcamfrag, and hide, move or
 * instantiate props to match. Each frame, Update copies PCmove's bokoName and places
 * PointL1–PointL5 from a table of fixed positions. It also turns the MeshColliders in dokasuMono
 * off and on around the CheckObject button. EVcamfrag is shared with other components: it is read
 * and written here, and Start resets it to 0 at the end unless "syukan_Manual" is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

/// <summary>
/// A MonoBehaviour with no public entry point that must be called first: Start does all the setup,
/// and the public methods let other components re-run single steps, such as kabe_hashigo1_Set or
/// cloneDB_rope, after a flag changes.
/// </summary>
public class iroiroIN : MonoBehaviour
{
	/// <summary>
	/// cam_Main and cam_syukan are found by name in Start; OnDestroy reaches their CamSwapIN
	/// components again when the scene is left.
	/// </summary>
	GameObject cam_Main;
	GameObject cam_syukan;
	/// <summary>
	/// Scene name captured in Start. OnDestroy uses it so that only Scene_IN undoes the extra
	/// CamSwapIN enabling.
	/// </summary>
	string sceneName;
	//
	public List<GameObject> dokasuMono = new List<GameObject>();
	//
	GameObject Global_Null;
	/// <summary>
	/// GlobalSet holds the progress state every setup method reads: joutaiList (string flags),
	/// itemUDList (rows whose element 1 is an item name), clockList, EVcamfrag, LangN, NowPlayRT
	/// and JimaeFrag.
	/// </summary>
	GlobalSet GlobalSetScript;
	/// <summary>
	/// Count of itemUDList rows, taken once in Start. Every item-name loop in the clone methods
	/// stops at this count, so rows added later in the scene are not seen by them.
	/// </summary>
	int kazu;
	Image fadePanel;
	Text messageText;
	Obj_kouka Obj_koukaScript;
	CheckON CheckONScript;
	/// <summary>
	/// Used in place of the mouse position in Update's screen-edge test when GlobalSet.JimaeFrag is
	/// true.
	/// </summary>
	GameObject CursorUI;
	//
	GameObject PC;
	PCmove PCmoveScript;
	Animator animatorPC;
	CharacterController controller;
	/// <summary>
	/// Room or trigger name reported by PCmove, copied at the top of every Update. LateUpdate reads
	/// the value from that frame.
	/// </summary>
	string bokoName;
	//
	GameObject EVcam01;
	/// <summary>
	/// PointL1–PointL5 are repositioned every frame from the pos table. PointL6 is handled
	/// separately and is only moved by the EVcamfrag 1000 check.
	/// </summary>
	GameObject PointL1;
	GameObject PointL2;
	GameObject PointL3;
	GameObject PointL4;
	GameObject PointL5;
	GameObject PointL6;
	/// <summary>
	/// Cached Light components. The soutaiIDOU branch of Update mostly calls
	/// GetComponent&lt;Light&gt;() again on the same objects instead, which reaches the same
	/// components.
	/// </summary>
	Light PointL1Light;
	Light PointL2Light;
	Light PointL3Light;
	Light PointL4Light;
	Light PointL5Light;
	Light PointL6Light;

	/// <summary>
	/// Light positions filled in Start. pos00 sits at (0, 100, 0); a room that needs fewer than
	/// five lights sends the unused ones there.
	/// </summary>
	Vector3 pos00;
	Vector3 pos01;
	Vector3 pos02;
	Vector3 pos03;
	Vector3 pos04;
	Vector3 pos05;
	Vector3 pos06;
	Vector3 pos07;
	Vector3 pos08;
	Vector3 pos09;
	Vector3 pos10;
	Vector3 pos11;
	Vector3 pos12;
	Vector3 pos13;
	Vector3 pos14;
	Vector3 pos15;
	Vector3 pos16;
	Vector3 pos17;
	Vector3 pos18;
	Vector3 pos19;
	Vector3 pos20;
	Vector3 pos21;
	Vector3 pos22;
	Vector3 pos23;
	Vector3 pos24;
	Vector3 pos25;
	Vector3 pos26;
	Vector3 pos27;
	Vector3 pos28;
	Vector3 pos29;
	Vector3 pos30;
	Vector3 pos31;
	Vector3 pos32;
	Vector3 pos33;
	Vector3 pos34;
	Vector3 pos35;
	Vector3 pos36;
	Vector3 pos37;
	/// <summary>
	/// Second light spot used together with pos16 in the IN_yk1B05 room and in the lower save_Zone
	/// case of doman/seman.
	/// </summary>
	Vector3 pos16b;
	//
	GameObject camOya;
	GameObject target;
	SaveLoad SaveLoadScript;
		GameObject Scene_IN;
		GameObject save_Zone;
		GameObject tenugui;
		GameObject handon_1;
		GameObject hashigo_1;
		GameObject denwa;
		Material furomizuMat;
		//
		bool clock0_OK;
		bool clock1_OK;
		bool clock2_OK;
	//
	public GameObject kabe_katsugiK1_prfb;
	public GameObject kabe_katsugiK2_prfb;
	public GameObject kabe_hondana_prfb;
	public GameObject kabe_hondana2_prfb;
	public GameObject kabe_hondana3_prfb;
	public GameObject kabe_hashigo1_prfb;
	public GameObject kabe_gl_ro_prfb;
	public GameObject kabe_himei_prfb;
	/// <summary>
	/// Instance kept so toHimei can destroy it. It stays unassigned when cloneKBhimei returns early
	/// on any of its four jocyu flags.
	/// </summary>
	GameObject kabe_himei;
	public GameObject kabe_jc_down_prfb;
	public GameObject col_hakokai1_u_prfb;
	public GameObject col_hakokai1_d_prfb;
	public GameObject col_hakokai2_u_prfb;
	public GameObject col_hakokai2_d_prfb;
	public GameObject col_kaidan3_u_prfb;
	public GameObject col_kaidan3_d_prfb;
	public GameObject col_kaidan4_u_prfb;
	public GameObject col_kaidan4_d_prfb;
	public GameObject key_G_prfb;
	public GameObject key_S_prfb;
	public GameObject rope_pose_prfb;
	public GameObject futon_ori_1_prfb;
	public GameObject makura_1_prfb;
	public GameObject futon_prfb;
	public GameObject futon_ori_2_prfb;
	public GameObject makura_2_prfb;
		public GameObject db_bed1_prfb;
		public GameObject db_bed2_prfb;
	public GameObject oke_put_prfb;
		public GameObject db_oke_prfb;
		public GameObject db_oke1_prfb;
		public GameObject db_oke2_prfb;
	public GameObject tenugui_put_prfb;
	public GameObject db_denwa_prfb;
	/// <summary>
	/// db_denwa and its collider are assigned only when "kaiga_Moved" is absent. Update's IN_yk1F06
	/// case checks the same flag before it touches bd_denwaCol.
	/// </summary>
	GameObject db_denwa;
	MeshCollider bd_denwaCol;
	public GameObject db_hander_prfb;
	public GameObject temochi_handle_prfb;
	/// <summary>
	/// Assigned by cloneTemochi_handle. cloneHikari7 parents its effect to it under the same
	/// "handle_Set" absent condition, so that call must come first.
	/// </summary>
	GameObject temochi_handle;
	public GameObject db_door_kia1_prfb;
	public GameObject db_door_kia2_prfb;
	public GameObject db_door_1F_prfb;
	public GameObject db_door_ki2a_prfb;
	public GameObject db_door_tetsu_prfb;
	public GameObject db_kaidan_2_prfb;
	public GameObject db_kassha_prfb;
	public GameObject db_rope_prfb;
	public GameObject db_kinko_prfb;
	public GameObject db_hondana01_prfb;
	public GameObject db_hondana02_prfb;
	public GameObject db_hondana03_prfb;
	public GameObject db_hondana04_prfb;
	public GameObject db_hondana05_prfb;
	public GameObject db_hondana06_prfb;
	public GameObject db_hondana07_prfb;
	public GameObject db_hondana08_prfb;
	public GameObject db_hondana09_prfb;
	public GameObject db_hondana10_prfb;
	public GameObject db_hondana11_prfb;
	public GameObject db_hondana12_prfb;
	public GameObject db_kamondai_prfb;
	/// <summary>
	/// Last kamondai clone created by cloneDB_kamondai, on whichever branch made it.
	/// </summary>
	GameObject db_kamondai;
	public GameObject db_kubomi_prfb;
	public GameObject db_lever1F_prfb;
	public GameObject db_lever2F_prfb;
	public GameObject db_jikuura_prfb;
	public GameObject db_door_2FbIN_prfb;
	public GameObject kamonita_prfb;
	public GameObject hari_L1_prfb;
	public GameObject hari_L2_prfb;
	public GameObject hari_L3_prfb;
	public GameObject hari_S1_prfb;
	public GameObject hari_S2_prfb;
	public GameObject hari_S3_prfb;
	public GameObject db_clock1_prfb;
	public GameObject db_clock2_prfb;
	public GameObject db_clock3_prfb;
	public GameObject db_kusuri_1_prfb;
	public GameObject db_kusuri_2_prfb;
	public GameObject db_kusuri_9_prfb;
	public GameObject db_kusuri_3_prfb;
	public GameObject db_kusuri_7_prfb;
	public GameObject db_mokkan_1_prfb;
	public GameObject db_mokkan_14_prfb;
	public GameObject db_mokkan_2_prfb;
	public GameObject db_mokkan_10_prfb;
	public GameObject db_mokkan_3_prfb;
	public GameObject db_mokkan_11_prfb;
	public GameObject db_omamori_prfb;
	public GameObject db_ocha2_prfb;
	public GameObject db_okama1_prfb;
	public GameObject db_okama2_prfb;
	public GameObject kusabiIN_prfb;
	public GameObject ef_hikari4_prfb;
	public GameObject ef_hikari5_prfb;
	public GameObject ef_hikari6_prfb;
	public GameObject ef_hikari7_prfb;
	public GameObject rp_prfb;
		public GameObject sora_prfb;
		/// <summary>
		/// sora and its children kumo, kumo01 and enkei exist only after soraMake_IN. Update
		/// rotates the two cloud objects and LateUpdate moves enkei while "kaidan2_Down" is set and
		/// bokoName is IN_yk3F.
		/// </summary>
		GameObject sora;
		GameObject kumo;
		GameObject kumo01;
		GameObject enkei;
		/// <summary>
		/// Textures for the harifuda notices, chosen by LangN 1, 2 and 3 in moroSet_IN.
		/// </summary>
		public Texture dm_harifuda_E;
		public Texture dm_harifuda_H;
		public Texture dm_harifuda_C;
	/// <summary>
	/// Rewired player 0. Its "CheckObject" action drives the dokasuMono collider toggling in
	/// Update.
	/// </summary>
	Player player0;


	// Use this for initialization
	void Start()
	{
		// Rewired's ReInput must be ready before this component starts, because the player is
		// fetched once here and reused every frame.
		player0 = ReInput.players.GetPlayer(0);
		//
		cam_Main = GameObject.Find("cam_Main");
		cam_syukan = GameObject.Find("cam_syukan");
		// Exactly one CamSwap component on cam_syukan is enabled for each listed scene name. Any
		// other scene name leaves all five as they were.
		sceneName = SceneManager.GetActiveScene().name;
		switch(sceneName){
		case "Scene_Mori":
			cam_syukan.GetComponent<CamSwapMori>().enabled = true;
			cam_syukan.GetComponent<CamSwapOut>().enabled = false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
			cam_syukan.GetComponent<CamSwapIN>().enabled = false;
			cam_syukan.GetComponent<CamSwapDou>().enabled = false;
			break;
		case "Scene":
			cam_syukan.GetComponent<CamSwapMori>().enabled = false;
			cam_syukan.GetComponent<CamSwapOut>().enabled = true;
			cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
			cam_syukan.GetComponent<CamSwapIN>().enabled = false;
			cam_syukan.GetComponent<CamSwapDou>().enabled = false;
			break;
		case "Scene_IN":
			cam_syukan.GetComponent<CamSwapMori>().enabled = false;
			cam_syukan.GetComponent<CamSwapOut>().enabled = false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
			cam_syukan.GetComponent<CamSwapIN>().enabled = true;
			// Scene_IN is the only case that also enables the component on cam_Main. OnDestroy
			// turns both off again for this scene alone.
			cam_Main.GetComponent<CamSwapIN>().enabled = true;
			cam_syukan.GetComponent<CamSwapDou>().enabled = false;
			break;
		case "Scene_Hnr":
			cam_syukan.GetComponent<CamSwapMori>().enabled = false;
			cam_syukan.GetComponent<CamSwapOut>().enabled = false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled = true;
			cam_syukan.GetComponent<CamSwapIN>().enabled = false;
			cam_syukan.GetComponent<CamSwapDou>().enabled = false;
			break;
		case "Scene_Dou":
			cam_syukan.GetComponent<CamSwapMori>().enabled = false;
			cam_syukan.GetComponent<CamSwapOut>().enabled = false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
			cam_syukan.GetComponent<CamSwapIN>().enabled = false;
			cam_syukan.GetComponent<CamSwapDou>().enabled = true;
			break;
		}
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		//
		kazu = GlobalSetScript.itemUDList.Count;
		//
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		// fadePanel's alpha gates IN_BGM_start, and a non-empty messageText changes how
		// CheckObject treats dokasuMono colliders.
		messageText = GameObject.Find("message").GetComponent<Text>();
		Obj_koukaScript = Global_Null.GetComponent<Obj_kouka>();
		CheckONScript = Global_Null.GetComponent<CheckON>();
		GameObject Canvas1 = GameObject.Find("Canvas1");
		// Transform.Find searches only direct children and also finds inactive ones, so CursorUI
		// must be an immediate child of Canvas1.
		CursorUI = Canvas1.transform.Find("CursorUI").gameObject;
		//
		PC = GameObject.Find("PC");
		// The PC object supplies bokoName each frame, the Animator toHimei resets and the
		// CharacterController toHimei disables.
		PCmoveScript = PC.GetComponent<PCmove>();
		animatorPC = PC.GetComponentInChildren<Animator>();
		controller = PC.GetComponent<CharacterController>();
		//
		GameObject camTempLegacy = GameObject.Find("camTempLegacy");
		// EVcam01 is looked up under camTempLegacy with Transform.Find because GameObject.Find
		// only returns active objects.
		EVcam01 = camTempLegacy.transform.Find("EVcam01").gameObject;
		PointL1 = GameObject.Find("PointLight1");
		PointL2 = GameObject.Find("PointLight2");
		PointL3 = GameObject.Find("PointLight3");
		PointL4 = GameObject.Find("PointLight4");
		PointL5 = GameObject.Find("PointLight5");
		PointL6 = GameObject.Find("PointLight6");
		GameObject PointLights = GameObject.Find("PointLights");
		// Sets the first six children of PointLights to the same warm base colour (0.78, 0.78,
		// 0.59). Update restores PointL6 to this colour whenever EVcamfrag is not 1000.
		for(int i = 0;i<=5;i++){
			PointLights.gameObject.transform.GetChild(i).gameObject.GetComponent<Light>().color = new Color(0.78f, 0.78f, 0.59f ,1);
		}
		// Lights are cached after the colour loop. The loop works through child indices rather
		// than these names, so the six children and the PointLight1–6 objects are assumed to be
		// the same lights.
		PointL1Light = PointL1.GetComponent<Light>();
		PointL2Light = PointL2.GetComponent<Light>();
		PointL3Light = PointL3.GetComponent<Light>();
		PointL4Light = PointL4.GetComponent<Light>();
		PointL5Light = PointL5.GetComponent<Light>();
		PointL6Light = PointL6.GetComponent<Light>();
		// Coordinates are world positions in the interior. Rooms on the same floor share a height,
		// for example about 3.35 for the yk1F rooms, about -0.6 for yk1B and about 7.5 for yk2F.
		pos00 = new Vector3(0.0f, 100.0f, 0.0f);
		pos01 = new Vector3(8.622f, 3.347f, -5.497f);
		pos02 = new Vector3(16.695f, 3.347f, -5.291f);
		pos03 = new Vector3(7.648f, 3.260f, -9.888f);
		pos04 = new Vector3(16.695f, 3.347f, -11.288f);
		pos05 = new Vector3(11.285f, 3.301f, -15.261f);
		pos06 = new Vector3(10.519f, 3.364f, -21.310f);
		pos07 = new Vector3(14.414f, 3.347f, -18.076f);
		pos08 = new Vector3(15.458f, 3.347f, -25.301f);
		pos09 = new Vector3(7.660f, 3.347f, -26.741f);
		pos10 = new Vector3(7.660f, -0.603f, -26.741f);
		pos11 = new Vector3(16.703f, -0.603f, -24.556f);
		pos12 = new Vector3(15.062f, -0.615f, -18.001f);
		pos13 = new Vector3(16.703f, -0.603f, -11.229f);
		pos14 = new Vector3(8.626f, -0.603f, -11.229f);
		pos15 = new Vector3(11.166f, -0.649f, -20.904f);
		pos16 = new Vector3(11.166f, -0.650f, -15.121f);
		pos16b = new Vector3(7.166f, 0.35f, -15.121f);
		pos17 = new Vector3(10.110f, -0.650f, -7.299f);
		pos18 = new Vector3(7.531f, 0.0f, -9.790f);
		pos19 = new Vector3(12.109f, -0.603f, -9.085f);
		pos20 = new Vector3(16.210f, -0.603f, -4.700f);
		pos21 = new Vector3(14.432f, 7.493f, -24.816f);
		pos22 = new Vector3(12.903f, 7.547f, -16.226f);
		pos23 = new Vector3(11.201f, 7.766f, -20.904f);
		pos24 = new Vector3(13.011f, 4.740f, -23.299f);
		pos25 = new Vector3(11.216f, 8.438f, -24.450f);
		pos26 = new Vector3(9.806f, 7.698f, -12.967f);
		pos27 = new Vector3(15.978f, 7.698f, -12.967f);
		pos28 = new Vector3(6.970f, 7.493f, -9.307f);
		pos29 = new Vector3(9.963f, 7.493f, -5.185f);
		pos30 = new Vector3(15.779f, 7.493f, -5.185f);
		pos31 = new Vector3(14.192f, 8.935f, -8.226f);
		pos32 = new Vector3(11.528f, 8.935f, -8.226f);
		pos33 = new Vector3(14.192f, 8.935f, -15.037f);
		pos34 = new Vector3(11.528f, 8.935f, -15.037f);
		pos35 = new Vector3(14.192f, 8.935f, -22.622f);
		pos36 = new Vector3(11.528f, 8.935f, -22.622f);
		pos37 = new Vector3(12.901f, 14.914f, -21.732f);
		//
		SaveLoadScript = Global_Null.GetComponent<SaveLoad>();
			// These are found before moroSet_IN runs, because it deactivates tenugui, handon_1 and
			// hashigo_1, and GameObject.Find can no longer return them once they are inactive.
			Scene_IN = GameObject.Find("Scene_IN");
			save_Zone = GameObject.Find("save_Zone");
			tenugui = GameObject.Find("tenugui");
			handon_1 = GameObject.Find("handon_1");
			hashigo_1 = GameObject.Find("hashigo_1");
			denwa = GameObject.Find("denwa");
			GameObject furomizu = GameObject.Find("furomizu");
			// Renderer.material gives this renderer its own material instance, so the offset
			// scrolled in Update affects only the furomizu object.
			furomizuMat = furomizu.GetComponent<Renderer>().material;
		//
		moroSet_IN();
		// The setup order matters: moroSet_IN hides or moves fixed scene objects before
		// ykkbIN_Load and the kaidanCol methods add collider prefabs based on the same flags.
		ykkbIN_Load();
		kabe_hashigo1_Set();
		cloneKBhimei();
		cloneKB_jcDown();
		kaidanCol1();
		kaidanCol2();
		kaidanCol3();
		kaidanCol4();
		shikibaSet();
		// Sky objects are built only when entering with EVcamfrag 11, and soraMake_IN also
		// requires "kaidan2_Down".
		if(GlobalSetScript.EVcamfrag == 11){
			soraMake_IN();
		}
		// Each clock passes only when both stored angles match exactly. For example, clockList[1]
		// = (75, 180) sets clock1_OK, but (75, 181) does not. The float comparison is exact, so
		// the values must be stored as these whole numbers.
		if(GlobalSetScript.clockList[0][0] == 50f && GlobalSetScript.clockList[0][1] == 240f){
			clock0_OK = true;
		}else{
			clock0_OK = false;
		}
		if(GlobalSetScript.clockList[1][0] == 75f && GlobalSetScript.clockList[1][1] == 180f){
			clock1_OK = true;
		}else{
			clock1_OK = false;
		}
		if(GlobalSetScript.clockList[2][0] == 115f && GlobalSetScript.clockList[2][1] == 300f){
			clock2_OK = true;
		}else{
			clock2_OK = false;
		}
		// The clock flags have to be set before this block, since cloneDB_kamondai and
		// cloneDB_kubomi read them.
		cloneKey_G();
		cloneKey_S();
		cloneRope();
		cloneFtnMkr1();
		cloneFtnMkr2();
		cloneDB_bed();
		cloneDB_oke();
		clone_tenuguiPut();
		// Must run before Update first reaches the IN_yk1F06 case, which uses the collider cached
		// here.
		cloneDB_denwa();
		cloneDB_hander();
		// Has to precede cloneHikari7, which parents its clone to the handle made here.
		cloneTemochi_handle();
		cloneDB_kia();
		cloneDB_1F();
		cloneDB_ki2a();
		cloneDB_tetsu();
		cloneDB_kaidan2();
		cloneDB_kassha();
		cloneDB_rope();
		cloneDB_kinko();
		cloneDB_hondana();
		cloneDB_kamondai();
		cloneDB_kubomi();
		cloneDB_lever1F();
		cloneDB_lever2F();
		cloneDB_jikuura();
		cloneDB_2FbIN();
		clone_kamonita();
		clone_hari();
		cloneDB_clock();
		cloneDB_kusuri();
		cloneDB_mokkan();
		cloneDB_omamori();
		cloneDB_ocha();
		cloneDB_okama();
		cloneKusabiIN();
		cloneHikari4();
		cloneHikari5();
		cloneHikari6();
		cloneHikari7();
		// These steps adjust objects that already exist in the scene or were cloned above. Each
		// looks them up with GameObject.Find, so the targets must be active at this point.
		PtKGjinkiOFF();
		kaigaSetUp();
		yuka1BSetUp();
		yuka2FSetUp();
		ropeSetUp();
		kasshaSetUp();
		hondanaSetUp();
		//
		Global_Null.SendMessage("blady_ONOFF");
		// Snaps the camera parent onto FollowTarget so the first frame does not start with the
		// camera sliding in from its scene position.
		camOya = GameObject.Find("Cam_oya");
		target = GameObject.Find("FollowTarget");
		camOya.transform.position = target.transform.position;
		//
		if(GlobalSetScript.EVcamfrag == 25){
			//クボミのON・OFF
			kubomiScript();
			// For EVcamfrag 25, Start ends here after kubomiScript. The BGM choice and the final
			// reset of EVcamfrag to 0 are both skipped, and kubomiONOFF may then set EVcamfrag to
			// 1000.
			return;
		}else{
		// Value 19 also shows the manual through CheckON before the music is chosen.
		if(GlobalSetScript.EVcamfrag == 19){
			CheckONScript.syukanManualHyouji();
		}
		// BGM choice by EVcamfrag: 54 to 61 start nothing. 11 starts the wind pair only with
		// "yayoi_Looked". 70, 32 and 33 start nothing. Any other value starts IN_BGM_start.
		GameObject BGM_Introer = GameObject.Find("BGM_Introer");
		BGMplay BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
		int bangou = 0;
		// This empty branch exists so that values 54–61 do not fall through to the default music.
		if(GlobalSetScript.EVcamfrag >= 54 && GlobalSetScript.EVcamfrag <= 61){
			//音廻し降り
		}else if(GlobalSetScript.EVcamfrag == 11){
			if(GlobalSetScript.joutaiList.Contains("yayoi_Looked")){
				BGMplayScript.BGMintro("BGM_kaze1","BGM_kaze2",bangou,0.06f);
			}
		}else if(GlobalSetScript.EVcamfrag != 70 && GlobalSetScript.EVcamfrag != 32 && GlobalSetScript.EVcamfrag != 33){
			//明転に向かうBGM
			StartCoroutine("IN_BGM_start");
		}
		}
		// Unless "syukan_Manual" is set, the event number is cleared after setup, so Update starts
		// with its normal room-based lighting.
		if(!GlobalSetScript.joutaiList.Contains("syukan_Manual")){
			GlobalSetScript.EVcamfrag = 0;
		}
	}

	/// <summary>
	/// Starts the BGM_yamiji intro and loop pair with 0.23 as the last argument, after the screen
	/// fade has finished.
	/// </summary>
	private IEnumerator IN_BGM_start(){
		GameObject BGM_Introer = GameObject.Find("BGM_Introer");
		BGMplay BGMplayScript = BGM_Introer.GetComponent<BGMplay>();
		int bangou = 0;
		// This check runs synchronously inside StartCoroutine, before Start clears EVcamfrag. A
		// value of 200 therefore skips the wait even though EVcamfrag is 0 by the next frame.
		if(GlobalSetScript.EVcamfrag != 200){
			// Waits one frame at a time until the alpha is exactly 0. A fade that stops at a small
			// non-zero alpha would hold the music back.
			while(fadePanel.color.a != 0f){
				//フェード終了を待つ
				yield return null;}
		}
		BGMplayScript.BGMintro("BGM_yamiji1","BGM_yamiji2",bangou,0.23f);
		yield break;
	}
	//
	void moroSet_IN(){
		//表示言語切り替え
		switch(GlobalSetScript.LangN){
		// LangN 1, 2 and 3 pick one texture for the eleven notices harifuda_02 to harifuda_09 and
		// harifuda_10 to harifuda_12. Any other value leaves the material's texture unchanged. The
		// split loops exist because single digits need the leading "0" in the name.
		case 1:
			for(int i = 2;i<=9;i++){
				// GameObject.Find returns null for a missing or inactive notice, and the
				// GetComponent call that follows needs a real object.
				GameObject Cube_kami = GameObject.Find("harifuda_0"+i);
				Renderer Cube_kamiMat = Cube_kami.GetComponent<Renderer>();
				Cube_kamiMat.materials[0].SetTexture("_MainTex",dm_harifuda_E);
			}
			for(int i = 10;i<=12;i++){
				GameObject Cube_kami = GameObject.Find("harifuda_"+i);
				Renderer Cube_kamiMat = Cube_kami.GetComponent<Renderer>();
				Cube_kamiMat.materials[0].SetTexture("_MainTex",dm_harifuda_E);
			}
			break;
		case 2:
			for(int i = 2;i<=9;i++){
				GameObject Cube_kami = GameObject.Find("harifuda_0"+i);
				Renderer Cube_kamiMat = Cube_kami.GetComponent<Renderer>();
				Cube_kamiMat.materials[0].SetTexture("_MainTex",dm_harifuda_H);
			}
			for(int i = 10;i<=12;i++){
				GameObject Cube_kami = GameObject.Find("harifuda_"+i);
				Renderer Cube_kamiMat = Cube_kami.GetComponent<Renderer>();
				Cube_kamiMat.materials[0].SetTexture("_MainTex",dm_harifuda_H);
			}
			break;
		case 3:
			for(int i = 2;i<=9;i++){
				GameObject Cube_kami = GameObject.Find("harifuda_0"+i);
				Renderer Cube_kamiMat = Cube_kami.GetComponent<Renderer>();
				Cube_kamiMat.materials[0].SetTexture("_MainTex",dm_harifuda_C);
			}
			for(int i = 10;i<=12;i++){
				GameObject Cube_kami = GameObject.Find("harifuda_"+i);
				Renderer Cube_kamiMat = Cube_kami.GetComponent<Renderer>();
				Cube_kamiMat.materials[0].SetTexture("_MainTex",dm_harifuda_C);
			}
			break;
		}

		// Without "handle_Set", the handle mesh on the telephone stays hidden. cloneTemochi_handle
		// spawns a separate handle under the same condition.
		if(!GlobalSetScript.joutaiList.Contains("handle_Set")){
			//手燭
			GameObject denwa_handle = GameObject.Find("denwa_handle");
			denwa_handle.GetComponent<MeshRenderer>().enabled = false;
		}

		// The tenugui object is switched through a message unless "jocyu_Nekase" is set. It may
		// still be deactivated by the checks below.
		if(!GlobalSetScript.joutaiList.Contains("jocyu_Nekase")){
			//定位置から十字挙置（手ぬぐい）
			tenugui.SendMessage("tenuguiPropatyChange");
		}
		//常設からの削除
		for(int q = 0;q<kazu;q++){
			// Element 1 of each itemUDList row is compared with object names. Any row naming one
			// of these three objects hides it, and duplicate rows just repeat the same
			// SetActive(false).
			if(GlobalSetScript.itemUDList[q][1]=="handon_1"){//石板
				handon_1.SetActive(false);
			}
			if(GlobalSetScript.itemUDList[q][1]=="tenugui"){//手ぬぐい
				tenugui.SetActive(false);
			}
			if(GlobalSetScript.itemUDList[q][1]=="hashigo_1"){//柱架けた後の梯子
				hashigo_1.SetActive(false);
			}
		}
		// The three oke flags here must be checked before cloneDB_oke, which stops as soon as any
		// of them is set and so never looks for a hidden oke.
		if(GlobalSetScript.joutaiList.Contains("oke_1_Used")){
			GameObject oke_1 = GameObject.Find("oke_1");
			oke_1.SetActive(false);
		}
		if(GlobalSetScript.joutaiList.Contains("oke_2_Used")){
			GameObject oke_2 = GameObject.Find("oke_2");
			oke_2.SetActive(false);
		}
		if(GlobalSetScript.joutaiList.Contains("oke_4_Used")){
			GameObject oke_4 = GameObject.Find("oke_4");
			oke_4.SetActive(false);
		}
		if(GlobalSetScript.joutaiList.Contains("jocyu_Kaihou")){
			tenugui.SetActive(false);
		}
		if(GlobalSetScript.joutaiList.Contains("tngi_Passed")){
			tenugui.SetActive(false);
		}
		if(GlobalSetScript.joutaiList.Contains("handon_Used")){
			handon_1.SetActive(false);
		}
		if(GlobalSetScript.joutaiList.Contains("hashigo_Seting")){
			//#0-1「何用？」又はEp4「上へ上がりたい」に戻った時
			hashigo_1.transform.position = new Vector3(8.466f, 4.444f, -8.767f);
			hashigo_1.transform.eulerAngles = new Vector3(-75f, -180f, 90f);
			hashigo_1.transform.localScale = new Vector3(1f, 1f, 1f);
			hashigo_1.SendMessage("hashigo_1PropatyChange");
		}
		// kagami is reached through Scene_IN with Transform.Find, which also finds it when the
		// object itself is inactive.
		if(GlobalSetScript.joutaiList.Contains("powUP_KG")){
			GameObject kagami = Scene_IN.transform.Find("kagami").gameObject;
			kagami.SendMessage("kagamiPropatyChange");
		}
	}

	/// <summary>
	/// Instantiates wall and blocker prefabs chosen by progress flags. The bookshelf choice is
	/// either/or: one prefab without "kamon_Seting", two with it.
	/// </summary>
	void ykkbIN_Load(){
		if(GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")){
			//梯子で叩き壊した壁
			kabeKatsugiK12_SetUp();
		}
		if(!GlobalSetScript.joutaiList.Contains("kamon_Seting")){
			//本棚
			GameObject kabe_hondana_clone = Instantiate(kabe_hondana_prfb);
			// Unity adds "(Clone)" to instantiated names. Copying the prefab name keeps later
			// GameObject.Find and name-based lookups, such as the kaidan_2 and hondana finds,
			// working on clones. The same pattern follows every Instantiate below.
			kabe_hondana_clone.name = kabe_hondana_prfb.name;
		}else{
			//梯子で戻った時
			GameObject kabe_hondana2_clone = Instantiate(kabe_hondana2_prfb);
			kabe_hondana2_clone.name = kabe_hondana2_prfb.name;
			GameObject kabe_hondana3_clone = Instantiate(kabe_hondana3_prfb);
			kabe_hondana3_clone.name = kabe_hondana3_prfb.name;
		}
		if(GlobalSetScript.joutaiList.Contains("yayoi_Looked")){
			//御遼弥と目が合った時
			//ガラス
			GameObject kabe_gl_ro_clone = Instantiate(kabe_gl_ro_prfb);
			kabe_gl_ro_clone.name = kabe_gl_ro_prfb.name;
		}
	}
	/// <summary>
	/// Public so the ladder wall can be added again when "hashigo_Seting" becomes set during play.
	/// Each call instantiates another copy.
	/// </summary>
	public  void kabe_hashigo1_Set(){
		if(GlobalSetScript.joutaiList.Contains("hashigo_Seting")){
			GameObject kabe_hashigo1_Clone = Instantiate(kabe_hashigo1_prfb);
			kabe_hashigo1_Clone.name = kabe_hashigo1_prfb.name;
		}
	}
	/// <summary>
	/// Hides the scene ladder and always adds the K2 wall. The K1 wall is added only once
	/// "yuka2F_Opened" is also set. hashigo1Active turns the ladder back on.
	/// </summary>
	public void kabeKatsugiK12_SetUp(){
		hashigo_1.SetActive(false);
		if(GlobalSetScript.joutaiList.Contains("yuka2F_Opened")){
			GameObject kabe_katsugiK1_Clone = Instantiate(kabe_katsugiK1_prfb);
			kabe_katsugiK1_Clone.name = kabe_katsugiK1_prfb.name;
		}
		GameObject kabe_katsugiK2_Clone = Instantiate(kabe_katsugiK2_prfb);
		kabe_katsugiK2_Clone.name = kabe_katsugiK2_prfb.name;
	}
	public void hashigo1Active(){
		hashigo_1.SetActive(true);
	}
	/// <summary>
	/// The himei wall exists only while none of the four jocyu flags is set. Update calls toHimei
	/// when the player touches it, and toHimei destroys this stored instance.
	/// </summary>
	void cloneKBhimei(){
		if(GlobalSetScript.joutaiList.Contains("jocyu_Taore")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("jocyu_Nekase")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("jocyu_Kaihou")){
			return;
		}
		kabe_himei = Instantiate(kabe_himei_prfb);
		kabe_himei.name = kabe_himei_prfb.name;
	}
	/// <summary>
	/// Same gating as cloneKBhimei except that "jocyu_Taore" does not block it, so this wall stays
	/// after that flag alone is set.
	/// </summary>
	void cloneKB_jcDown(){
		if(GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("jocyu_Nekase")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("jocyu_Kaihou")){
			return;
		}
		GameObject kabe_jc_down_clone = Instantiate(kabe_jc_down_prfb);
		kabe_jc_down_clone.name = kabe_jc_down_prfb.name;
	}
	/// <summary>
	/// Each kaidanCol method adds a pair of up and down colliders once its route flag is set.
	/// kaidanCol3 also skips its pair when "hashigo_Katsugi" is set.
	/// </summary>
	public void kaidanCol1(){
		//御遼弥ルート 1F
		if(GlobalSetScript.joutaiList.Contains("yuka2F_Opened")){
			//梯子で叩き壊したので関係無いけど一応
			GameObject col_hakokai1_u_Clone = Instantiate(col_hakokai1_u_prfb);
			col_hakokai1_u_Clone.name = col_hakokai1_u_prfb.name;
			GameObject col_hakokai1_d_Clone = Instantiate(col_hakokai1_d_prfb);
			col_hakokai1_d_Clone.name = col_hakokai1_d_prfb.name;
		}
	}
	public void kaidanCol2(){
		//九馬ルート 1B
		if(GlobalSetScript.joutaiList.Contains("yuka1B_Opened")){
			GameObject col_hakokai2_u_Clone = Instantiate(col_hakokai2_u_prfb);
			col_hakokai2_u_Clone.name = col_hakokai2_u_prfb.name;
			GameObject col_hakokai2_d_Clone = Instantiate(col_hakokai2_d_prfb);
			col_hakokai2_d_Clone.name = col_hakokai2_d_prfb.name;
		}
	}
	public void kaidanCol3(){
		//貴坂ルート 2F 上
		if(GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			if(!GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")){
				//梯子で叩き壊したので不要
				GameObject col_kaidan3_u_Clone = Instantiate(col_kaidan3_u_prfb);
				col_kaidan3_u_Clone.name = col_kaidan3_u_prfb.name;
				GameObject col_kaidan3_d_Clone = Instantiate(col_kaidan3_d_prfb);
				col_kaidan3_d_Clone.name = col_kaidan3_d_prfb.name;
			}
		}
	}
	public void kaidanCol4(){
		//貴坂ルート 2F 下
		if(GlobalSetScript.joutaiList.Contains("kaidan2_Down")){
			GameObject col_kaidan4_u_Clone = Instantiate(col_kaidan4_u_prfb);
			col_kaidan4_u_Clone.name = col_kaidan4_u_prfb.name;
			GameObject col_kaidan4_d_Clone = Instantiate(col_kaidan4_d_prfb);
			col_kaidan4_d_Clone.name = col_kaidan4_d_prfb.name;
		}
	}

	/// <summary>
	/// Places save_Zone at one of two fixed poses: low (10.6, -3.587, -16.54) facing 0°, or high
	/// (12.908, 6.435, -5.691) turned 90°. Update's doman/seman case tests for the high position by
	/// exact equality, so both coordinate sets must be changed together.
	/// </summary>
	void shikibaSet(){
		switch(GlobalSetScript.EVcamfrag){
		case 0://俯瞰挿しすて移動
			// With EVcamfrag 0, savePos chooses the pose. For example, savePos 3 gives the high
			// pose and 0, 1, 2, 4 and 5 give the low one. Any other savePos leaves save_Zone where
			// the scene placed it.
			switch(SaveLoadScript.savePos){
			case 0://初回
			case 1://yk1F03
			case 2://yk1F04
			case 4://yk1A自室
			case 5://yk1A自室中
				save_Zone.transform.position = new Vector3(10.6f, -3.587f, -16.54f);
				save_Zone.transform.eulerAngles = new Vector3(0f, 0f, 0f);
				break;
			case 3:
				save_Zone.transform.position = new Vector3(12.908f, 6.435f, -5.691f);
				save_Zone.transform.eulerAngles = new Vector3(0f, 90f, 0f);
				break;
			}
			break;
		// These event values share the low pose. Every value not listed, including the ones Start
		// passes through unchanged, gets the high pose.
		case 28://地下
		case 31://朽場呼出
		case 32://経緯部屋に落ちてから明日まで
		case 33://翌日
		case 70://穴帯ON
		case 71://トラブル中
		case 19://以降各場所
		case 24:
		case 57:
		case 83:
			save_Zone.transform.position = new Vector3(10.6f, -3.587f, -16.54f);
			save_Zone.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			break;
		default://「翌々日へ」
			save_Zone.transform.position = new Vector3(12.908f, 6.435f, -5.691f);
			save_Zone.transform.eulerAngles = new Vector3(0f, 90f, 0f);
			break;
		}
	}
	/// <summary>
	/// Creates the sky prefab and caches its three named children. It is public and creates a new
	/// instance on every call, and soraDelete_IN removes the one last stored.
	/// </summary>
	public void soraMake_IN(){
		if(GlobalSetScript.joutaiList.Contains("kaidan2_Down")){
			sora = Instantiate(sora_prfb);
			sora.name = sora_prfb.name;
			kumo = sora.transform.Find("kumo").gameObject;
			kumo01 = sora.transform.Find("kumo01").gameObject;
			enkei = sora.transform.Find("enkei").gameObject;
		}
	}
	public void soraDelete_IN(){
		Destroy(sora);
	}

	// Update is called once per frame
	void Update()
	{
		// Copied every frame because the lighting switch below and LateUpdate both use the same
		// value.
		bokoName = PCmoveScript.bokoName;
		// Event values 54–61 override the room lookup. The lights go to fixed groups and the
		// intensity logic below is skipped, so intensities stay as the last normal frame left
		// them.
		if(GlobalSetScript.EVcamfrag >= 54 && GlobalSetScript.EVcamfrag <= 61){
			//
			switch(GlobalSetScript.EVcamfrag){
			case 54:
			case 55:
				PointL1.transform.position = pos04;
				PointL2.transform.position = pos07;
				PointL3.transform.position = pos08;
				PointL4.transform.position = pos09;
				PointL5.transform.position = pos21;
				break;
			case 56:
			case 57:
				PointL1.transform.position = pos10;
				PointL2.transform.position = pos11;
				PointL3.transform.position = pos12;
				// pos00 is the parking spot. In this group only three lights are in use and two
				// are moved out of the way.
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case 58:
			case 59:
			case 60:
			case 61:
				PointL1.transform.position = pos26;
				PointL2.transform.position = pos27;
				PointL3.transform.position = pos28;
				PointL4.transform.position = pos29;
				PointL5.transform.position = pos30;
				break;
			}
		}else{
			// Room names from PCmove select up to five light spots, and unused lights go to pos00.
			// A name not listed leaves the lights where the previous frame put them.
			switch(bokoName){
			case "IN_yk1F01":
			case "IN_yk1F01_2":
				PointL1.transform.position = pos01;
				PointL2.transform.position = pos02;
				PointL3.transform.position = pos03;
				PointL4.transform.position = pos04;
				PointL5.transform.position = pos05;
				break;
			case "IN_yk1F02":
				PointL1.transform.position = pos03;
				PointL2.transform.position = pos04;
				PointL3.transform.position = pos05;
				PointL4.transform.position = pos05;
				PointL5.transform.position = pos07;
				break;
			case "IN_yk1F03":
				PointL1.transform.position = pos03;
				PointL2.transform.position = pos04;
				PointL3.transform.position = pos05;
				PointL4.transform.position = pos05;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk1F04":
				PointL1.transform.position = pos06;
				PointL2.transform.position = pos06;
				PointL3.transform.position = pos00;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk1F05":
				PointL1.transform.position = pos04;
				PointL2.transform.position = pos07;
				PointL3.transform.position = pos08;
				PointL4.transform.position = pos09;
				PointL5.transform.position = pos21;
				break;
			case "IN_yk1F06":
				PointL1.transform.position = pos07;
				PointL2.transform.position = pos08;
				PointL3.transform.position = pos09;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				// bd_denwaCol exists only when "kaiga_Moved" is absent, so this check stays in
				// step with cloneDB_denwa.
				if(!GlobalSetScript.joutaiList.Contains("kaiga_Moved")){//エラー防止用
					// The concrete telephone collider is dropped while the player is within 1.2
					// units. For example, at a distance of 1.0 it is disabled and at 1.5 it is
					// enabled again, so the player can get close without being blocked.
					float kankaku = Vector3.Distance(PC.transform.position, denwa.transform.position);//PC-denwa間の距離を測る
					if(kankaku <= 1.2f){//距離が1.2以下の場合
						bd_denwaCol.enabled = false;//当たり判定を捨てる
					}else{
						bd_denwaCol.enabled = true;//当たり判定を戻す
					}
				}
				break;
			case "IN_yk1B01":
				PointL1.transform.position = pos10;
				PointL2.transform.position = pos11;
				PointL3.transform.position = pos12;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk1B02":
				PointL1.transform.position = pos10;
				PointL2.transform.position = pos11;
				PointL3.transform.position = pos12;
				PointL4.transform.position = pos13;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk1B03":
			case "IN_yk1B04":
				PointL1.transform.position = pos15;
				PointL2.transform.position = pos15;
				PointL3.transform.position = pos00;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk1B05":
				PointL1.transform.position = pos16;
				PointL2.transform.position = pos16b;
				PointL3.transform.position = pos00;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk1B06":
				PointL1.transform.position = pos11;
				PointL2.transform.position = pos12;
				PointL3.transform.position = pos13;
				PointL4.transform.position = pos14;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk1B07":
				PointL1.transform.position = pos17;
				PointL2.transform.position = pos00;
				PointL3.transform.position = pos00;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk1B08":
				PointL1.transform.position = pos18;
				PointL2.transform.position = pos00;
				PointL3.transform.position = pos00;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk1B09":
			case "IN_yk1B09_2":
				PointL1.transform.position = pos19;
				PointL2.transform.position = pos20;
				PointL3.transform.position = pos00;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk2F02":
				PointL1.transform.position = pos07;
				PointL2.transform.position = pos21;
				PointL3.transform.position = pos22;
				PointL4.transform.position = pos22;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk2F03":
				PointL1.transform.position = pos21;
				PointL2.transform.position = pos22;
				PointL3.transform.position = pos22;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk2F04":
				PointL1.transform.position = pos23;
				PointL2.transform.position = pos24;
				PointL3.transform.position = pos00;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case "IN_yk2F05":
			case "IN_yk2F07":
				PointL1.transform.position = pos26;
				PointL2.transform.position = pos27;
				PointL3.transform.position = pos28;
				PointL4.transform.position = pos29;
				PointL5.transform.position = pos30;
				break;
			case "doman":
			case "seman":
				// Exact Vector3 equality with the high save_Zone pose from shikibaSet chooses
				// between the upper-floor light set and the pos16/pos16b pair.
				if(save_Zone.transform.position == new Vector3(12.908f, 6.435f, -5.691f)){
					PointL1.transform.position = pos26;
					PointL2.transform.position = pos27;
					PointL3.transform.position = pos28;
					PointL4.transform.position = pos29;
					PointL5.transform.position = pos30;
				}else{
					PointL1.transform.position = pos16;
					PointL2.transform.position = pos16b;
					PointL3.transform.position = pos00;
					PointL4.transform.position = pos00;
					PointL5.transform.position = pos00;
				}
				break;
			case "IN_yk2F06":
				PointL1.transform.position = pos26;
				PointL2.transform.position = pos27;
				PointL3.transform.position = pos28;
				PointL4.transform.position = pos29;
				PointL5.transform.position = pos30;
				break;
			case "IN_yk2F08":
				PointL1.transform.position = pos25;
				PointL2.transform.position = pos00;
				PointL3.transform.position = pos00;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;
			case "IN_ykYU01":
				PointL1.transform.position = pos31;
				PointL2.transform.position = pos32;
				PointL3.transform.position = pos33;
				PointL4.transform.position = pos34;
				PointL5.transform.position = pos00;
				break;
			case "IN_ykYU02":
			case "IN_ykYU03":
				PointL1.transform.position = pos33;
				PointL2.transform.position = pos34;
				PointL3.transform.position = pos35;
				PointL4.transform.position = pos36;
				PointL5.transform.position = pos37;
				break;
			case "IN_yk3F":
				PointL1.transform.position = pos37;
				PointL2.transform.position = pos00;
				PointL3.transform.position = pos00;
				PointL4.transform.position = pos00;
				PointL5.transform.position = pos00;
				break;

			// These are trigger names rather than rooms. While bokoName stays on one, the call
			// repeats every frame, which is why toHimei has its own one-shot check.
			case "kabe_himei":
				toHimei();
				break;
			// Calls Obj_kouka.toKatsugiStop with 3 for the K1 wall and 4 for K2.
			case "kabe_katsugiK1":
				Obj_koukaScript.toKatsugiStop(3);
				break;
			case "kabe_katsugiK2":
				Obj_koukaScript.toKatsugiStop(4);
				break;
			}
			// Without "soutaiIDOU" all six lights run at intensity 5. With it, most rooms drop to
			// 4 and some lights are dimmed further per room.
			if(!GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
				//異動中は消す
				PointL1Light.intensity = 5f;
				PointL2Light.intensity = 5f;
				PointL3Light.intensity = 5f;
				PointL4Light.intensity = 5f;
				PointL5Light.intensity = 5f;
				PointL6Light.intensity = 5f;
			}else{
				// Per-room dimming while "soutaiIDOU" is set. For example, IN_yk1F02 drops PointL4
				// to 1 and keeps the others at 4, and the ykYU rooms set all six to 2.
				switch(bokoName){
				case "IN_yk1F04":
				case "IN_yk1B03":
				case "IN_yk1B04":
				case "IN_yk2F03":
					PointL1Light.intensity = 4f;
					PointL2Light.intensity = 1f;
					PointL3Light.intensity = 4f;
					PointL4.GetComponent<Light>().intensity = 4f;
					PointL5.GetComponent<Light>().intensity = 4;
					PointL6Light.intensity = 4;
					break;
				case "IN_yk2F04":
					PointL1.GetComponent<Light>().intensity = 4f;
					PointL2.GetComponent<Light>().intensity = 3f;
					PointL3.GetComponent<Light>().intensity = 4f;
					PointL4.GetComponent<Light>().intensity = 4f;
					PointL5.GetComponent<Light>().intensity = 4;
					PointL6.GetComponent<Light>().intensity = 4;
					break;
				case "IN_yk2F08":
					PointL1.GetComponent<Light>().intensity = 2f;
					PointL2.GetComponent<Light>().intensity = 4f;
					PointL3.GetComponent<Light>().intensity = 4f;
					PointL4.GetComponent<Light>().intensity = 4f;
					PointL5.GetComponent<Light>().intensity = 4;
					PointL6.GetComponent<Light>().intensity = 4;
					break;
				case "IN_yk1F02":
				case "IN_yk1F03":
				case "IN_yk2F02":
					PointL1.GetComponent<Light>().intensity = 4f;
					PointL2.GetComponent<Light>().intensity = 4f;
					PointL3.GetComponent<Light>().intensity = 4f;
					PointL4.GetComponent<Light>().intensity = 1.0f;
					PointL5.GetComponent<Light>().intensity = 4;
					PointL6.GetComponent<Light>().intensity = 4;
					break;
				case "IN_ykYU01":
				case "IN_ykYU02":
				case "IN_ykYU03":
					PointL1.GetComponent<Light>().intensity = 2f;
					PointL2.GetComponent<Light>().intensity = 2f;
					PointL3.GetComponent<Light>().intensity = 2f;
					PointL4.GetComponent<Light>().intensity = 2f;
					PointL5.GetComponent<Light>().intensity = 2;
					PointL6.GetComponent<Light>().intensity = 2;
					break;
				default:
					PointL1.GetComponent<Light>().intensity = 4f;
					PointL2.GetComponent<Light>().intensity = 4f;
					PointL3.GetComponent<Light>().intensity = 4f;
					PointL4.GetComponent<Light>().intensity = 4f;
					PointL5.GetComponent<Light>().intensity = 4;
					PointL6.GetComponent<Light>().intensity = 4;
					break;
				}

			}
		}
		//
		if(GlobalSetScript.EVcamfrag == 1000){
			// In event mode 1000 the sixth light follows EVcam01. It is darkened to (0.05, 0.05,
			// 0.04) unless NowPlayRT is 6, in which case the colour is left as it was.
			PointL6.transform.position = EVcam01.transform.position;
			switch(GlobalSetScript.NowPlayRT){
			case 6://滞御座敷
				break;
			default:
				PointL6.GetComponent<Light>().color = new Color(0.05f, 0.05f, 0.04f, 1);
				break;
			}
		}else{
			// Outside event 1000, PointL6 goes back to the origin and the base colour every frame,
			// which undoes the darkening above.
			PointL6.transform.position = new Vector3(0f, 0f, 0f);
			PointL6.GetComponent<Light>().color = new Color(0.78f, 0.78f, 0.59f ,1);
		}

		//ちょこ専用
		float y = Time.time * -0.01f;//（Shader用に）座標記録
		// Scrolls the texture along U at -0.01 per second of game time. After 100 seconds the
		// offset is -1.0, one full tile.
		furomizuMat.mainTextureOffset = new Vector2(y, 0);//紗那駄に座標送る
		//不去貴坂後の貴坂異動後声に合わせる
		if(GlobalSetScript.joutaiList.Contains("kaidan2_Down") && bokoName == "IN_yk3F"){
			// Spins the two cloud layers at -1.5 and -3 degrees per second around Z, only in the
			// IN_yk3F room after "kaidan2_Down".
			kumo.transform.Rotate(0f, 0f, -1.5f * Time.deltaTime);
			kumo01.transform.Rotate(0f, 0f, -3f * Time.deltaTime);
		}
		//チェックでidou当たり判定のオフ
		if(player0.GetButton("CheckObject") && messageText.text != string.Empty){
			// These re-enabling checks run before the screen-edge return below, so colliders
			// switched off by a CheckObject press come back even if the cursor has since left the
			// play area.
			foreach(GameObject go in dokasuMono){
				go.GetComponent<MeshCollider>().enabled = true;
			}
		}
		// Releasing the button restores every dokasuMono collider. Each entry must have a
		// MeshCollider.
		if(player0.GetButtonUp("CheckObject")){
			foreach(GameObject go in dokasuMono){
				go.GetComponent<MeshCollider>().enabled = true;
			}
		}
		//マウスカーソルが上の画面にある場合は終了（誤作動しまくるので、デバイス判断で動かしてない）
		if(!GlobalSetScript.JimaeFrag){
			// The play area is a fixed fraction of the screen. On a 1280×720 screen, for example,
			// x must lie strictly between 92 and 934, and y strictly between about 70 and 704, or
			// the rest of Update is skipped.
			if(Input.mousePosition.x <= Screen.width * 0.071875f || Input.mousePosition.x >= Screen.width * 0.7296875f){
				return;
			}
			if(Input.mousePosition.y <= Screen.height * 0.0972f || Input.mousePosition.y >= Screen.height * 0.9777f){
				return;
			}
		}else{
			// With JimaeFrag set, the CursorUI transform position is tested against the same
			// bounds instead of Input.mousePosition.
			if(CursorUI.transform.position.x <= Screen.width * 0.071875f || CursorUI.transform.position.x >= Screen.width * 0.7296875f){
				return;
			}
			if(CursorUI.transform.position.y <= Screen.height * 0.0972f || CursorUI.transform.position.y >= Screen.height * 0.9777f){
				return;
			}
		}
		//回跳所でのみ可能
		if(GlobalSetScript.joutaiList.Contains("crickCanNot")){
			// While "crickCanNot" is in joutaiList, a CheckObject press never disables the
			// colliders.
			return;
		}
		//チェックでidou当たり判定のオフ
		if(player0.GetButtonDown("CheckObject")){
			// Pressing CheckObject inside the play area turns the listed colliders off for the
			// press. While a message is showing, the next check turns them back on in the same
			// frame.
			foreach(GameObject go in dokasuMono){
				go.GetComponent<MeshCollider>().enabled = false;
			}
		}
		// Same two restore rules as above, repeated here for frames that reach this point.
		if(player0.GetButton("CheckObject") && messageText.text != string.Empty){
			foreach(GameObject go in dokasuMono){
				go.GetComponent<MeshCollider>().enabled = true;
			}
		}
		if(player0.GetButtonUp("CheckObject")){
			foreach(GameObject go in dokasuMono){
				go.GetComponent<MeshCollider>().enabled = true;
			}
		}
	}

	/// <summary>
	/// Runs after Update, so enkei's height follows the player position from this frame.
	/// </summary>
	void LateUpdate(){
		//不去貴坂後の貴坂異動後声を貴坂出現位置に合わせる
		if(GlobalSetScript.joutaiList.Contains("kaidan2_Down") && bokoName == "IN_yk3F"){
			Vector3 pos = enkei.transform.position;
			// Only the height is changed, as PC.y × 0.246 + 91.116. For example, a player height
			// of 10 gives 2.46 + 91.116 = 93.576. X and Z keep their current values.
			enkei.transform.position = new Vector3(pos.x, PC.transform.position.y * 0.246f + 91.116f, pos.z);
		}
	}

	//cloneDB
	void cloneKey_G(){
		// A key_G row in the item list means the key is already held, so no pickup is spawned.
		for(int q = 0;q<kazu;q++){
			if(GlobalSetScript.itemUDList[q][1] == "key_G"){
				return;
			}
		}
		// The gold key appears only between "kisaka_Opened" and "ki2a_Opened". cloneHikari4 uses
		// the same window for its light effect.
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("ki2a_Opened")){
			return;
		}
		GameObject key_G_Clone = Instantiate(key_G_prfb);
		key_G_Clone.name = key_G_prfb.name;
	}
	/// <summary>
	/// Same pattern for key_S, in the window between "ki2a_Opened" and "hnrW_Opened", matching
	/// cloneHikari5.
	/// </summary>
	void cloneKey_S(){
		for(int q = 0;q<kazu;q++){
			if(GlobalSetScript.itemUDList[q][1] == "key_S"){
				return;
			}
		}
		if(!GlobalSetScript.joutaiList.Contains("ki2a_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("hnrW_Opened")){
			return;
		}
		GameObject key_S_Clone = Instantiate(key_S_prfb);
		key_S_Clone.name = key_S_prfb.name;
	}
	/// <summary>
	/// The rope pickup needs "kisaka_Opened", is not already held, and has not yet been set. Once
	/// "rope_Seting" is set, cloneDB_rope and ropeSetUp take over.
	/// </summary>
	void cloneRope(){
		for(int q = 0;q<kazu;q++){
			if(GlobalSetScript.itemUDList[q][1] == "rope_pose"){
				return;
			}
		}
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("rope_Seting")){
			return;
		}
		GameObject rope_pose_Clone = Instantiate(rope_pose_prfb);
		rope_pose_Clone.name = rope_pose_prfb.name;
	}
	/// <summary>
	/// Always spawned. The first futon and pillar have no flag gating.
	/// </summary>
	void cloneFtnMkr1(){
		GameObject futon_ori_1_Clone = Instantiate(futon_ori_1_prfb);
		futon_ori_1_Clone.name = futon_ori_1_prfb.name;
		GameObject makura_1_clone = Instantiate(makura_1_prfb);
		makura_1_clone.name = makura_1_prfb.name;
	}
	/// <summary>
	/// After "yuka1B_Opened", the second pillow is always spawned. Its pose and futon variant
	/// depend on whether either of the two jocyu flags below is set.
	/// </summary>
	void cloneFtnMkr2(){
		if(!GlobalSetScript.joutaiList.Contains("yuka1B_Opened")){
			return;
		}
		GameObject makura_2_clone = Instantiate(makura_2_prfb);
		makura_2_clone.name = makura_2_prfb.name;
		// In the laid-down state the pillow is moved to a fixed pose and the plain futon prefab is
		// used. Otherwise futon_ori_2 keeps the prefab's own placement.
		if(GlobalSetScript.joutaiList.Contains("jocyu_Nekase")
			|| GlobalSetScript.joutaiList.Contains("jocyu_Kaihou")){
			//位置指定
			makura_2_clone.transform.position = new Vector3(7.828f, -2.936f, -13.704f);
			makura_2_clone.transform.eulerAngles = new Vector3(-90f, 0f, 90f);
			GameObject futon_Clone = Instantiate(futon_prfb);
			futon_Clone.name = futon_prfb.name;
		}else{
			//位置指定無し
			GameObject futon_ori_2_Clone = Instantiate(futon_ori_2_prfb);
			futon_ori_2_Clone.name = futon_ori_2_prfb.name;
		}
	}
	/// <summary>
	/// Both bed blockers appear only when "yuka1B_Opened" and "jocyu_Katsugi" are both set.
	/// </summary>
	void cloneDB_bed(){
		if(!GlobalSetScript.joutaiList.Contains("yuka1B_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
			GameObject db_bed1 = Instantiate(db_bed1_prfb);
			db_bed1.name = db_bed1_prfb.name;
			GameObject db_bed2 = Instantiate(db_bed2_prfb);
			db_bed2.name = db_bed2_prfb.name;
		}
	}

	/// <summary>
	/// The oke_put prefab is added when either flag is set, independent of the checks that follow.
	/// </summary>
	public void cloneDB_oke(){
		if(GlobalSetScript.joutaiList.Contains("jocyu_Kaihou")
			|| GlobalSetScript.joutaiList.Contains("oke_Passed")){
			GameObject oke_put_prfbClon = Instantiate(oke_put_prfb);
			oke_put_prfbClon.name = oke_put_prfb.name;
		}
		// The db_oke holders are built only with "jocyu_Nekase" and with none of the three oke
		// used. A single used oke stops all three, even the ones not yet used.
		if(!GlobalSetScript.joutaiList.Contains("jocyu_Nekase")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("oke_4_Used")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("oke_1_Used")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("oke_2_Used")){
			return;
		}
		// The existing scene object oke_4 is reparented under the new holder. It must still be
		// active for GameObject.Find, which the "oke_4_Used" check above ensures.
		GameObject db_oke_Clon = Instantiate(db_oke_prfb);
		db_oke_Clon.name = db_oke_prfb.name;
		GameObject oke_4 = GameObject.Find("oke_4");
		oke_4.transform.parent = db_oke_Clon.transform;
		//
		if(!GlobalSetScript.joutaiList.Contains("yuka1B_Opened")){
			return;
		}
		// oke_1 and oke_2 are moved under their own holders only once "yuka1B_Opened" is set as
		// well.
		GameObject _yk1B01oke1 = Instantiate(db_oke1_prfb);
		_yk1B01oke1.name = db_oke1_prfb.name;
		GameObject oke_1 = GameObject.Find("oke_1");
		oke_1.transform.parent = _yk1B01oke1.transform;
		//
		GameObject _yk1B02oke2 = Instantiate(db_oke2_prfb);
		_yk1B02oke2.name = db_oke2_prfb.name;
		GameObject oke_2 = GameObject.Find("oke_2");
		oke_2.transform.parent = _yk1B02oke2.transform;
	}
	/// <summary>
	/// Public so the placed tenugui can be spawned again later. Each call adds another instance.
	/// </summary>
	public void clone_tenuguiPut(){
		if(GlobalSetScript.joutaiList.Contains("jocyu_Kaihou")
			|| GlobalSetScript.joutaiList.Contains("tngi_Passed")){
			GameObject tenugui_putClone = Instantiate(tenugui_put_prfb);
			tenugui_putClone.name = tenugui_put_prfb.name;
		}
	}
	/// <summary>
	/// With "kaiga_Moved", the scene telephone is switched by message. Otherwise a concrete-backed
	/// copy is spawned and its collider kept for Update's distance test.
	/// </summary>
	void cloneDB_denwa(){
		if(GlobalSetScript.joutaiList.Contains("kaiga_Moved")){
			//貴坂退避してた
			denwa.SendMessage("denwaPropatyChange");
		}else{
			//貴坂何もされてない場合コンクリ用のを使う
			db_denwa = Instantiate(db_denwa_prfb);
			db_denwa.name = db_denwa_prfb.name;
			bd_denwaCol = db_denwa.GetComponent<MeshCollider>();
		}
	}
	/// <summary>
	/// The hander blocker exists only until "kaiga_Moved" is set.
	/// </summary>
	void cloneDB_hander(){
		if(GlobalSetScript.joutaiList.Contains("kaiga_Moved")){
			return;
		}
		GameObject db_handerClone = Instantiate(db_hander_prfb);//はみ出る
		db_handerClone.name = db_hander_prfb.name;
	}
	/// <summary>
	/// The handheld handle exists until "handle_Set". The field is left unassigned otherwise, and
	/// cloneHikari7 checks the same flag.
	/// </summary>
	void cloneTemochi_handle(){
		if(GlobalSetScript.joutaiList.Contains("handle_Set")){
			return;
		}
		temochi_handle = Instantiate(temochi_handle_prfb);
		temochi_handle.name = temochi_handle_prfb.name;
	}
	/// <summary>
	/// The two kia door blockers share the three jocyu flags used by cloneKB_jcDown.
	/// </summary>
	void cloneDB_kia(){
		if(GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("jocyu_Nekase")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("jocyu_Kaihou")){
			return;
		}
		GameObject db_door_kia1Clone = Instantiate(db_door_kia1_prfb);
		db_door_kia1Clone.name = db_door_kia1_prfb.name;
		GameObject db_door_kia2Clone = Instantiate(db_door_kia2_prfb);
		db_door_kia2Clone.name = db_door_kia2_prfb.name;
	}
	/// <summary>
	/// Spawned when either "jocyu_Katsugi" or "jocyu_Nekase" is set.
	/// </summary>
	void cloneDB_1F(){
		if(!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")
			&& !GlobalSetScript.joutaiList.Contains("jocyu_Nekase")){
			return;
		}
		GameObject db_door_1FClone = Instantiate(db_door_1F_prfb);
		db_door_1FClone.name = db_door_1F_prfb.name;
	}
	/// <summary>
	/// The ki2a door blocker exists from "yuka1B_Opened" until "ki2a_Opened".
	/// </summary>
	void cloneDB_ki2a(){
		if(!GlobalSetScript.joutaiList.Contains("yuka1B_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("ki2a_Opened")){
			return;
		}
		GameObject ki2aClone = Instantiate(db_door_ki2a_prfb);
		ki2aClone.name = db_door_ki2a_prfb.name;
	}
	/// <summary>
	/// The iron door blocker exists from "kamon_Seting" until "tetsu_Opened".
	/// </summary>
	void cloneDB_tetsu(){
		if(!GlobalSetScript.joutaiList.Contains("kamon_Seting")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("tetsu_Opened")){
			return;
		}
		GameObject tetsuClone = Instantiate(db_door_tetsu_prfb);
		tetsuClone.name = db_door_tetsu_prfb.name;
	}
	/// <summary>
	/// The kaidan_2 prefab exists from "kisaka_Opened" until "kaidan2_Down". kasshaSetUp later
	/// rotates an object found under that same name.
	/// </summary>
	void cloneDB_kaidan2(){
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("kaidan2_Down")){
			return;
		}
		GameObject kaidan2Clone = Instantiate(db_kaidan_2_prfb);
		kaidan2Clone.name = db_kaidan_2_prfb.name;
	}
	/// <summary>
	/// The pulley blocker is removed once "rope_Seting" is set.
	/// </summary>
	void cloneDB_kassha(){
		if(GlobalSetScript.joutaiList.Contains("rope_Seting")){
			return;
		}
		GameObject kasshaClon = Instantiate(db_kassha_prfb);
		kasshaClon.name = db_kassha_prfb.name;
	}
	/// <summary>
	/// "kaidan2_Down" takes priority. The rope is then spawned and sent db_ropePropatyChange. With
	/// only "rope_Seting" it is spawned as it is, and with neither flag nothing is created.
	/// </summary>
	public void cloneDB_rope(){
		if(GlobalSetScript.joutaiList.Contains("kaidan2_Down")){
			GameObject db_ropeClone = Instantiate(db_rope_prfb);
			db_ropeClone.name = db_rope_prfb.name;
			db_ropeClone.SendMessage("db_ropePropatyChange");
		}else
		if(GlobalSetScript.joutaiList.Contains("rope_Seting")){
			GameObject db_ropeClone = Instantiate(db_rope_prfb);
			db_ropeClone.name = db_rope_prfb.name;
		}
	}
	/// <summary>
	/// Requires "jikuura_Opened". An unopened safe is always spawned. An opened one stays only
	/// while the kamonita plate is neither in the item list nor set in place.
	/// </summary>
	void cloneDB_kinko(){
		if(!GlobalSetScript.joutaiList.Contains("jikuura_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("kinko_Opened")){
			for(int q = 0;q<kazu;q++){
				if(GlobalSetScript.itemUDList[q][1] == "kamonita"){
					return;
				}
			}
			if(GlobalSetScript.joutaiList.Contains("kamon_Seting")){
				return;
			}
			GameObject kinkoClone = Instantiate(db_kinko_prfb);
			kinkoClone.name = db_kinko_prfb.name;
		}else{
			GameObject kinkoClone = Instantiate(db_kinko_prfb);
			kinkoClone.name = db_kinko_prfb.name;
		}
	}
	/// <summary>
	/// Shelves 01–10 are always spawned. 11 and 12 are left out once "kamon_Seting" is set,
	/// matching the shelf swap in ykkbIN_Load.
	/// </summary>
	void cloneDB_hondana(){

			GameObject db_hondana01_Clone = Instantiate(db_hondana01_prfb);
			db_hondana01_Clone.name = db_hondana01_prfb.name;
			GameObject db_hondana02_Clone = Instantiate(db_hondana02_prfb);
			db_hondana02_Clone.name = db_hondana02_prfb.name;
			GameObject db_hondana03_Clone = Instantiate(db_hondana03_prfb);
			db_hondana03_Clone.name = db_hondana03_prfb.name;
			GameObject db_hondana04_Clone = Instantiate(db_hondana04_prfb);
			db_hondana04_Clone.name = db_hondana04_prfb.name;
			GameObject db_hondana05_Clone = Instantiate(db_hondana05_prfb);
			db_hondana05_Clone.name = db_hondana05_prfb.name;
			GameObject db_hondana06_Clone = Instantiate(db_hondana06_prfb);
			db_hondana06_Clone.name = db_hondana06_prfb.name;
			GameObject db_hondana07_Clone = Instantiate(db_hondana07_prfb);
			db_hondana07_Clone.name = db_hondana07_prfb.name;
			GameObject db_hondana08_Clone = Instantiate(db_hondana08_prfb);
			db_hondana08_Clone.name = db_hondana08_prfb.name;
			GameObject db_hondana09_Clone = Instantiate(db_hondana09_prfb);
			db_hondana09_Clone.name = db_hondana09_prfb.name;
			GameObject db_hondana10_Clone = Instantiate(db_hondana10_prfb);
			db_hondana10_Clone.name = db_hondana10_prfb.name;
			if(!GlobalSetScript.joutaiList.Contains("kamon_Seting")){
				GameObject db_hondana11_Clone = Instantiate(db_hondana11_prfb);
				db_hondana11_Clone.name = db_hondana11_prfb.name;
				GameObject db_hondana12_Clone = Instantiate(db_hondana12_prfb);
				db_hondana12_Clone.name = db_hondana12_prfb.name;
			}
	}
	/// <summary>
	/// Requires "kisaka_Opened". With any clock wrong, kamondai is always spawned, shifted to (0,
	/// 0, -0.007) if "clock_Seting" is set. With all clocks right it is spawned only while
	/// "clock_Seting" is absent.
	/// </summary>
	void cloneDB_kamondai(){
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(!clock0_OK || !clock1_OK || !clock2_OK){
			//水も漏れる
			if(GlobalSetScript.joutaiList.Contains("clock_Seting")){
				db_kamondai = Instantiate(db_kamondai_prfb);
				db_kamondai.name = db_kamondai_prfb.name;
				db_kamondai.transform.position = new Vector3(0, 0, -0.007f);
			}else{
				db_kamondai = Instantiate(db_kamondai_prfb);
				db_kamondai.name = db_kamondai_prfb.name;
			}
			return;
		}
		//
		if(GlobalSetScript.joutaiList.Contains("clock_Seting")){
			// All three clocks are right and the hands are already set, so this kamondai is not
			// needed.
			return;
		}
		db_kamondai = Instantiate(db_kamondai_prfb);
		db_kamondai.name = db_kamondai_prfb.name;
	}
	/// <summary>
	/// Called only from Start with EVcamfrag 25. It starts the opening when all clocks are right
	/// and "clock_Seting" is absent, and the closing when a clock is wrong while "clock_Seting" is
	/// set. Every other case, including "kamon_Seting", does nothing.
	/// </summary>
	void kubomiScript(){
		if(GlobalSetScript.joutaiList.Contains("kamon_Seting")){
			return;
		}
		if(clock0_OK && clock1_OK && clock2_OK){
			if(!GlobalSetScript.joutaiList.Contains("clock_Seting")){
				//針填め
				StartCoroutine(kubomiONOFF("ON"));
			}
		}else{
			if(GlobalSetScript.joutaiList.Contains("clock_Seting")){
				//ON状態で初回の為OFF
				StartCoroutine(kubomiONOFF("OFF"));
			}
		}
	}
	/// <summary>
	/// Sets EVcamfrag to 1000 first, which moves PointL6 onto EVcam01 in Update. After 0.7 seconds
	/// it sends kubomiOpen or kubomiClose to Global_Null. Any other argument only sets the mode and
	/// waits.
	/// </summary>
	IEnumerator kubomiONOFF(string ONOFF){
		GlobalSetScript.EVcamfrag = 1000;
		yield return new WaitForSeconds(0.7f);
		switch(ONOFF){
			case "ON"://針填め
				Global_Null.SendMessage("kubomiOpen");
				break;
			case "OFF"://ON状態で初回の為OFF
				Global_Null.SendMessage("kubomiClose");
				break;
		}
		yield break;
	}
	/// <summary>
	/// The hollow is spawned only when "kisaka_Opened" is set, "kamon_Seting" is absent and all
	/// three clocks match.
	/// </summary>
	void cloneDB_kubomi(){
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("kamon_Seting")){
			return;
		}
		if(clock0_OK && clock1_OK && clock2_OK){
			GameObject kubomiClone = Instantiate(db_kubomi_prfb);
			kubomiClone.name = db_kubomi_prfb.name;
		}
	}
	/// <summary>
	/// The first-floor lever blocker stays until "yuka1B_Opened". kaigaSetUp then tilts the scene
	/// lever_1F.
	/// </summary>
	void cloneDB_lever1F(){
		if(GlobalSetScript.joutaiList.Contains("yuka1B_Opened")){
			return;
		}
		GameObject lever_1 = Instantiate(db_lever1F_prfb);
		lever_1.name = db_lever1F_prfb.name;
	}
	/// <summary>
	/// The second-floor lever blocker exists between "kisaka_Opened" and "yuka2F_Opened", and
	/// yuka2FSetUp tilts lever_2F afterwards.
	/// </summary>
	void cloneDB_lever2F(){
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("yuka2F_Opened")){
			return;
		}
		GameObject lever_2 = Instantiate(db_lever2F_prfb);
		lever_2.name = db_lever2F_prfb.name;
	}
	void cloneDB_jikuura(){
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		GameObject jikuuraClone = Instantiate(db_jikuura_prfb);
		jikuuraClone.name = db_jikuura_prfb.name;
	}
	void cloneDB_2FbIN(){
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("2Fb_Opened")){
			return;
		}
		GameObject db_door_2FbClone = Instantiate(db_door_2FbIN_prfb);
		db_door_2FbClone.name = db_door_2FbIN_prfb.name;
	}

	/// <summary>
	/// Public so the plate can be respawned when "kamon_Seting" is set during play.
	/// </summary>
	public void clone_kamonita(){
		if(GlobalSetScript.joutaiList.Contains("kamon_Seting")){
			GameObject kamonitaClone = Instantiate(kamonita_prfb);
			kamonitaClone.name = kamonita_prfb.name;
		}
	}
	/// <summary>
	/// All six hands are spawned on every entry and turned to the saved clockList angles.
	/// </summary>
	void clone_hari(){//おそらく毎回クローンしても、大丈夫…なはず…
		GameObject hari_L1_clone = Instantiate(hari_L1_prfb);
		hari_L1_clone.name = hari_L1_prfb.name;
		GameObject hari_L2_clone = Instantiate(hari_L2_prfb);
		hari_L2_clone.name = hari_L2_prfb.name;
		GameObject hari_L3_clone = Instantiate(hari_L3_prfb);
		hari_L3_clone.name = hari_L3_prfb.name;
		GameObject hari_S1_clone = Instantiate(hari_S1_prfb);
		hari_S1_clone.name = hari_S1_prfb.name;
		GameObject hari_S2_clone = Instantiate(hari_S2_prfb);
		hari_S2_clone.name = hari_S2_prfb.name;
		GameObject hari_S3_clone = Instantiate(hari_S3_prfb);
		hari_S3_clone.name = hari_S3_prfb.name;
		// Clock 0 rotates about X, with element 0 on the S hand and element 1 on the L hand. For
		// example, (50, 240) gives S1 50° and L1 240°.
		hari_S1_clone.transform.eulerAngles = new Vector3(GlobalSetScript.clockList[0][0], 0f, 0f);
		hari_L1_clone.transform.eulerAngles = new Vector3(GlobalSetScript.clockList[0][1], 0f, 0f);
		// Clock 1 uses negated Z angles, so (75, 180) becomes S2 -75° and L2 -180°. Clock 2 uses
		// its values as they are.
		hari_S2_clone.transform.eulerAngles = new Vector3(0f, 0f, GlobalSetScript.clockList[1][0] * -1f);
		hari_L2_clone.transform.eulerAngles = new Vector3(0f, 0f,GlobalSetScript.clockList[1][1] * -1f);
		hari_S3_clone.transform.eulerAngles = new Vector3(0f, 0f, GlobalSetScript.clockList[2][0]);
		hari_L3_clone.transform.eulerAngles = new Vector3(0f, 0f, GlobalSetScript.clockList[2][1]);
	}
	/// <summary>
	/// The three clock blockers stay until "kamon_Seting".
	/// </summary>
	void cloneDB_clock(){
		if(!GlobalSetScript.joutaiList.Contains("kamon_Seting")){
			GameObject db_clock1_Clone = Instantiate(db_clock1_prfb);
			db_clock1_Clone.name = db_clock1_prfb.name;
			GameObject db_clock2_Clone = Instantiate(db_clock2_prfb);
			db_clock2_Clone.name = db_clock2_prfb.name;
			GameObject db_clock3_Clone = Instantiate(db_clock3_prfb);
			db_clock3_Clone.name = db_clock3_prfb.name;
		}
	}
	/// <summary>
	/// Medicine pickups unlock in stages. Pickup 1 is always available. 2 and 9 also need
	/// "kisaka_Opened". 3 and 7 need "kaidan2_Down" on top of that. Each is skipped once its
	/// kusuriGet flag is set.
	/// </summary>
	void cloneDB_kusuri(){
		if(!GlobalSetScript.joutaiList.Contains("kusuriGet_1")){
			GameObject db_kusuri_1_Clone = Instantiate(db_kusuri_1_prfb);
			db_kusuri_1_Clone.name = db_kusuri_1_prfb.name;
		}
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(!GlobalSetScript.joutaiList.Contains("kusuriGet_2")){
			GameObject db_kusuri_2_Clone = Instantiate(db_kusuri_2_prfb);
			db_kusuri_2_Clone.name = db_kusuri_2_prfb.name;
		}
		if(!GlobalSetScript.joutaiList.Contains("kusuriGet_9")){
			GameObject db_kusuri_9_Clone = Instantiate(db_kusuri_9_prfb);
			db_kusuri_9_Clone.name = db_kusuri_9_prfb.name;
		}
		if(!GlobalSetScript.joutaiList.Contains("kaidan2_Down")){
			return;
		}
		if(!GlobalSetScript.joutaiList.Contains("kusuriGet_3")){
			GameObject db_kusuri_3_Clone = Instantiate(db_kusuri_3_prfb);
			db_kusuri_3_Clone.name = db_kusuri_3_prfb.name;
		}
		if(!GlobalSetScript.joutaiList.Contains("kusuriGet_7")){
			GameObject db_kusuri_7_Clone = Instantiate(db_kusuri_7_prfb);
			db_kusuri_7_Clone.name = db_kusuri_7_prfb.name;
		}
	}
	/// <summary>
	/// Same staging with "yuka1B_Opened", "kisaka_Opened" and "kaidan2_Down". Flags are matched as
	/// exact strings, and the two-digit ones are written without an underscore, e.g. "mokkanGet14".
	/// </summary>
	void cloneDB_mokkan(){
		if(!GlobalSetScript.joutaiList.Contains("mokkanGet_1")){
			GameObject db_mokkan_1_Clone = Instantiate(db_mokkan_1_prfb);
			db_mokkan_1_Clone.name = db_mokkan_1_prfb.name;
		}
		if(!GlobalSetScript.joutaiList.Contains("yuka1B_Opened")){
			return;
		}
		if(!GlobalSetScript.joutaiList.Contains("mokkanGet14")){
			GameObject db_mokkan_14_Clone = Instantiate(db_mokkan_14_prfb);
			db_mokkan_14_Clone.name = db_mokkan_14_prfb.name;
		}
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(!GlobalSetScript.joutaiList.Contains("mokkanGet_2")){
			GameObject db_mokkan_2_Clone = Instantiate(db_mokkan_2_prfb);
			db_mokkan_2_Clone.name = db_mokkan_2_prfb.name;
		}
		if(!GlobalSetScript.joutaiList.Contains("mokkanGet10")){
			GameObject db_mokkan_10_Clone = Instantiate(db_mokkan_10_prfb);
			db_mokkan_10_Clone.name = db_mokkan_10_prfb.name;
		}
		if(!GlobalSetScript.joutaiList.Contains("kaidan2_Down")){
			return;
		}
		if(!GlobalSetScript.joutaiList.Contains("mokkanGet_3")){
			GameObject db_mokkan_3_Clone = Instantiate(db_mokkan_3_prfb);
			db_mokkan_3_Clone.name = db_mokkan_3_prfb.name;
		}
		if(!GlobalSetScript.joutaiList.Contains("mokkanGet11")){
			GameObject db_mokkan_11_Clone = Instantiate(db_mokkan_11_prfb);
			db_mokkan_11_Clone.name = db_mokkan_11_prfb.name;
		}
	}
	/// <summary>
	/// The charm is spawned after "yayoi_Looked" and before "tetsu_Opened", unless key_Y is in the
	/// item list. cloneHikari6 uses the same window.
	/// </summary>
	void cloneDB_omamori(){
		if(!GlobalSetScript.joutaiList.Contains("yayoi_Looked")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("tetsu_Opened")){
			return;
		}
		for(int q = 0;q<kazu;q++){
			if(GlobalSetScript.itemUDList[q][1] == "key_Y"){
				return;
			}
		}
		GameObject db_omamoriClone = Instantiate(db_omamori_prfb);
		db_omamoriClone.name = db_omamori_prfb.name;
	}
	/// <summary>
	/// Spawned after "kisaka_Opened" until "ochaNonda_2" is set.
	/// </summary>
	void cloneDB_ocha(){
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(!GlobalSetScript.joutaiList.Contains("ochaNonda_2")){
			GameObject db_ocha2_Clone = Instantiate(db_ocha2_prfb);
			db_ocha2_Clone.name = db_ocha2_prfb.name;
		}
	}
	/// <summary>
	/// Each pot is present until its own Meshi_tabeta flag is set.
	/// </summary>
	void cloneDB_okama(){
		if(!GlobalSetScript.joutaiList.Contains("Meshi_tabeta1")){
			GameObject db_okama1_Clone = Instantiate(db_okama1_prfb);
			db_okama1_Clone.name = db_okama1_prfb.name;
		}
		if(!GlobalSetScript.joutaiList.Contains("Meshi_tabeta2")){
			GameObject db_okama2_Clone = Instantiate(db_okama2_prfb);
			db_okama2_Clone.name = db_okama2_prfb.name;
		}
	}
	/// <summary>
	/// Always spawned. With "2Fb_Opened", the pose is replaced: z moves from -25.326 to -25.295 and
	/// the rotation changes from (90, 90, 0) to (0, 0, -90).
	/// </summary>
	void cloneKusabiIN(){
			GameObject kusabiINClone = Instantiate(kusabiIN_prfb);
			kusabiINClone.name = kusabiIN_prfb.name;
			kusabiINClone.transform.position = new Vector3(13.465f, 5.601f, -25.326f);
			kusabiINClone.transform.eulerAngles = new Vector3(90f, 90f, 0f);
			if(GlobalSetScript.joutaiList.Contains("2Fb_Opened")){
				kusabiINClone.transform.position = new Vector3(13.465f, 5.601f, -25.295f);
				kusabiINClone.transform.eulerAngles = new Vector3(0f, 0f, -90f);
			}
	}
	//光
	void cloneHikari4(){
		// The highlight for the gold key follows the same rule as cloneKey_G, so the effect and
		// the pickup appear together.
		for(int q = 0;q<kazu;q++){
			if(GlobalSetScript.itemUDList[q][1] == "key_G"){
				return;
			}
		}
		if(!GlobalSetScript.joutaiList.Contains("ki2a_Opened") && GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			GameObject ef_hikari4Clone = Instantiate(ef_hikari4_prfb);
			ef_hikari4Clone.name = ef_hikari4_prfb.name;
		}
	}
	void cloneHikari5(){
		for(int q = 0;q<kazu;q++){
			if(GlobalSetScript.itemUDList[q][1] == "key_S"){
				return;
			}
		}
		// The same pairing for key_S, within the window that ends at "hnrW_Opened".
		if(!GlobalSetScript.joutaiList.Contains("hnrW_Opened") && GlobalSetScript.joutaiList.Contains("ki2a_Opened")){
			GameObject ef_hikari5Clone = Instantiate(ef_hikari5_prfb);
			ef_hikari5Clone.name = ef_hikari5_prfb.name;
		}
	}
	void cloneHikari6(){
		for(int q = 0;q<kazu;q++){
			if(GlobalSetScript.itemUDList[q][1] == "key_Y"){
				return;
			}
		}
		// The same pairing for key_Y and the charm spawned by cloneDB_omamori.
		if(GlobalSetScript.joutaiList.Contains("yayoi_Looked") && !GlobalSetScript.joutaiList.Contains("tetsu_Opened")){
			GameObject ef_hikari6Clone = Instantiate(ef_hikari6_prfb);
			ef_hikari6Clone.name = ef_hikari6_prfb.name;
		}
	}
	void cloneHikari7(){
		//手燭に
	if(!GlobalSetScript.joutaiList.Contains("handle_Set")){
			GameObject ef_hikari7Clone = Instantiate(ef_hikari7_prfb);
			ef_hikari7Clone.name = ef_hikari7_prfb.name;
			// temochi_handle was assigned by cloneTemochi_handle under the same "handle_Set"
			// absent condition, so the effect moves with the handle.
			ef_hikari7Clone.transform.parent = temochi_handle.transform;
			// The glow mesh starts hidden unless "jocyu_Katsugi" is set.
			if(!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")){//引き摺りなら初回は見えてる
				ef_hikari7Clone.GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}

	/// <summary>
	/// With "powUP_KG" the mirror particles are turned off. GameObject.Find needs them to still be
	/// active at this point.
	/// </summary>
	void PtKGjinkiOFF(){
		if(GlobalSetScript.joutaiList.Contains("powUP_KG")){
			GameObject Particle_kagami = GameObject.Find("Particle_kagami");
			Particle_kagami.SetActive(false);
		}
	}

	//地点固定musuem
	void kaigaSetUp(){
		// "yuka1B_Opened" is checked first and also tilts lever_1F. "kaiga_Moved" on its own moves
		// only the painting. Both put kaiga_2 at the same spot.
		GameObject kaiga_2 = GameObject.Find("kaiga_2");
		if(GlobalSetScript.joutaiList.Contains("yuka1B_Opened")){
			kaiga_2.transform.position = new Vector3(10.347f,2.132f,-23.865f);
			GameObject lever_1F = GameObject.Find("lever_1F");
			lever_1F.transform.eulerAngles = new Vector3(45f,-180f,0f);
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("kaiga_Moved")){
			kaiga_2.transform.position = new Vector3(10.347f,2.132f,-23.865f);
			return;
		}
	}
	void yuka1BSetUp(){
		//現在いるscene時点に位置
		if(GlobalSetScript.joutaiList.Contains("yuka1B_Opened")){
			//消えている yk1B開いてたらここ
			GameObject ugokuyuka_1B = GameObject.Find("ugokuyuka_1B");
			// Moves the 1B floor panel to its open position.
			ugokuyuka_1B.transform.position = new Vector3(9.993f, 0.169f, -24.089f);
			return;
		}
	}
	/// <summary>
	/// Needs both "kisaka_Opened" and "yuka2F_Opened". It slides the 2F floor panel and tilts its
	/// lever to 45°.
	/// </summary>
	void yuka2FSetUp(){
		if(!GlobalSetScript.joutaiList.Contains("kisaka_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("yuka2F_Opened")){
			GameObject ugokuyuka_2F = GameObject.Find("ugokuyuka_2F");
			ugokuyuka_2F.transform.position = new Vector3(13.581f, 4.314f, -21.303f);
			GameObject lever_2F = GameObject.Find("lever_2F");
			lever_2F.transform.eulerAngles = new Vector3(45f,-180f,0f);
			return;
		}
	}
	/// <summary>
	/// Public so the rope can be rebuilt after "rope_Seting" changes. It places a new rp clone at a
	/// fixed point and resets the Animator's ropeNow to 0.
	/// </summary>
	public void ropeSetUp(){
		if(!GlobalSetScript.joutaiList.Contains("rope_Seting")){
			return;
		}
		//縄俯瞰の戻し位置
		GameObject rp_Clon = Instantiate(rp_prfb);
		rp_Clon.name = rp_prfb.name;
		rp_Clon.transform.position = new Vector3(8.0308f, 4.4253f, -8.25746f);
		Animator ropeAnim = rp_Clon.GetComponent<Animator>();
		ropeAnim.SetInteger("ropeNow",0);
	}
	/// <summary>
	/// Needs both "2Fb_Opened" and "kaidan2_Down". It rotates the object named kaidan_2 to (-90, 0,
	/// 0).
	/// </summary>
	void kasshaSetUp(){
		if(!GlobalSetScript.joutaiList.Contains("2Fb_Opened")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("kaidan2_Down")){
			GameObject kassha = GameObject.Find("kaidan_2");
			kassha.transform.eulerAngles = new Vector3(-90, 0, 0);
			return;
		}
	}
	void daizaSetUp(){
	}
	/// <summary>
	/// Needs "kaidan2_Down" and "kamon_Seting". It turns hondana_2 and hondana_3 to their moved
	/// rotations.
	/// </summary>
	void hondanaSetUp(){
		if(!GlobalSetScript.joutaiList.Contains("kaidan2_Down")){
			return;
		}
		if(GlobalSetScript.joutaiList.Contains("kamon_Seting")){
			GameObject hondana_2 = GameObject.Find("hondana_2");
			hondana_2.transform.eulerAngles = new Vector3(-90, 0, 180);
			GameObject hondana_3 = GameObject.Find("hondana_3");
			hondana_3.transform.eulerAngles = new Vector3(-90, 0, 0);
			return;
		}
	}
	/// <summary>
	/// Fires the event when the player reaches the himei wall. It runs once, because EVcamfrag
	/// becomes 1 and any value of 1 or more blocks a repeat from Update's per-frame call.
	/// </summary>
	void toHimei(){
		if(GlobalSetScript.EVcamfrag >= 1){
			//既に御遼弥は始動済み
			return;
		}
		// The order matters. Setting the event value first keeps later frames out. Then movement
		// is disabled, the trigger wall is destroyed, the walk key is reset and the screen is set
		// to opaque black before Obj_kouka plays the sound.
		GlobalSetScript.EVcamfrag = 1;
		controller.enabled = false;
		Destroy(kabe_himei);
		animatorPC.SetInteger("nowKey",0);
		fadePanel.color = new Color(0, 0, 0, 1);
		Obj_koukaScript.himeiKikoeru();
	}

	/// <summary>
	/// Leaving Scene_IN turns CamSwapIN off on both cameras. GameObject.Find returns null once
	/// those objects are destroyed, which protects the GetComponent calls.
	/// </summary>
	void OnDestroy(){
		if(sceneName == "Scene_IN"){
			//違うsceneに移ったらmanualフラグを消す
			if(GameObject.Find("cam_Main") != null){
				cam_Main.GetComponent<CamSwapIN>().enabled = false;
			}
			if(GameObject.Find("cam_syukan") != null){
				cam_syukan.GetComponent<CamSwapIN>().enabled = false;
			}
		}
	}
}
