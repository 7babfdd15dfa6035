/*
 * Carries out the player's use/don't-use choice for a selected item and runs the scripted result.
 * useUnuse first restores the player model's renderers, head collider, boss bar, buttons and event
 * sounds. For choice 1 it passes the first entry of GlobalSetScript.useList to itemUsed. itemUsed
 * checks the active scene, the distance to a target object, PCmoveScript.bokoName and string flags
 * in GlobalSetScript.joutaiList; on success it shows a message and starts a coroutine or a delayed
 * Invoke by name, and otherwise it shows the "no reason to use" message. Most follow-ups wait
 * until MessageScript.scenarios is empty, set EVcamfrag to 1, fade to black, change scene objects
 * and flags, then fade back in and reset EVcamfrag to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement; 
using Rewired;

public class iconUse : MonoBehaviour
{
	GlobalSet GlobalSetScript;
	SaveLoad SaveLoadScript;
	CheckON CheckONScript;
	GameObject message;
	Message MessageScript;

	Image fadePanel;

	Text bikouText;

	Image Btn_Use;
	Image Btn_unUse;

	string sceneName;

	GameObject PC;
	GameObject atama_Col;
	SphereCollider atama_Collider;
	Animator animator;
	PCmove PCmoveScript;
	Fade FadeScript;
	GameObject Event_SE1;
	eventSE eventSE1Script;
	GameObject Event_SE2;
	eventSE eventSE2Script;

	/// <summary>
	/// Set only by the itakire_use branch of itemUsed and read later by ItaUsed_after, so that
	/// Invoke depends on this branch having run first.
	/// </summary>
	GameObject kabe_hashi_stop;

	GameObject bar_red;
	Renderer barREDrend;
	/// <summary>
	/// Scratch copy of bar_red's scale, reused by kusuriUse_Cor and kusuriUse_After to change only
	/// the z axis.
	/// </summary>
	Vector3 Redscl;
	Param ParamScript;

	GameObject bar_boss;
	Vector3 barBossPos;

	GameObject BGM_Introer;
	AudioSource audioS_Introer;
	GameObject BGM_Looper;
	AudioSource audioS_Looper;
	OtoIdou OtoIdouScript;
	/// <summary>
	/// Index into GlobalSetScript.itemUDList found by okeKumiage. Because it is a field, a search
	/// with no match leaves the value from an earlier run, which is 0 on the first run.
	/// </summary>
	int okeListPos;

	GameObject camTempLegacy;
	Camera EVcam01;
	Animation animCam;
	/// <summary>
	/// Camera clip loaded from Resources in pompTurn and removed and unloaded in pompTurned; it is
	/// null between those two calls.
	/// </summary>
	AnimationClip camClip1;

	/// <summary>
	/// Public clips that are set on the component rather than in code; they are played through
	/// GlobalSetScript.playSE_system or OtoIdouScript.playSE_OtoIdou.
	/// </summary>
	public AudioClip	SE_HPup;
	public AudioClip	SE_save;
	public AudioClip	SE_oku;
	public AudioClip	SE_key_open;

	/// <summary>
	/// Rewired player 0, read by useUnuse to check whether the FirstPersonViewing button is held.
	/// </summary>
	Player player0;

	/// <summary>
	/// Caches components by object name, so each named object must exist in the loaded scene; a
	/// missing one makes the chained GetComponent throw. Start must run before useUnuse, because
	/// useUnuse needs player0 and GlobalSetScript.
	/// </summary>
	void Start ()
	{
		player0 = ReInput.players.GetPlayer (0);

		GlobalSetScript = GetComponent<GlobalSet> ();
		SaveLoadScript = GetComponent<SaveLoad> ();
		CheckONScript = GetComponent<CheckON> ();

		message = GameObject.Find ("message");
		MessageScript = message.GetComponent<Message> ();

		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();

		bikouText = GameObject.Find ("bikou").GetComponent<Text> ();


		Btn_Use = GameObject.Find ("Btn_Use").GetComponent<Image> ();
		Btn_unUse = GameObject.Find ("Btn_unUse").GetComponent<Image> ();

		PC = GameObject.Find ("PC");
		atama_Col = PC.transform.Find ("atama_Col").gameObject;
		atama_Collider = atama_Col.GetComponent<SphereCollider> ();
		animator = PC.GetComponent<Animator> ();
		PCmoveScript = PC.GetComponent<PCmove> ();
		FadeScript = GetComponent<Fade> ();
		Event_SE1 = GameObject.Find ("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE> ();
		Event_SE2 = GameObject.Find ("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE> ();

		bar_red = GameObject.Find ("bar_red");
		barREDrend = bar_red.GetComponent<Renderer> ();
		ParamScript = GetComponent<Param> ();

		bar_boss = GameObject.Find ("bar_boss");

		BGM_Introer = GameObject.Find ("BGM_Introer");
		audioS_Introer = BGM_Introer.GetComponent<AudioSource> ();
		BGM_Looper = GameObject.Find ("BGM_Looper");
		audioS_Looper = BGM_Looper.GetComponent<AudioSource> ();

		// OtoIdou is taken from the same fadePanel object whose Image is cached above.
		OtoIdouScript = GameObject.Find ("fadePanel").GetComponent<OtoIdou> ();

		camTempLegacy = GameObject.Find ("camTempLegacy");
		EVcam01 = GameObject.Find ("EVcam01").GetComponent<Camera> ();
	}

	/// <summary>
	/// Entry point for the use/don't-use buttons: csr 1 uses the item and csr 2 cancels. The shared
	/// reset steps run for any csr value, and values other than 1 or 2 do only those steps.
	/// </summary>
	public void useUnuse (int csr)
	{
		// The PC and its parts are looked up again on every call, so later steps use the current
		// PC object rather than the one cached in Start.
		PC = GameObject.Find ("PC");
		animator = PC.GetComponent<Animator> ();
		PCmoveScript = PC.GetComponent<PCmove> ();
		atama_Col = PC.transform.Find ("atama_Col").gameObject;
		atama_Collider = atama_Col.GetComponent<SphereCollider> ();

		// While FirstPersonViewing is held, the model renderers and the head collider are left as
		// they are.
		if (!player0.GetButton ("FirstPersonViewing")) {
			
			// The renderer layout depends on PC's child order: with kamen_ON, children 0-5 are
			// shown and 6 is hidden; with neither flag, 0 is hidden and 1-6 are shown; with
			// shisyou_PC, 0-7 are all shown. PC therefore needs at least seven children, or eight
			// when shisyou_PC is set, or GetChild throws.
			if (!GlobalSetScript.joutaiList.Contains ("shisyou_PC")) {
				//仮面オンのとき
				if (GlobalSetScript.joutaiList.Contains ("kamen_ON")) {
				
					for (int i = 0; i <= 5; i++) {	
						GameObject PCmodel = PC.gameObject.transform.GetChild (i).gameObject;	
						PCmodel.GetComponent<Renderer> ().enabled = true;	
					}	
					GameObject myKao = PC.gameObject.transform.GetChild (6).gameObject;	
					myKao.GetComponent<Renderer> ().enabled = false;	
				}
				//おめかしなし
				else {
					
					GameObject myModel = PC.gameObject.transform.GetChild (0).gameObject;	
					myModel.GetComponent<Renderer> ().enabled = false;	

					for (int i = 1; i <= 6; i++) {	
						GameObject PCmodel = PC.gameObject.transform.GetChild (i).gameObject;	
						PCmodel.GetComponent<Renderer> ().enabled = true;	
					}	

				}	
			} else {
				for (int i = 0; i <= 7; i++) {	
					GameObject PCmodel = PC.gameObject.transform.GetChild (i).gameObject;	
					PCmodel.GetComponent<Renderer> ().enabled = true;	
				}	
			}	

			atama_Collider.enabled = true;
		}

		// This local shadows the barBossPos field. The exact float comparison moves the boss bar
		// only when it sits at -6.1 exactly, so a second call finds -5.45 and leaves it alone.
		if (GlobalSetScript.joutaiList.Contains ("BossBar_ON")) {
			Vector3 barBossPos = bar_boss.transform.position;
			if (barBossPos.y == -6.1f) {
				barBossPos.y = -5.45f;
				bar_boss.transform.position = barBossPos;
			}
		}

		// Both buttons are moved to local y -460 with x and z kept, and their colour is then reset
		// through modosuBtnColor.
		Vector3 BtnPos = Btn_Use.rectTransform.localPosition;
		Btn_Use.rectTransform.localPosition = new Vector3 (BtnPos.x, -460f, BtnPos.z);
		Vector3 BtnPos1 = Btn_unUse.rectTransform.localPosition;
		Btn_unUse.rectTransform.localPosition = new Vector3 (BtnPos1.x, -460f, BtnPos1.z);

		Btn_Use.SendMessage ("modosuBtnColor");
		Btn_unUse.SendMessage ("modosuBtnColor");

		// ReStartPlay is sent to both event sound objects on every call, whichever choice was
		// made.
		Event_SE1.SendMessage ("ReStartPlay");
		Event_SE2.SendMessage ("ReStartPlay");

		switch (csr) {
		// mssr receives an empty string before itemUsed may send its own text. useList[0] throws
		// if the list is empty. The list is cleared only after itemUsed returns, and the
		// coroutines it starts do not read useList.
		case 1:
			message.SendMessage ("mssr", string.Empty);	
			itemUsed (GlobalSetScript.useList [0]);

			GlobalSetScript.useList.Clear ();	
			bikouText.text = null;
			break;
		case 2:
			message.SendMessage ("mssr", string.Empty);	

			GlobalSetScript.useList.Clear ();	
			bikouText.text = null;
			// Cancelling also resets itemFrag and EVcamfrag to 0; the use path leaves these to the
			// coroutines it starts.
			GlobalSetScript.itemFrag = 0;
			GlobalSetScript.EVcamfrag = 0;
			break;
		}
	}


	/// <summary>
	/// Dispatches on the item's effect string. An effect with no matching case does nothing and
	/// shows no message. Proximity branches compare the distance between the position captured here
	/// and a target: 1.2 for doors and stands, 2 for the character ke. For example, PC at (0,0,0)
	/// and a door at (1,0,0.5) gives about 1.118, which passes.
	/// </summary>
	void itemUsed (string ULkouka)
	{
		Vector3 PCpos = PC.transform.position;

		sceneName = SceneManager.GetActiveScene ().name;

		switch (ULkouka) {
		
		case "itakire_use":
			if (sceneName == "Scene_Mori") {
				kabe_hashi_stop = GameObject.Find ("kabe_hashi_stop");
				Vector3 katsugiPos = kabe_hashi_stop.transform.position;
				float distance = Vector3.Distance (PCpos, katsugiPos);

				if (distance <= 1.2f) {
					// The PC turns toward the stop object, and the rest of the work waits in
					// itakireUse_Cor until the message queue empties.
					PC.SendMessage ("turnPC", kabe_hashi_stop);	
					message.SendMessage ("mssr", "板を足場に出来そうだ/I might be able to use this board as a foothold./看來可以利用木板過橋。/看来可以利用木板过桥。");	
					StartCoroutine ("itakireUse_Cor");
				} else {
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;	
		case "key_R_open":
			// Each key opens one named door in one scene. On success the door object is destroyed,
			// an "_Opened" flag is added, and keyOpen_Cor is given the name of the method to
			// Invoke after the fade.
			if (sceneName == "Scene") {
				GameObject dbDoor = GameObject.Find ("db_door_hnrS");
				Vector3 katsugiPos = dbDoor.transform.position;
				float distance = Vector3.Distance (PCpos, katsugiPos);

				if (distance <= 1.2f) {
					PC.SendMessage ("turnPC", dbDoor);	
					// turnPC is sent before the door is destroyed, because SendMessage runs
					// immediately while the door still exists.
					Destroy (dbDoor);

					GlobalSetScript.joutaiList.Add ("hnrS_Opened");

					message.SendMessage ("mssr", "扉の鍵を開けた/Door unlocked./門鎖打開了。/门锁打开了。");	

					StartCoroutine ("keyOpen_Cor", "keyRopen_After");
					//	*EVに切替

				} else {
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;
		case "key_B_open":
			if (sceneName == "Scene") {
				GameObject dbDoor = GameObject.Find ("db_door_1F");
				Vector3 katsugiPos = dbDoor.transform.position;
				float distance = Vector3.Distance (PCpos, katsugiPos);

				if (distance <= 1.2f) {
					PC.SendMessage ("turnPC", dbDoor);	
					Destroy (dbDoor);
					GlobalSetScript.joutaiList.Add ("1F_Opened");

					message.SendMessage ("mssr", "扉の鍵を開けた/Door unlocked./門鎖打開了。/门锁打开了。");	

					StartCoroutine ("keyOpen_Cor", "keyBopen_After");
					//	*EVに切替

				} else {
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;	
		case "key_G_open":
			if (sceneName == "Scene_IN") {
				GameObject dbDoor = GameObject.Find ("db_door_ki2a");
				Vector3 katsugiPos = dbDoor.transform.position;
				float distance = Vector3.Distance (PCpos, katsugiPos);

				if (distance <= 1.2f) {
					PC.SendMessage ("turnPC", dbDoor);	
					Destroy (dbDoor);
					GlobalSetScript.joutaiList.Add ("ki2a_Opened");

					message.SendMessage ("mssr", "扉の鍵を開けた/Door unlocked./門鎖打開了。/门锁打开了。");	

					StartCoroutine ("keyOpen_Cor", "keyGopen_After");
				//	*EVに切替

				} else {
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;	
		case "key_S_open":
			if (sceneName == "Scene") {
				GameObject dbDoor = GameObject.Find ("db_door_hnrW");
				Vector3 katsugiPos = dbDoor.transform.position;
				float distance = Vector3.Distance (PCpos, katsugiPos);

				if (distance <= 1.2f) {
					PC.SendMessage ("turnPC", dbDoor);	
					Destroy (dbDoor);
					GlobalSetScript.joutaiList.Add ("hnrW_Opened");

					message.SendMessage ("mssr", "扉の鍵を開けた/Door unlocked./門鎖打開了。/门锁打开了。");	

					StartCoroutine ("keyOpen_Cor", "keySopen_After");
				//	*EVに切替

				} else {
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;	
		case "key_Y_open":
			if (sceneName == "Scene_IN") {
				// The Y key also needs the kamon_Seting flag from an earlier step before the
				// distance check runs.
				if (GlobalSetScript.joutaiList.Contains ("kamon_Seting")) {
					GameObject dbDoor = GameObject.Find ("db_door_tetsu");
					Vector3 katsugiPos = dbDoor.transform.position;
					float distance = Vector3.Distance (PCpos, katsugiPos);

					if (distance <= 1.2f) {
						PC.SendMessage ("turnPC", dbDoor);	
						Destroy (dbDoor);

						GlobalSetScript.joutaiList.Add ("tetsu_Opened");

						message.SendMessage ("mssr", "扉の鍵を開けた/Door unlocked./門鎖打開了。/门锁打开了。");	

						StartCoroutine ("keyOpen_Cor", "keyYopen_After");
					//	*EVに切替

					} else {
						message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
					}
				} else {
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;	
		case "mizukumi":
			// With oke_in_Mizu set, the filled pail is handed to ke within distance 2. Without it,
			// the pail is filled, but only in Scene_IN while standing on the bokoName IN_yk1B09_2.
			if (GlobalSetScript.joutaiList.Contains ("oke_in_Mizu")) {
				if (sceneName == "Scene_IN") {
					GameObject ke = GameObject.Find ("ke");
					Vector3 katsugiPos = ke.transform.position;
					float distance = Vector3.Distance (PCpos, katsugiPos);

					if (distance <= 2f) {
						
						// EVcamfrag is raised here, before the message is shown, and
						// oke_watasu_Cor later decides whether it is reset.
						GlobalSetScript.EVcamfrag = 1;
						
						PC.SendMessage ("turnPC", ke);	
						Animator keAnim = ke.GetComponent<Animator> ();	
						keAnim.SetTrigger ("go_keTalkOneShot");	
						//セリフを分岐	
						if (!GlobalSetScript.joutaiList.Contains ("tngi_Passed")) {	
							message.SendMessage ("mssr", "[志楼]御苦労さま。手拭いの方も頼むよ。/[Shiro]: Good work. Now for the hand towel./[志樓]: 辛苦了。還有手巾也麻煩妳了。/[志楼]: 辛苦了。还有手巾也麻烦你了。");	
						} else {	
							message.SendMessage ("mssr", "[志楼]おお、揃ったな。傷の手当てをしてやろう/[Shiro]: That takes care of that. Let's treat her wounds./[志樓]: 很好，東西齊了，幫她處理傷口吧。/[志楼]: 很好，东西齐了，帮她处理伤口吧。");	
						}	

						StartCoroutine ("oke_watasu_Cor");
					} else {
						message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
					}
				} else {
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else if (sceneName == "Scene_IN") {
				if (PCmoveScript.bokoName == "IN_yk1B09_2") {
					GlobalSetScript.EVcamfrag = 1;
					
					GameObject scl = GameObject.Find ("Scene_IN");
					// furomizu is found as a child of the Scene_IN root object rather than by a
					// global Find.
					GameObject ke = scl.transform.Find ("furomizu").gameObject;
					PC.SendMessage ("turnPC", ke);
					
					message.SendMessage ("mssr", "(これで湯船の水を汲もう…)/(Let's get the water of the bathtub in this...)/（用這個桶子裝浴池中的水吧…。）/（用这个桶子装浴池中的水吧…。）");	
					StartCoroutine ("okeKumiage");
				} else {
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;
		case "tenugui_watasu":
			if (sceneName == "Scene_IN") {
				GameObject ke = GameObject.Find ("ke");
				Vector3 katsugiPos = ke.transform.position;
				float distance = Vector3.Distance (PCpos, katsugiPos);

				if (distance <= 2f) {
					
					GlobalSetScript.EVcamfrag = 1;
					
					PC.SendMessage ("turnPC", ke);	
					Animator keAnim = ke.GetComponent<Animator> ();	
					keAnim.SetTrigger ("go_keTalkOneShot");	
					//セリフを分岐	
					if (!GlobalSetScript.joutaiList.Contains ("oke_Passed")) {	
						message.SendMessage ("mssr", "[志楼]御苦労さま。水桶の方も頼むよ。/[Shiro]: Excellent. Now for the water-filled wooden pail./[志樓]: 辛苦了。還有水桶也麻煩妳了。/[志楼]: 辛苦了。还有水桶也麻烦你了。");	
					} else {	
						message.SendMessage ("mssr", "[志楼]おお、揃ったな。傷の手当てをしてやろう/[Shiro]: That takes care of that. Let's treat her wounds./[志樓]: 很好，東西齊了，幫她處理傷口吧。/[志楼]: 很好，东西齐了，帮她处理伤口吧。");	
					}	
					
					StartCoroutine ("tenugui_watasu_Cor");
				} else {
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;

		case "handon_set":
			// The lantern check uses only bokoName and no scene name; both named spots are
			// accepted.
			if(PCmoveScript.bokoName == "Hnr_yk01" || PCmoveScript.bokoName == "Hnr_yk01_2"){

					GlobalSetScript.joutaiList.Add ("handon_Used");
					
					message.SendMessage ("mssr", "行燈に明りを灯した/Lit the lantern./點亮了座燈。/点亮了座灯。");	
					StartCoroutine ("handonUse_Cor");
				
			}else{
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;
			
		case "pomp_turn":
			if (sceneName == "Scene") {
				if(PCmoveScript.bokoName == "yuka07_2"){
					GlobalSetScript.EVcamfrag = 1;

					GameObject targetPos = GameObject.Find ("hishigata");	
					PC.SendMessage ("turnPC", targetPos);	

					SendMessage ("outWindow");
					// The fade-out starts now, and pompTurn is invoked one second later, after the
					// screen is black.
					FadeScript.gamenFadeStart ("OUT", "Black");

					Invoke ("pompTurn", 1f);
		
				} else {	
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;
			
		
		case "hashigo_set":
			// The ladder choice depends only on the current bokoName: IN_yk2F06 places it and
			// IN_yk2F08 returns it.
			switch (PCmoveScript.bokoName) {
			case "IN_yk2F06":
				GlobalSetScript.EVcamfrag = 1;
				SendMessage ("outWindow");
				FadeScript.gamenFadeStart ("OUT", "Black");

				StartCoroutine ("hashigoSet_Cor");
				break;
			case "IN_yk2F08":
				message.SendMessage ("mssr", "(ハシゴを元の場所に戻そう…)/(Let's return the ladder to where it came from...)/（將梯子放回原本的地方吧…。）/（将梯子放回原本的地方吧…。）");	
				StartCoroutine ("hashigoModosu_Cor");
				break;
			default:
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				break;
			}
			break;
			
		case "rope_use":
			// The hashigo_Up flag is checked before the position, so the "can't reach" message
			// appears only at IN_yk2F06 when that flag is missing.
			if (GlobalSetScript.joutaiList.Contains ("hashigo_Up")) {
			
				GlobalSetScript.EVcamfrag = 1;
				
				SendMessage ("outWindow");
				FadeScript.gamenFadeStart ("OUT", "Black");
				
				Invoke ("ropeKake_yobu", 1f);
			} else if (PCmoveScript.bokoName == "IN_yk2F06") {	
				message.SendMessage ("mssr", "滑車の位置が高過ぎて、手が届かない/I can't reach the pulley./滑車太高了，碰不到。/滑车太高了，碰不到。");
			}else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;	
		case "kamon_set":
			if (sceneName == "Scene_IN") {
				// The crest can be set only after clock_Seting; the stand kamidaiza must then be
				// within 1.2.
				if (GlobalSetScript.joutaiList.Contains ("clock_Seting")) {
					GameObject targetPos = GameObject.Find ("kamidaiza");
					Vector3 katsugiPos = targetPos.transform.position;
					float distance = Vector3.Distance (PCpos, katsugiPos);
					
					if (distance <= 1.2f) {
						GlobalSetScript.EVcamfrag = 1;
						PC.SendMessage ("turnPC", targetPos);	
						
						SendMessage ("outWindow");
						FadeScript.gamenFadeStart ("OUT", "Black");
						
						Invoke ("kamonSet_yobu", 1f);
						//EV直行	
					} else {
						message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
					}
				} else {
					message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
				}
			} else {
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;	
		case "kusuri_use":
			// Medicine has no place or flag condition, so it runs wherever it is used.
			message.SendMessage ("mssr", "百草丸を服用した/Took recovery medicine./服用了百草丸。/服用了百草丸。");	
			StartCoroutine ("kusuriUse_Cor");
			break;
		case "mokkan_use":
			if (PCmoveScript.bokoName == "doman") {

				// The Contains check keeps NSC_Out from being added twice on repeated uses at
				// doman.
				if (!GlobalSetScript.joutaiList.Contains ("NSC_Out")) {
					//モックアップ版の演出、終わる
					GlobalSetScript.joutaiList.Add ("NSC_Out");
				}

				// At doman, carrying either object blocks the save; during 2Fb_Counting,
				// kusabi_modoru on camTempLegacy runs instead of the save.
				if (GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains ("hashigo_Katsugi")) {
					message.SendMessage ("mssr", "今は手が塞がっていて、無理だ/I can't. My hands are full now./現在空不出手。/现在空不出手。");	
				} else if (GlobalSetScript.joutaiList.Contains ("2Fb_Counting")) {
					GameObject camTemp = GameObject.Find ("camTempLegacy");	
					kusabiOpen kusabiOpenScrpt = camTemp.GetComponent<kusabiOpen> ();
					kusabiOpenScrpt.kusabi_modoru ();
				} else {
					message.SendMessage ("mssr", "陣中記録を書いた/Recorded my experiences thus far./進行了陣中紀錄。/进行了阵中纪录。");

					StartCoroutine ("mokkanUse_Cor");
				}
			} else {
				if (sceneName == "Scene_Hnr") {
					GameObject sclHnr = GameObject.Find ("Scene_Hnr");

					GameObject naginata_Rt = sclHnr.transform.Find ("naginata").gameObject;
					Vector3 katsugiPos_Rt = naginata_Rt.transform.position;
					float distance_Rt = Vector3.Distance (PCpos, katsugiPos_Rt);

					GameObject magatama_Mt = sclHnr.transform.Find ("magatama").gameObject;
					Vector3 katsugiPos_Mt = magatama_Mt.transform.position;
					float distance_Mt = Vector3.Distance (PCpos, katsugiPos_Mt);

					// The first nearby object whose powUP flag is still missing wins, and its
					// return skips the fallback message below. The naginata, magatama and kagami
					// branches all lead to the same goRTsyouka call one second later.
					if (distance_Rt <= 1.2f && !GlobalSetScript.joutaiList.Contains ("powUP_NG")) {
						
						GlobalSetScript.EVcamfrag = 1;
						SendMessage ("outWindow");
						PC.SendMessage ("turnPC", naginata_Rt);	
						
						FadeScript.gamenFadeStart ("OUT", "Black");
						Invoke ("goRTsyouka", 1f);
						return;
					}
					if (distance_Mt <= 1.2f && !GlobalSetScript.joutaiList.Contains ("powUP_MT")) {

						GlobalSetScript.EVcamfrag = 1;
						SendMessage ("outWindow");
						PC.SendMessage ("turnPC", magatama_Mt);	
						
						FadeScript.gamenFadeStart ("OUT", "Black");
						Invoke ("goRTsyouka", 1f);
						return;
					}
				}
				if (sceneName == "Scene_IN") {
					GameObject sclIN = GameObject.Find ("Scene_IN");

					GameObject kagami_Rt = sclIN.transform.Find ("kagami").gameObject;
					Vector3 katsugiPos_Rt = kagami_Rt.transform.position;
					float distance_Rt = Vector3.Distance (PCpos, katsugiPos_Rt);

					if (distance_Rt <= 1.2f && !GlobalSetScript.joutaiList.Contains ("powUP_KG")) {
						
						GlobalSetScript.EVcamfrag = 1;
						SendMessage ("outWindow");
						PC.SendMessage ("turnPC", kagami_Rt);	
						
						FadeScript.gamenFadeStart ("OUT", "Black");
						Invoke ("goRTsyouka", 1f);
						return;
					}
				}
				// Reached away from doman when no object in Scene_Hnr or Scene_IN qualified.
				message.SendMessage ("mssr", "ここで使っても意味がなさそうだ/I see no reason to use that here./這個道具無法在此使用。/这个道具无法在此使用。");	
			}
			break;
		}	
	}

	/// <summary>
	/// Waits one frame at a time until MessageScript.scenarios is empty, so the board message is
	/// read before the fade begins.
	/// </summary>
	IEnumerator itakireUse_Cor ()
	{
		while (MessageScript.scenarios.Count >= 1) {
			yield return null;
		}
		
		CheckONScript.otherKesu_sashizu9();	
		
		GlobalSetScript.EVcamfrag = 1;
		SendMessage ("outWindow");
		FadeScript.gamenFadeStart ("OUT", "Black");
		
		Invoke ("ItaUsed_after", 1f);	
	}

	/// <summary>
	/// Runs one second after the fade-out begins. It turns the stop object into a non-colliding
	/// piece placed at a fixed position, then fades back in.
	/// </summary>
	void ItaUsed_after ()
	{
		GlobalSetScript.joutaiList.Add ("Ita_Used");
		
		GameObject Mori_World = GameObject.Find ("Mori_World");	
		Mori_World.SendMessage ("clone_itakire");	
		
		kabe_hashi_stop.GetComponent<MeshCollider> ().enabled = false;
		kabe_hashi_stop.transform.position = new Vector3 (34.95f, -1.18f, 68.714f);	
	
		eventSE1Script.playSE_EV ("NoLayer", "SE_oku", 0.4f);
	
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}

	/// <summary>
	/// The unlock sound plays before the wait, so it is heard with the message. The argument must
	/// name a method on this component, because Invoke looks it up by string after one second.
	/// </summary>
	IEnumerator keyOpen_Cor (string keyOpen_After)
	{
		GlobalSetScript.playSE_system (SE_key_open, 0.6f);	

		while (MessageScript.scenarios.Count >= 1) {
			yield return null;
		}

		GlobalSetScript.EVcamfrag = 1;
		SendMessage ("outWindow");
		FadeScript.gamenFadeStart ("OUT", "Black");
		
		// The BGM loop fades out for every key except the G key, whose door scene keeps its music.
		if (keyOpen_After != "keyGopen_After") {
			BGM_Looper.SendMessage ("BGMfadeOUT", 0.005f);
		}
		
		Invoke (keyOpen_After, 1f);	
	}

	/// <summary>
	/// The five ..._After methods each forward a door-opening message to the components on this
	/// same GameObject.
	/// </summary>
	void keyRopen_After ()
	{
		SendMessage ("door_hnrS_open");	
	}

	void keyBopen_After ()
	{
		SendMessage ("door_1F_open");	
	}

	void keyGopen_After ()
	{
		SendMessage ("door_ki2_a_open");	
	}

	void keySopen_After ()
	{
		SendMessage ("door_hnrW_open");	
	}

	void keyYopen_After ()
	{
		SendMessage ("door_tetsu_open");	
	}

	/// <summary>
	/// Brightens the red bar's emission and stretches its z scale to 1.2 while ParamScript.paraMove
	/// runs with 0, 52 and "bar_red". Because sharedMaterial is changed, every renderer using that
	/// material changes with it.
	/// </summary>
	IEnumerator kusuriUse_Cor ()
	{
		while (MessageScript.scenarios.Count >= 1) {
			yield return null;
		}
					
		GlobalSetScript.EVcamfrag = 1;
		SendMessage ("outWindow");
					
		barREDrend.sharedMaterial.SetColor ("_EmissionColor", new Color (1f, 1f, 1f));	
		Redscl = bar_red.transform.localScale;
		bar_red.transform.localScale = new Vector3 (Redscl.x, Redscl.y, 1.2f);
		ParamScript.paraMove (0, 52, "bar_red");
					
		GlobalSetScript.playSE_system (SE_HPup, 0.6f);	
					
		message.SendMessage ("mssr", "身体の傷が少し癒えたようだ/I'm feeling a little better now./身上的傷恢復了。/身上的伤恢复了。");	
					
		Invoke ("kusuriUse_After", 1f);
	}

	/// <summary>
	/// Restores the emission to grey 0.6 and the z scale to 1, one second after kusuriUse_Cor.
	/// </summary>
	void kusuriUse_After (){
		barREDrend.sharedMaterial.SetColor ("_EmissionColor", new Color (0.6f, 0.6f, 0.6f));	
					
		Redscl = bar_red.transform.localScale;
		bar_red.transform.localScale = new Vector3 (Redscl.x, Redscl.y, 1f);
	}

	/// <summary>
	/// Fills the pail: it fades out, plays the draw animation and the sound, and rewrites the
	/// pail's entry in itemUDList.
	/// </summary>
	IEnumerator okeKumiage ()
	{
		while (MessageScript.scenarios.Count >= 1) {
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		FadeScript.gamenFadeStart ("OUT", "Black");
		animator.SetTrigger ("goGetD");
		
		CheckONScript.itemhyoujijiOther ("icon_okemizu");	
		eventSE1Script.playSE_EV ("NoLayer", "SE_mizukumi", 0.59f);

		// The loop does not break, so the last entry whose element 1 is "oke" sets okeListPos.
		for (int i = 0; i < GlobalSetScript.itemUDList.Count; i++) {
			List<string> itemList = GlobalSetScript.itemUDList [i];
			
			if (itemList [1] == "oke") {
				okeListPos = i;
				
			}
		}	
		
		// Elements 2 and 3 of that entry are overwritten with the values shown, so the entry now
		// refers to icon_okemizu.
		GlobalSetScript.itemUDList [okeListPos] [2] = "icon_okemizu";
		GlobalSetScript.itemUDList [okeListPos] [3] = "17";
		
		GameObject icon_16 = GameObject.Find ("icon_16");	
		icon_16.transform.position = new Vector3 (-88f, -3.15f, 0f);	
		icon_16.transform.localScale = new Vector3 (8.8f, 8.8f, 1f);	
		
		GlobalSetScript.itemFrag = 0;
		
		SendMessage ("inWindow");
		// After 2.5 seconds the icon is removed and oke_in_Mizu is added, which sends the next
		// mizukumi use to the hand-over branch.
		yield return new WaitForSeconds (2.5f);
		
		CheckONScript.iconKesuOther ("icon_okemizu");	
		
		GlobalSetScript.joutaiList.Add ("oke_in_Mizu");	

		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}

	/// <summary>
	/// Hand-over of the pail. Whichever of this and tenugui_watasu_Cor runs second sees the other's
	/// flag, clears all four flags and sends RTEV_kaihou to camTempLegacy. The first one to run
	/// only resets EVcamfrag.
	/// </summary>
	IEnumerator oke_watasu_Cor ()
	{
		while (MessageScript.scenarios.Count >= 1) {
			yield return null;
		}
		
		GlobalSetScript.EVcamfrag = 1;
		SendMessage ("outWindow");
		
		GlobalSetScript.joutaiList.Add ("oke_Passed");
		
		GameObject IN_World = GameObject.Find ("IN_World");
		iroiroIN iroiroINScript = IN_World.GetComponent<iroiroIN> ();
		iroiroINScript.cloneDB_oke ();
		
		if (GlobalSetScript.joutaiList.Contains ("tngi_Passed")) {
			// oke_in_Mizu is removed on both paths, because the pail has been handed over either
			// way.
			GlobalSetScript.joutaiList.Remove ("oke_in_Mizu");
			GlobalSetScript.joutaiList.Remove ("jocyu_Nekase");
			
			GlobalSetScript.joutaiList.Remove ("oke_Passed");
			GlobalSetScript.joutaiList.Remove ("tngi_Passed");
			
			GameObject camTemp = GameObject.Find ("camTempLegacy");
			camTemp.SendMessage ("RTEV_kaihou");
		} else {
			GlobalSetScript.joutaiList.Remove ("oke_in_Mizu");
			
			GlobalSetScript.EVcamfrag = 0;
		}
	}

	/// <summary>
	/// Hand-over of the towel, the counterpart to oke_watasu_Cor. It does not touch oke_in_Mizu,
	/// which that coroutine removes itself.
	/// </summary>
	IEnumerator tenugui_watasu_Cor ()
	{
		while (MessageScript.scenarios.Count >= 1) {
			yield return null;
		}
		
		GlobalSetScript.EVcamfrag = 1;
		SendMessage ("outWindow");
		
		GlobalSetScript.joutaiList.Add ("tngi_Passed");
		
		GameObject IN_World = GameObject.Find ("IN_World");
		iroiroIN iroiroINScript = IN_World.GetComponent<iroiroIN> ();
		iroiroINScript.clone_tenuguiPut ();
		
		if (GlobalSetScript.joutaiList.Contains ("oke_Passed")) {
			GlobalSetScript.joutaiList.Remove ("jocyu_Nekase");
			
			GlobalSetScript.joutaiList.Remove ("oke_Passed");
			GlobalSetScript.joutaiList.Remove ("tngi_Passed");
			
			GameObject camTemp = GameObject.Find ("camTempLegacy");
			camTemp.SendMessage ("RTEV_kaihou");
		} else {
			GlobalSetScript.EVcamfrag = 0;
		}
	}

	/// <summary>
	/// Saves through SaveLoadScript.kiroku before the fade. BGM sources that are playing are muted,
	/// and after three seconds mokkan_used unmutes both sources without checking their state and
	/// fades back in.
	/// </summary>
	IEnumerator mokkanUse_Cor ()
	{
		while (MessageScript.scenarios.Count >= 1) {
			yield return null;
		}
		
		GlobalSetScript.EVcamfrag = 1;
		SendMessage ("outWindow");
		
		SaveLoadScript.kiroku ();	
		
		FadeScript.gamenFadeStart ("OUT", "Black");
		
		if (audioS_Introer.isPlaying) {
			audioS_Introer.mute = true;
		}	
		if (audioS_Looper.isPlaying) {
			audioS_Looper.mute = true;
		}	
		
		GlobalSetScript.playSE_system (SE_save, 0.6f);	
		
		Invoke ("mokkan_used", 3f);
	}

	void mokkan_used ()
	{
		audioS_Introer.mute = false;
		audioS_Looper.mute = false;
		FadeScript.gamenFadeStart ("IN", "Black");
		GlobalSetScript.EVcamfrag = 0;
	}

	/// <summary>
	/// Looks up camTempLegacy again rather than using the cached field, then triggers RTEV_syouka
	/// there.
	/// </summary>
	void goRTsyouka ()
	{
		camTempLegacy = GameObject.Find ("camTempLegacy");
		camTempLegacy.SendMessage ("RTEV_syouka");
	}
	
	/// <summary>
	/// After the message queue empties, this fades the screen and BGM and waits one second before
	/// handonUse loads Scene_Non.
	/// </summary>
	IEnumerator handonUse_Cor ()
	{
		while (MessageScript.scenarios.Count >= 1) {
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		SendMessage ("outWindow");
				
		FadeScript.gamenFadeStart ("OUT", "Black");
		BGM_Looper.SendMessage ("BGMfadeOUT", 0.005f);
		
		Invoke ("handonUse", 1f);
	}
	
	void handonUse ()
	{
		eventSE2Script.playSE_EV ("NoLayer", "SE_kinuzure", 0.2f);
		OtoIdouScript.playSE_OtoIdou (SE_oku, 0.2f);
		// EVcamfrag is set to 16 rather than reset to 0 before the scene change.
		GlobalSetScript.EVcamfrag = 16;
		SceneManager.LoadScene ("Scene_Non");
	}
	
	/// <summary>
	/// Runs one second after the fade-out. The panel is forced to opaque black, and EVcamfrag is
	/// set to 1000 while the camera clip is loaded and played.
	/// </summary>
	void pompTurn ()
	{
		camTempLegacy = GameObject.Find ("camTempLegacy");
		EVcam01 = GameObject.Find ("EVcam01").GetComponent<Camera> ();
					
		fadePanel.color = new Color (0, 0, 0, 1);
		GlobalSetScript.EVcamfrag = 1000;	
					
		animCam = camTempLegacy.GetComponent<Animation> ();
		// The clip is added under its own name, and pompTurned later removes it by the literal
		// name camTemp_pomp, so the two names must match.
		camClip1 = Resources.Load ("Others/pomp_temp/camTemp_pomp") as AnimationClip;
		animCam.AddClip (camClip1, camClip1.name);
		
		GlobalSetScript.joutaiList.Add ("pomp_Turned");
		
		GameObject Out_World = GameObject.Find ("Out_World");
		iroiroOut iroiroOutScript = Out_World.GetComponent<iroiroOut> ();
		iroiroOutScript.cloneDB_hishi ();
			
		// PC is moved to a fixed spot only if its z is greater than -23.101. For example, a z of
		// -22 moves it and -24 leaves it.
		if (PC.transform.position.z > -23.101) {
			PC.transform.position = new Vector3 (17.96f, 2.05f, -21.8f);	
			PC.transform.eulerAngles = new Vector3 (0, -155, 0);	
		}
	
		//仮面オンのとき
		if (GlobalSetScript.joutaiList.Contains ("kamen_ON")) {
			for (int i = 0; i <= 5; i++) {	
				GameObject PCmodel = PC.gameObject.transform.GetChild (i).gameObject;	
				PCmodel.GetComponent<Renderer> ().enabled = true;	
			}	
			GameObject myKao = PC.gameObject.transform.GetChild (6).gameObject;	
			myKao.GetComponent<Renderer> ().enabled = false;	
		}
			
		Animation anim = GameObject.Find ("pomp_temp").GetComponent<Animation> ();	
		anim.Play ();	
		animCam.Play (camClip1.name);

		EVcam01.fieldOfView = 45;

		FadeScript.gamenFadeStart ("IN", "Black");
					
		eventSE1Script.playSE_EV ("NoLayer", "SE_kacyan", 0.59f);	
			
		// The second sound plays at 2.166 seconds, and pompTurned runs at 5 seconds, ending the
		// cutscene.
		Invoke ("SE_pompTurn_Play", 2.166f);
			
		Invoke ("pompTurned", 5f);
	}

	void SE_pompTurn_Play ()
	{
		eventSE2Script.playSE_EV ("NoLayer", "SE_pompTurn", 0.59f);	
	}

	void pompTurned ()
	{
		// CancelInvoke clears every pending Invoke on this component, not only the ones started by
		// pompTurn.
		CancelInvoke ();
	
		fadePanel.color = new Color (0, 0, 0, 1);
		
		animCam = camTempLegacy.GetComponent<Animation> ();
		// The clip is removed from the Animation before it is unloaded, and the cached reference
		// is cleared so nothing reuses it.
		animCam.RemoveClip ("camTemp_pomp");	
		if (camClip1 != null) {
			Resources.UnloadAsset(camClip1);
		}
		camClip1 = null;	
		Resources.UnloadUnusedAssets ();

	
		EVcam01.fieldOfView = 45;
	
		// Sends pompPropatyChangeRev to pomp1, pomp2 and pomp3 under pomp_temp/pompOya, found by
		// path.
		for (int i = 1; i <= 3; i++) {
			GameObject ptPomp = GameObject.Find ("pomp_temp/pompOya/pomp" + i);
			ptPomp.SendMessage ("pompPropatyChangeRev");
		}

		// Same z test as pompTurn, but the yaw is now -180 instead of -155.
		if (PC.transform.position.z > -23.101) {
			PC.transform.position = new Vector3 (17.96f, 2.05f, -21.8f);	
			PC.transform.eulerAngles = new Vector3 (0, -180, 0);	
		}
			
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}

	/// <summary>
	/// Returns the carried ladder: the screen goes black at once with no fade, and PC is placed at
	/// a fixed spot after half a second.
	/// </summary>
	IEnumerator hashigoModosu_Cor ()
	{
		while (MessageScript.scenarios.Count >= 1) {
			yield return null;
		}
		GlobalSetScript.EVcamfrag = 1;
		SendMessage ("outWindow");
		
		fadePanel.color = new Color (0, 0, 0, 1);
		
		yield return new WaitForSeconds (0.5f);
		
		OtoIdouScript.playSE_OtoIdou (SE_oku, 0.59f);
		
		GlobalSetScript.joutaiList.Remove ("hashigo_Katsugi");	
		GameObject hsgSkin = GameObject.Find ("hsgSkin");	
		// Detaching first takes hsgSkin out of its parent's hierarchy at once, because Destroy
		// only takes effect after the current frame.
		hsgSkin.transform.parent = null;	
		Destroy (hsgSkin);	
		
		GameObject IN_World = GameObject.Find ("IN_World");
		iroiroIN iroiroINScript = IN_World.GetComponent<iroiroIN> ();
		iroiroINScript.hashigo1Active ();
		
		GameObject kabe_katsugiK1 = GameObject.Find ("kabe_katsugiK1");	
		GameObject kabe_katsugiK2 = GameObject.Find ("kabe_katsugiK2");	
		Destroy (kabe_katsugiK1);	
		Destroy (kabe_katsugiK2);	
		
		PC.transform.position = new Vector3 (10.5f, 4.45f, -25.36f);
		PC.transform.eulerAngles = new Vector3 (0, -90, 0);
		
		// nowKey 0 resets the Animator parameter that the carried pose used.
		animator.SetInteger ("nowKey", 0);
		
		if (GlobalSetScript.joutaiList.Contains ("kamen_ON")) {
			for (int i = 0; i <= 5; i++) {	
				GameObject PCmodel = PC.gameObject.transform.GetChild (i).gameObject;	
				PCmodel.GetComponent<Renderer> ().enabled = true;	
			}	
			GameObject myKao = PC.gameObject.transform.GetChild (6).gameObject;	
			myKao.GetComponent<Renderer> ().enabled = false;	
		}
		
		FadeScript.gamenFadeStart ("IN", "Black");
		
		GlobalSetScript.EVcamfrag = 0;
	}

	/// <summary>
	/// The fade-out began in itemUsed; the 0.8-second wait lets it finish before the screen is set
	/// to opaque and objects are moved.
	/// </summary>
	IEnumerator hashigoSet_Cor ()
	{
		PC = GameObject.Find ("PC");
		animator = PC.GetComponent<Animator> ();
		GameObject IN_World = GameObject.Find ("IN_World");
		iroiroIN iroiroINScript = IN_World.GetComponent<iroiroIN> ();
		
		yield return new WaitForSeconds (0.8f);
		
		fadePanel.color = new Color (0, 0, 0, 1);
		
		// Swaps hashigo_Katsugi for hashigo_Seting, the placed-ladder state.
		GlobalSetScript.joutaiList.Remove ("hashigo_Katsugi");	
		GlobalSetScript.joutaiList.Add ("hashigo_Seting");	
		
		GameObject hsgSkin = GameObject.Find ("hsgSkin");	
		hsgSkin.transform.parent = null;	
		Destroy (hsgSkin);	
		
		iroiroINScript.hashigo1Active ();
		
		// The ladder is placed at a fixed position, rotation and unit scale, then told to change
		// its properties, and the colliders around it are rebuilt through iroiroINScript.
		GameObject hashigo_1 = GameObject.Find ("hashigo_1");	
		hashigo_1.transform.position = new Vector3 (8.466f, 4.444f, -8.767f);	
		hashigo_1.transform.eulerAngles = new Vector3 (-75, -180, 90);	
		hashigo_1.transform.localScale = new Vector3 (1, 1, 1);	
		
		hashigo_1.SendMessage ("hashigo_1PropatyChange");	
		iroiroINScript.kabe_hashigo1_Set ();
		
		GameObject kabe_katsugiK1 = GameObject.Find ("kabe_katsugiK1");	
		GameObject kabe_katsugiK2 = GameObject.Find ("kabe_katsugiK2");
		Destroy (kabe_katsugiK1);	
		Destroy (kabe_katsugiK2);	
		iroiroINScript.kaidanCol3 ();
					
		PC.transform.position = new Vector3 (8.46f, 4.45f, -8.367f);
		PC.transform.eulerAngles = new Vector3 (0, 180, 0);
		
		animator.SetInteger ("nowKey", 0);
		
		if (GlobalSetScript.joutaiList.Contains ("kamen_ON")) {
			for (int i = 0; i <= 5; i++) {	
				GameObject PCmodel = PC.gameObject.transform.GetChild (i).gameObject;	
				PCmodel.GetComponent<Renderer> ().enabled = true;	
			}	
			GameObject myKao = PC.gameObject.transform.GetChild (6).gameObject;	
			myKao.GetComponent<Renderer> ().enabled = false;	
		}
		
		eventSE1Script.playSE_EV ("NoLayer", "SE_oku", 0.59f);	
		
		// The extra 0.7 seconds lets the placement sound play before the fade-in.
		yield return new WaitForSeconds (0.7f);
		
		FadeScript.gamenFadeStart ("IN", "Black");
		
		GlobalSetScript.EVcamfrag = 0;
	}

	/// <summary>
	/// Invoked one second after the rope fade-out; it looks up camTempLegacy again and triggers
	/// RTEV_ropeKake there.
	/// </summary>
	void ropeKake_yobu ()
	{
		camTempLegacy = GameObject.Find ("camTempLegacy");
		camTempLegacy.SendMessage ("RTEV_ropeKake");
	}

	/// <summary>
	/// Invoked one second after the crest fade-out; it triggers RTEV_kamonSet on camTempLegacy.
	/// </summary>
	void kamonSet_yobu ()
	{
		camTempLegacy = GameObject.Find ("camTempLegacy");
		camTempLegacy.SendMessage ("RTEV_kamonSet");
	}

}
