/*
 * Picks, every frame, which of the scene's cameras carrying this component renders and owns the
 * AudioListener, then moves or aims that camera. Each camera runs its own copy, and the copies
 * coordinate only through shared state: NowCam.NowCamera, GlobalSet's EVcamfrag and joutaiList,
 * and the bokoName on the PC's PCmove. Update decides in priority order: EVcamfrag locks, the
 * EVcam01 event, a pause while a message is shown, the held first-person button, the camera named
 * after bokoName or a listed substitute, then the church cameras. LateUpdate runs after every
 * Update, sets fog, and keeps the NowCamera camera on when no camera matches bokoName.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;
using Rewired;

public class CamSwapIN : MonoBehaviour {
	GlobalSet GlobalSetScript;
	NowCam NowCamScript;
	Text messageText;
	GameObject PC;
	PCmove PCmoveScript;
	PCmotion PCmotionScript;
	string bokoName;
	Camera CompCam;
	AudioListener CamAudioListener;

	public bool LookAtFrag;
	Transform LooktAtTarget;
	public Vector3 offset;

	GameObject camShake_temp;
	Animator shakeAnimator;
	camShake camShakeScript;

	RawImage otherPanel;
	RawImage shinescoPanel;

	GameObject filmLine_L;
	GameObject filmLine_R;
	Vector3 filmLineLpos;
	Vector3 filmLineRpos;

	/// <summary>
	/// Scratch values reused by the per-area camera moves; each is written and read within one
	/// case, never across frames.
	/// </summary>
	Vector3 pos;
	float distCP;
	float PCx,PCy,PCz;

	GameObject denwa;
	GameObject save_Zone;

	/// <summary>
	/// Rewired player 0, polled in Update for the FirstPersonViewing button.
	/// </summary>
	private Player player0;

	/// <summary>
	/// Caches scene objects by name with GameObject.Find, so each named object must exist when this
	/// runs or the GetComponent calls here throw on null.
	/// </summary>
	void Start () {
		player0 = ReInput.players.GetPlayer(0);

		GameObject Global = GameObject.Find("Global_Null");
		GlobalSetScript = Global.GetComponent<GlobalSet>();
		NowCamScript = Global.GetComponent<NowCam>();
		messageText = GameObject.Find("message").GetComponent<Text>();
		PC = GameObject.Find("PC");
		PCmoveScript = PC.GetComponent<PCmove>();
		PCmotionScript = PC.GetComponent<PCmotion>();
		CompCam = GetComponent<Camera>();
		CamAudioListener = GetComponent<AudioListener>();
		LooktAtTarget = GameObject.Find("chushiten").transform;
		camShake_temp = GameObject.Find("camShake_temp");
		shakeAnimator = camShake_temp.GetComponentInChildren<Animator>();
		camShakeScript = camShake_temp.GetComponent<camShake>();
		otherPanel = GameObject.Find("otherPanel").GetComponent<RawImage>();
		shinescoPanel = GameObject.Find("shinescoPanel").GetComponent<RawImage>();
		// Hidden at start; Update shows it only on EVcam01 while EVcamfrag is 1000.
		shinescoPanel.enabled = false;
		filmLine_L = GameObject.Find("filmLine_L");
		filmLine_R = GameObject.Find("filmLine_R");
		bokoName = PCmoveScript.bokoName;
		denwa = GameObject.Find("denwa");
		save_Zone = GameObject.Find("save_Zone");

		// Only cam_Main, and only in this EVcamfrag and joutaiList state, starts with its listener
		// off; Update can turn it on again.
		if(GlobalSetScript.EVcamfrag==25 && !GlobalSetScript.joutaiList.Contains("clock_Seting") && transform.name=="cam_Main"){
			GetComponent<AudioListener>().enabled = false;
		}

		Pixelate PixelateScript = GetComponent<Pixelate>();
		// Pixelate runs unless soutaiIDOU is in joutaiList; the color grading below follows the
		// same test.
		if(!GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			PixelateScript.enabled = true;
		}else{
			PixelateScript.enabled = false;
		}
		PostProcessingBehaviour CPCS = GetComponent<PostProcessingBehaviour>();
		// The settings are copied into a local, edited, and assigned back at the end; without that
		// final assignment the edits would not reach the profile.
		var CPCSsettings = CPCS.profile.colorGrading.settings;
		if(!GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			CPCSsettings.basic.postExposure = 0.3f;
			CPCSsettings.basic.saturation = 0.64f;
			CPCSsettings.basic.contrast = 1.2f;
		}else{
			CPCSsettings.basic.postExposure = 0f;
			CPCSsettings.basic.saturation = 0.8f;
			CPCSsettings.basic.contrast = 1f;
		}
		CPCS.profile.colorGrading.settings = CPCSsettings;
	}

	/// <summary>
	/// Each copy sets only its own Camera and AudioListener, and a copy that enables itself also
	/// writes itself into NowCamera, so if several enable in one frame the last to run holds
	/// NowCamera.
	/// </summary>
	void Update () {
		// EVcamfrag 200 freezes every camera in its current state.
		if(GlobalSetScript.EVcamfrag == 200) return;

		// EVcamfrag 40 to 42 switches off every camera running this script.
		if(GlobalSetScript.EVcamfrag>=40 && GlobalSetScript.EVcamfrag<=42){
			CompCam.enabled = false;
			return;
		}

		//振り向きイベント１
		if(GlobalSetScript.EVcamfrag == 1000){
			//シネスコカメラだけオンにする
			if(transform.name=="EVcam01"){
				CompCam.enabled = true;
				CamAudioListener.enabled = true;
				NowCamScript.NowCamera = gameObject;
				shinescoPanel.enabled = true;
				// With NowPlayRT at zero the film lines stay parked at -3.21.
				if(GlobalSetScript.NowPlayRT!=0){
					// The lines rise 0.25 units per second from -3.21; once the left line passes
					// -2.58 both snap back to -3.21, so the 0.63-unit climb repeats about every
					// 2.5 seconds. Only the left line's height is tested.
					if(filmLine_L.transform.position.y<=-2.58f){
						filmLineLpos = filmLine_L.transform.position;
						float newY = filmLine_L.transform.position.y + 0.25f*Time.deltaTime;
						filmLine_L.transform.position = new Vector3(filmLineLpos.x,newY,filmLineLpos.z);
						filmLineRpos = filmLine_R.transform.position;
						float newYR = filmLine_R.transform.position.y + 0.25f*Time.deltaTime;
						filmLine_R.transform.position = new Vector3(filmLineRpos.x,newYR,filmLineRpos.z);
					}else{
						filmLineLpos = filmLine_L.transform.position;
						filmLine_L.transform.position = new Vector3(filmLineLpos.x,-3.21f,filmLineLpos.z);
						filmLineRpos = filmLine_R.transform.position;
						filmLine_R.transform.position = new Vector3(filmLineRpos.x,-3.21f,filmLineRpos.z);
					}
				}else{
					filmLineLpos = filmLine_L.transform.position;
					filmLine_L.transform.position = new Vector3(filmLineLpos.x,-3.21f,filmLineLpos.z);
					filmLineRpos = filmLine_R.transform.position;
					filmLine_R.transform.position = new Vector3(filmLineRpos.x,-3.21f,filmLineRpos.z);
				}
			}else{
				// Every other camera is off during this event, and the return skips all later
				// switching.
				CompCam.enabled = false;
				CamAudioListener.enabled = false;
			}
			return;
		}else{
			// Outside the event, every camera hides the panel and parks both lines at -3.21 each
			// frame.
			shinescoPanel.enabled = false;
			filmLineLpos = filmLine_L.transform.position;
			filmLine_L.transform.position = new Vector3(filmLineLpos.x,-3.21f,filmLineLpos.z);
			filmLineRpos = filmLine_R.transform.position;
			filmLine_R.transform.position = new Vector3(filmLineRpos.x,-3.21f,filmLineRpos.z);
		}

		//テキスト表示中は上書きしない
		if (messageText.text != string.Empty) return;

		//主観視点のときは主観カメラだけオンにする
		if(GlobalSetScript.EVcamfrag<50 || GlobalSetScript.EVcamfrag>61){
			// All five conditions are checked every frame, so releasing the button hands control
			// back to the area cameras on the next frame. EVcamfrag 50 to 61 skips this check
			// entirely.
			if(GlobalSetScript.joutaiList.Contains("syukan_OK")
				&& !GlobalSetScript.joutaiList.Contains("hashigo_Up")
				&& player0.GetButton("FirstPersonViewing") 
				&& otherPanel.texture==null 
				&& PCmotionScript.ATfrag==0){
				if(transform.name=="cam_syukan"){
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;
				}else{
					CompCam.enabled = false;
					CamAudioListener.enabled = false;
				}
				// Returning keeps the area logic below from re-enabling its own camera.
				return;
			}
		}

		// Refreshed only here, past the early returns, so during events, messages or first person
		// it keeps an older value that LateUpdate still reads.
		bokoName = PCmoveScript.bokoName;
		
		//大ホールのカメラ入れ替え
		if("cam_"+bokoName == transform.name){
			//描写オン
			if(transform.name!="cam_IN_yk1F06"){
				CompCam.enabled = true;
				CamAudioListener.enabled = true;
				NowCamScript.NowCamera = gameObject;
			}else{
				// Before kaiga_Moved, this area camera yields to cam_zoom_denwa when the PC is
				// within 1.2 units of denwa; the else branch below uses the opposite test, so
				// exactly one of the two is on. At 1.0 units the zoom camera shows, at 1.5 this
				// one.
				if(!GlobalSetScript.joutaiList.Contains("kaiga_Moved")){
					float distCP = Vector3.Distance(PC.transform.position, denwa.transform.position);
					if(distCP>1.2f){
						CompCam.enabled = true;
						CamAudioListener.enabled = true;
						NowCamScript.NowCamera = gameObject;
					}else{
						CompCam.enabled = false;
						CamAudioListener.enabled = false;
					}
				}else{
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;
				}
			}
			//横移動ボコのカメラ動かす
			switch(bokoName){
				// Sliding cases keep the camera at a fixed point plus a fraction of the PC's
				// offset from it on one axis: for IN_yk1F01 with the PC at x = 18.012, x = 13.012
				// + 5 * 0.2 = 14.012, so the camera travels a fifth as far as the player.
				case "IN_yk1F01":
					pos = transform.position;
					PCx = 13.012f + (PC.transform.position.x-13.012f)*0.2f;
					transform.position = new Vector3(PCx,pos.y,pos.z);
				break;
				case "IN_yk1F02":
					pos = transform.position;
					PCz = -5f + (PC.transform.position.z+5f)*0.3f;
					transform.position = new Vector3(pos.x,pos.y,PCz);
				break;
				case "IN_yk1F05":
					pos = transform.position;
					PCz = -26.391f + (PC.transform.position.z+26.391f)*0.3f;
					transform.position = new Vector3(pos.x,pos.y,PCz);
				break;
				// Height cases drop the camera 0.05 units per unit of distance to the PC: at 10
				// units IN_yk1F06 sits at 2.2 - 0.5 = 1.7. The distance is taken from the camera's
				// current position, so last frame's height feeds into it.
				case "IN_yk1F06":
					pos = transform.position;
					distCP = Vector3.Distance(transform.position,PC.transform.position);
					transform.position = new Vector3(pos.x,2.2f-distCP*0.05f,pos.z);
				break;
				case "IN_yk1B06":
					pos = transform.position;
					distCP = Vector3.Distance(transform.position,PC.transform.position);
					transform.position = new Vector3(pos.x,-1.5f-distCP*0.05f,pos.z);
				break;
				// IN_yk1B09_2 reaches this case only on a camera named cam_IN_yk1B09_2; the else
				// branch below drives cam_IN_yk1B09 for it.
				case "IN_yk1B09":
				case "IN_yk1B09_2":
					pos = transform.position;
					distCP = Vector3.Distance(transform.position,PC.transform.position);
					transform.position = new Vector3(pos.x,-1.6f-distCP*0.05f,pos.z);
				break;
				case "IN_yk2F02":
					pos = transform.position;
					distCP = Vector3.Distance(transform.position,PC.transform.position);
					transform.position = new Vector3(pos.x,6.4f-distCP*0.05f,pos.z);
				break;
				case "IN_yk2F05":
					pos = transform.position;
					PCx = 12.9f + (PC.transform.position.x-12.9f)*0.6f;
					transform.position = new Vector3(PCx,pos.y,pos.z);
				break;
				case "IN_ykYU01":
					pos = transform.position;
					PCz = -3.8f + (PC.transform.position.z+3.8f)*0.5f;
					transform.position = new Vector3(pos.x,pos.y,PCz);
				break;
				case "IN_ykYU02":
					pos = transform.position;
					PCz = -26.5f + (PC.transform.position.z+26.5f)*0.5f;
					transform.position = new Vector3(pos.x,pos.y,PCz);
				break;
				case "IN_ykYU03":
					pos = transform.position;
					PCz = -18.46f + (PC.transform.position.z+18.46f)*0.2f;
					transform.position = new Vector3(pos.x,pos.y,PCz);
				break;
			}//switch(bokoName){（横移動ボコのカメラ動かす）
		}else{//if("cam_"+bokoName == transform.name){（ボコとカメラが同じ名前のとき）
			// This camera's name does not match bokoName: some bokoNames borrow an area camera by
			// name, and any unlisted bokoName switches this camera off.
			switch(bokoName){
				case "IN_yk1F06":
					if(transform.name == "cam_zoom_denwa"){
						if(!GlobalSetScript.joutaiList.Contains("kaiga_Moved")){
							float distCP = Vector3.Distance(PC.transform.position, denwa.transform.position);
							if(distCP<=1.2f){
								CompCam.enabled = true;
								CamAudioListener.enabled = true;
								NowCamScript.NowCamera = gameObject;
							}else{
								CompCam.enabled = false;
								CamAudioListener.enabled = false;
							}
						}else{
							CompCam.enabled = false;
							CamAudioListener.enabled = false;
						}
					}else{
						CompCam.enabled = false;
						CamAudioListener.enabled = false;
					}
				break;
				// Repeats cam_IN_yk1F01's x slide, because the slide above runs only on a camera
				// named after bokoName.
				case "IN_yk1F01_2":
					if(transform.name == "cam_IN_yk1F01"){
						CompCam.enabled = true;
						CamAudioListener.enabled = true;
						NowCamScript.NowCamera = gameObject;
						//1F01だけカメラを移動させる
						pos = transform.position;
						PCx = 13.012f + (PC.transform.position.x-13.012f)*0.2f;
						transform.position = new Vector3(PCx,pos.y,pos.z);
					}else{
						CompCam.enabled = false;
						CamAudioListener.enabled = false;
					}
				break;
				case "IN_yk1B09_2":
					if(transform.name == "cam_IN_yk1B09"){
						CompCam.enabled = true;
						CamAudioListener.enabled = true;
						NowCamScript.NowCamera = gameObject;
						//1B09だけカメラを移動させる
						pos = transform.position;
						distCP = Vector3.Distance(transform.position,PC.transform.position);
						transform.position = new Vector3(pos.x,-1.6f-distCP*0.05f,pos.z);
					}else{
						CompCam.enabled = false;
						CamAudioListener.enabled = false;
					}
				break;
				// kabe_himei, kabe_katsugiK1, kabe_katsugiK2 and hashigo_col likewise hand control
				// to one named camera; the first two also repeat that camera's height formula.
				case "kabe_himei":
					if(transform.name == "cam_IN_yk1F06"){
						CompCam.enabled = true;
						CamAudioListener.enabled = true;
						NowCamScript.NowCamera = gameObject;
						//1F06だけカメラを移動させる
						pos = transform.position;
						distCP = Vector3.Distance(transform.position,PC.transform.position);
						transform.position = new Vector3(pos.x,2.2f-distCP*0.05f,pos.z);
					}else{
						CompCam.enabled = false;
						CamAudioListener.enabled = false;
					}
				break;
				case "kabe_katsugiK1":
					if(transform.name == "cam_IN_yk2F02"){
						CompCam.enabled = true;
						CamAudioListener.enabled = true;
						NowCamScript.NowCamera = gameObject;
						//2f02だけカメラを移動させる
						pos = transform.position;
						distCP = Vector3.Distance(transform.position,PC.transform.position);
						transform.position = new Vector3(pos.x,6.4f-distCP*0.05f,pos.z);
					}else{
						CompCam.enabled = false;
						CamAudioListener.enabled = false;
					}
				break;
				case "kabe_katsugiK2":
					if(transform.name == "cam_IN_yk2F07"){
						CompCam.enabled = true;
						CamAudioListener.enabled = true;
						NowCamScript.NowCamera = gameObject;
					}else{
						CompCam.enabled = false;
						CamAudioListener.enabled = false;
					}
				break;
				case "hashigo_col":
					if(transform.name == "cam_IN_yk3F"){
						CompCam.enabled = true;
						CamAudioListener.enabled = true;
						NowCamScript.NowCamera = gameObject;
					}else{
						CompCam.enabled = false;
					CamAudioListener.enabled = false;
					}
				break;
				case "doman":
				case "seman":
				case "zoneEffect":
					// Unity's Vector3 == allows a tiny tolerance, so this tests whether save_Zone
					// sits at that point, choosing cam_IN_yk2F07 there and cam_IN_yk1B05 anywhere
					// else.
					if(save_Zone.transform.position == new Vector3(12.908f, 6.435f, -5.691f)){
						if(transform.name == "cam_IN_yk2F07"){
							CompCam.enabled = true;
							CamAudioListener.enabled = true;
							NowCamScript.NowCamera = gameObject;
						}else{
							CompCam.enabled = false;
							CamAudioListener.enabled = false;
						}
					}else{
						if(transform.name == "cam_IN_yk1B05"){
							CompCam.enabled = true;
							CamAudioListener.enabled = true;
							NowCamScript.NowCamera = gameObject;
						}else{
							CompCam.enabled = false;
							CamAudioListener.enabled = false;
						}
					}
				break;
				// Unlisted bokoNames turn off every non-matching camera; LateUpdate then
				// re-enables the one NowCamera names.
				default:
					CompCam.enabled = false;
					CamAudioListener.enabled = false;
				break;
			}//switch(bokoName){（ボコに応じてカメラ描写オンオフ）
		}//if("cam_"+bokoName == transform.name)&&else（ボコとカメラが同じ名前のとき）

		//教会イベント時のカメラ入れ替え
		switch(GlobalSetScript.EVcamfrag){
			// Church event numbers override the area choice made above in the same frame, and
			// LateUpdate returns early for 54 to 61, so nothing undoes this.
			case 54:
			case 55:
				if(transform.name=="camKD_01"){
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;
				}else{
					CompCam.enabled = false;
					CamAudioListener.enabled = false;
				}
				break;
			case 56:
			case 57:
				if(transform.name=="camKD_02"){
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;
				}else{
					CompCam.enabled = false;
					CamAudioListener.enabled = false;
				}
				break;
			case 58:
			case 59:
			case 60:
			case 61:
				if(transform.name=="camKD_03"){
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;
				}else{
					CompCam.enabled = false;
					CamAudioListener.enabled = false;
				}
				break;
		}

		//カメラ揺れアニメーション中は揺れの分ずらしてLookAtする
		if(LookAtFrag){
			// While the shake animator's base layer is in the state with this full-path hash, the
			// camera aims by its name; any other state uses the shake offset in the else branch.
			if(shakeAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == 325334571){//　ShakeAnimationWaitのハッシュ
				switch(transform.name){
					// These three cases aim above the PC by a share of the distance: cam_IN_yk1F03
					// at 10 units looks 3.5 units above the PC.
					case "cam_IN_yk1F03":
						//遠いほど上を向く
						float fl03_dist = Vector3.Distance(transform.position, PC.transform.position);
						transform.LookAt(PC.transform.position + new Vector3(0f,fl03_dist*0.35f,0f));
						break;
					case "cam_IN_yk2F02":
						//遠いほど上を向く
						float fl2_dist = Vector3.Distance(transform.position, PC.transform.position);
						transform.LookAt(PC.transform.position + new Vector3(0f,fl2_dist*0.3f,0f));
						break;
					case "cam_IN_yk2F04":
						//遠いほど上を向く
						float fl2_04_dist = Vector3.Distance(transform.position, PC.transform.position);
						transform.LookAt(PC.transform.position + new Vector3(0f,fl2_04_dist*0.4f,0f));
						break;
					// Follows the PC in the doman, seman and zoneEffect areas or when the PC's y
					// is at least 6.4; otherwise it aims at chushiten plus offset.
					case "cam_IN_yk2F07":
						if(bokoName=="doman" || bokoName=="seman" || bokoName=="zoneEffect"){
							transform.LookAt(PC.transform.position);
						}else if(PC.transform.position.y>=6.4){//プレイヤーが2Fの高さにいるなら
							transform.LookAt(PC.transform.position);
						}else{
							transform.LookAt(LooktAtTarget.position + offset);
						}
						break;
					default:
						transform.LookAt(LooktAtTarget.position + offset);
						break;
				}
			}else{
				// The offset scales camShake_temp's world position by (40 - d) * 0.025, d being
				// the PC's distance to ShakePos: d = 0 gives 1, d = 20 gives 0.5, d = 40 gives 0.
				Vector3 playerPos = PC.transform.position;
				float dist = Vector3.Distance(playerPos,camShakeScript.ShakePos);
				float dist_mag = (40-dist)*0.025f;
				Vector3 distVec = camShake_temp.transform.position * dist_mag;
				transform.LookAt(LooktAtTarget.position + offset + distVec);
			}//if(shakeAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == 325334571）
		}//if(LookAtFrag)
	}//Update()

	/// <summary>
	/// Runs after every camera's Update, so NowCamera already holds this frame's choice.
	/// </summary>
	void LateUpdate () {
		// Fog is set before any early return, so it changes even during events and messages; it is
		// on only in the IN_yk1B09 areas without soutaiIDOU. Each copy writes this global flag
		// from its own bokoName.
		if(bokoName=="IN_yk1B09" || bokoName=="IN_yk1B09_2"){
			if(!GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
				RenderSettings.fog = true; 
			}else{
				RenderSettings.fog = false; 
			}
		}else{
			RenderSettings.fog = false; 
		}

		// Same freeze, lock, message and church conditions as Update, so those states are left
		// untouched.
		if(GlobalSetScript.EVcamfrag == 200) return;

		if(GlobalSetScript.EVcamfrag>=40 && GlobalSetScript.EVcamfrag<=42) return;

		//テキスト表示中は上書きしない
		if (messageText.text != string.Empty) return;

		//教会イベント時のカメラロック
		if(GlobalSetScript.EVcamfrag>=54 && GlobalSetScript.EVcamfrag<=61) return;

		//大ホールのカメラ入れ替え
		if("cam_"+bokoName != transform.name){
			// Listed bokoNames were settled by Update's else switch and are left alone. For
			// others, a non-matching camera stays on only if its name equals NowCamera's name, so
			// where no camera is named after the area the last chosen camera keeps rendering.
			switch(bokoName){
				case "IN_yk1F06":
				case "IN_yk1F01_2":
				case "IN_yk1B09_2":
				case "kabe_himei":
				case "kabe_katsugiK1":
				case "kabe_katsugiK2":
				case "hashigo_col":
				case "doman":
				case "seman":
				case "zoneEffect":
				break;
				default:
					if(transform.name == NowCamScript.NowCamera.name){
						CompCam.enabled = true;
						CamAudioListener.enabled = true;
						NowCamScript.NowCamera = gameObject;
					}else{
						CompCam.enabled = false;
						CamAudioListener.enabled = false;
					}
				break;
			}
		}	
		
	}//LateUpdate()

	/// <summary>
	/// Writes the grading values Start uses under soutaiIDOU back into the profile when this camera
	/// is destroyed.
	/// </summary>
	void OnDestroy(){
		PostProcessingBehaviour CPCS = GetComponent<PostProcessingBehaviour>();
		var CPCSsettings = CPCS.profile.colorGrading.settings;
		CPCSsettings.basic.postExposure = 0f;
		CPCSsettings.basic.saturation = 0.8f;
		CPCSsettings.basic.contrast = 1f;
		CPCS.profile.colorGrading.settings = CPCSsettings;
	}
}
