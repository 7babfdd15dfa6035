/*
 * Decides each frame whether the camera it sits on is the one shown. It enables or disables its
 * Camera and AudioListener and, when chosen, records itself in NowCam.NowCamera. Every camera
 * carrying it runs the same rules and enables itself only where the rules name it. Start caches
 * scene objects found by name and sets pixelation, bloom and colour grading from whether
 * joutaiList holds "soutaiIDOU". Update branches on GlobalSet.EVcamfrag: in mode 1000 it chooses
 * EVcam01, otherwise the first-person camera or one picked from PCmove.bokoName, then pans and
 * aims it. LateUpdate covers bokoName values Update's table doesn't list, and OnDestroy writes
 * fixed profile values back.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using UnityEngine.PostProcessing;

public class CamSwapMori : MonoBehaviour
{
	GlobalSet GlobalSetScript;
	NowCam NowCamScript;
	Text messageText;

	GameObject PC;
	PCmove PCmoveScript;
	PCmotion PCmotionScript;
	/// <summary>
	/// Copy of PCmove.bokoName, refreshed in Update before selection and read again in LateUpdate,
	/// which compares "cam_" plus it with this object's name.
	/// </summary>
	string bokoName;

	Camera CompCam;
	AudioListener CamAudioListener;
	/// <summary>
	/// When set, Update turns this camera toward LooktAtTarget plus offset each frame, or toward a
	/// point above the PC for BossCam00; offset shifts that aim point in world units.
	/// </summary>
	public bool LookAtFrag;
	Transform LooktAtTarget;
	public Vector3 offset;

	GameObject camShake_temp;
	Animator shakeAnimator;
	camShake camShakeScript;
	GameObject camTempLegacy;
	RawImage otherPanel;
	RawImage shinescoPanel;
	GameObject filmLine_L;
	GameObject filmLine_R;
	/// <summary>
	/// Scratch copies of the film lines' positions, read so that only y changes when the lines are
	/// moved.
	/// </summary>
	Vector3 filmLineLpos;
	Vector3 filmLineRpos;

	/// <summary>
	/// Scratch copy of this camera's position, used by the sideways pans so that y and z stay as
	/// they are.
	/// </summary>
	Vector3 pos;

	/// <summary>
	/// True when an object named "mz" existed at Start and never re-checked afterwards; it decides
	/// whether cam_Main or BossCam00 serves the ground names grouped with Mori_yuka00.
	/// </summary>
	bool BossImasuFrag00;
	GameObject mzCamNull_1;

	
	/// <summary>
	/// Rewired player 0, polled for the FirstPersonViewing button.
	/// </summary>
	Player player0;

	// 起動時に一度だけ実行される
	void Start(){
	
		//0番のidを取得したRewiredを設定
		player0 = ReInput.players.GetPlayer(0);
		
		GameObject Global_NullObject = GameObject.Find("Global_Null");
		GlobalSetScript = Global_NullObject.GetComponent<GlobalSet>();
		NowCamScript = Global_NullObject.GetComponent<NowCam>();
		
		messageText = GameObject.Find("message").GetComponent<Text>();

		PC = GameObject.Find("PC");
		PCmoveScript = PC.GetComponent<PCmove>();
		PCmotionScript = PC.GetComponent<PCmotion>();

		// Both components are expected on this object; the switches below toggle them as a pair,
		// except the EVcamfrag 40 to 42 case, which only disables the Camera.
		CompCam = gameObject.GetComponent<Camera>();

		CamAudioListener = gameObject.GetComponent<AudioListener>();

		LooktAtTarget = GameObject.Find("chushiten").transform;

		camShake_temp = GameObject.Find("camShake_temp");
		shakeAnimator = camShake_temp.GetComponentInChildren<Animator>();
		camShakeScript = camShake_temp.GetComponent<camShake>();
		
		camTempLegacy = GameObject.Find("camTempLegacy");
		otherPanel = GameObject.Find ("otherPanel").GetComponent<RawImage>();
		shinescoPanel = GameObject.Find ("shinescoPanel").GetComponent<RawImage>();
		// The panel starts hidden; only event mode 1000 turns it on.
		shinescoPanel.enabled = false;
		filmLine_L = GameObject.Find ("filmLine_L");
		filmLine_R = GameObject.Find ("filmLine_R");

		bokoName = PCmoveScript.bokoName;

		
		//mzがいる場合未来カメラはBossCam00になる
		var mzObject = GameObject.Find("mz");
		if(mzObject == null){
			BossImasuFrag00 = false;
		}else{
			BossImasuFrag00 = true;
		}
		mzCamNull_1 = GameObject.Find("mzCamNull_1");



		var Pix = GetComponent<Pixelate>();
        // Pixelation is on unless joutaiList holds "soutaiIDOU"; the bloom and colour grading
        // below follow the same test.
        if(!(GlobalSetScript.joutaiList.Contains("soutaiIDOU"))){
			Pix.enabled = true;
		}else{
			Pix.enabled = false;
		}


		// cam_syukan keeps its bloom settings untouched.
		if(gameObject.transform.name != "cam_syukan"){ 
			var postProcessingBehavior = GetComponent<PostProcessingBehaviour> ();
			// The settings come back as a copy, so the edited copy must be assigned back to the
			// profile for the change to apply.
			var BloomSettings = postProcessingBehavior.profile.bloom.settings;
			if( !(GlobalSetScript.joutaiList.Contains("soutaiIDOU")) ){
				BloomSettings.bloom.threshold = 0.8f;
				BloomSettings.bloom.softKnee = 0.8f;
			}else{
				BloomSettings.bloom.threshold = 0.9f;
				BloomSettings.bloom.softKnee = 0.6f;
			}
			postProcessingBehavior.profile.bloom.settings = BloomSettings;
		}

		var postProcessingBehavior2 = GetComponent<PostProcessingBehaviour> ();
		var ColorGradingSettings = postProcessingBehavior2.profile.colorGrading.settings;
		if( !(GlobalSetScript.joutaiList.Contains("soutaiIDOU")) ){
			ColorGradingSettings.basic.postExposure = 0.3f;
			ColorGradingSettings.basic.saturation = 0.64f;
			ColorGradingSettings.basic.contrast = 1.2f;
		}else{
			ColorGradingSettings.basic.postExposure = 0f;
			ColorGradingSettings.basic.saturation = 0.8f;
			ColorGradingSettings.basic.contrast = 1.0f;
		}
		postProcessingBehavior2.profile.colorGrading.settings = ColorGradingSettings;

	}

	void Update(){

		// EVcamfrag 200 freezes everything: no camera is switched, no film line moves and no
		// aiming happens; LateUpdate also returns early on it.
		if(GlobalSetScript.EVcamfrag == 200){
			return;
		}


		//フラグにより変更
		if(GlobalSetScript.EVcamfrag >= 40 && GlobalSetScript.EVcamfrag <= 42){
			// Values 40 to 42 switch this Camera off but leave its AudioListener as it was, and
			// skip all selection and aiming.
			CompCam.enabled = false;

		}else if(GlobalSetScript.EVcamfrag == 1000){
			// Event mode: only EVcam01 is shown, and every other camera with this component
			// disables itself.
			if(gameObject.transform.name == "EVcam01"){
				CompCam.enabled = true;
				CamAudioListener.enabled = true;
				NowCamScript.NowCamera = gameObject;

				// The shinesco panel is shown unless camTempLegacy sits at either of these two
				// positions; only the non-event branch hides it again.
				if(! (camTempLegacy.transform.position == new Vector3(-2.204f, 0.244f, -2.873f)) && ! (camTempLegacy.transform.position == new Vector3(0f, 150f, 0f)) ){
					shinescoPanel.enabled = true;
				}

				if(GlobalSetScript.NowPlayRT != 0){
                    // With a nonzero NowPlayRT, the film lines animate only under "Tutorial_Fix"
                    // or NowPlayRT 13; otherwise they stay where they are.
                    if (GlobalSetScript.joutaiList.Contains("Tutorial_Fix") || GlobalSetScript.NowPlayRT == 13){
                        // Both lines rise 0.25 units per second while the left one is at or below
                        // -2.58, then are set back to -3.21. From -3.21 the rise takes about 2.5
                        // seconds (0.63 / 0.25). The right line follows the left one's test, not
                        // its own.
                        if (filmLine_L.transform.position.y <= -2.58)
                        {
                            filmLineLpos = filmLine_L.transform.position;//読み込み
                            filmLine_L.transform.position = new Vector3(filmLineLpos.x, filmLine_L.transform.position.y + (0.25f) * Time.deltaTime, filmLineLpos.z);
                            filmLineRpos = filmLine_R.transform.position;//読み込み
                            filmLine_R.transform.position = new Vector3(filmLineRpos.x, filmLine_R.transform.position.y + (0.25f) * Time.deltaTime, filmLineRpos.z);
                        }
                        else
                        {
                            filmLineLpos = filmLine_L.transform.position;
                            filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f, filmLineLpos.z);
                            filmLineRpos = filmLine_R.transform.position;
                            filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f, filmLineRpos.z);
                        }
                    }
                }
				
				else{
					// NowPlayRT 0 holds both lines at -3.21.
					filmLineLpos = filmLine_L.transform.position;
					filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f,	filmLineLpos.z);
					
					filmLineRpos = filmLine_R.transform.position;
					filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f,	filmLineRpos.z);
				}



			}else{
				CompCam.enabled = false;
				CamAudioListener.enabled = false;
			}


		}else{

			// Outside event mode the panel is hidden and both lines are pinned to -3.21 every
			// frame. This happens before the message check, so it happens even while a message is
			// shown.
			shinescoPanel.enabled = false;

			filmLineLpos = filmLine_L.transform.position;
			filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f,	filmLineLpos.z);
			
			filmLineRpos = filmLine_R.transform.position;
			filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f,	filmLineRpos.z);



			//通常時
			if(messageText.text != string.Empty) return;//メッセージ表示中は反映しない

			//ここから先通信時は反映しない
			if(GlobalSetScript.EVcamfrag >= 50 && GlobalSetScript.EVcamfrag <= 61){

			}else if(GlobalSetScript.joutaiList.Contains("syukan_OK") && player0.GetButton("FirstPersonViewing") && otherPanel.texture == null && PCmotionScript.ATfrag == 0){
				// Reached only when EVcamfrag is outside 50 to 61, joutaiList holds "syukan_OK",
				// FirstPersonViewing is held, otherPanel has no texture and ATfrag is 0.
				// cam_syukan is then shown alone, and the return skips ground-based selection and
				// aiming this frame. Values 50 to 61 skip only this branch; the selection below
				// still runs.
				if(gameObject.transform.name == "cam_syukan"){
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;

				}else{
					CompCam.enabled = false;
					CamAudioListener.enabled = false;
				}
				
				return;
			}



			//アクティブチェック
			bokoName = PCmoveScript.bokoName;

				// A camera named "cam_" plus the ground name wins directly; for example, bokoName
				// "Mori_yuka02" enables "cam_Mori_yuka02".
				if("cam_"+bokoName == gameObject.transform.name){
					//共通カメラ
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;

					// These two cameras pan sideways, following the PC at a fraction of its offset
					// from a fixed x. For Mori_yuka01 with the PC at x 20.38 the camera goes to
					// 16.38 + 4 × 0.5 = 18.38. For Mori_yuka03 with the PC at 47.7 it goes to 43.7
					// + 4 × 0.25 = 44.7.
					switch(bokoName){
						case "Mori_yuka01":
							pos = gameObject.transform.position;
							gameObject.transform.position = new Vector3(16.38f + (PC.transform.position.x - 16.38f) * 0.5f,
								                                            pos.y, pos.z);
							break;
						case "Mori_yuka03":
							pos = gameObject.transform.position;
							gameObject.transform.position = new Vector3(43.7f + (PC.transform.position.x - 43.7f) * 0.25f,
								                                            pos.y, pos.z);
							break;
					}

				}else{
				
					// Ground names without a camera of their own map to a shared camera. For a
					// name not listed here, every camera switches off unless one matched by name
					// above, and LateUpdate then re-enables the one NowCamera names.
					switch(bokoName){
						case "Mori_yuka00":
						case "mz_exp":
						case "mz_bomb1":
						case "mz_bomb2":
							switch(gameObject.transform.name){
								case "cam_Main":
									// cam_Main serves these names when no "mz" object existed at
									// Start, BossCam00 when one did.
									if(!BossImasuFrag00){
										CompCam.enabled = true;
										CamAudioListener.enabled = true;
										NowCamScript.NowCamera = gameObject;

									}else{
										CompCam.enabled = false;
										CamAudioListener.enabled = false;
									}
									break;
								case "BossCam00":
									if(BossImasuFrag00){
										CompCam.enabled = true;
										CamAudioListener.enabled = true;
										NowCamScript.NowCamera = gameObject;

									}else{
										CompCam.enabled = false;
										CamAudioListener.enabled = false;
									}
									break;
								default:
									//使わないカメラ
									CompCam.enabled = false;
									CamAudioListener.enabled = false;
									break;
							}

							
						
							break;
						case "seman":
						case "Mori_yuka02":
								switch(gameObject.transform.name){
									case "cam_Main":
										
										CompCam.enabled = true;
										CamAudioListener.enabled = true;
										NowCamScript.NowCamera = gameObject;

										break;
									default:
										//使わないカメラ
										CompCam.enabled = false;
										CamAudioListener.enabled = false;
										break;
								}

							break;
						case "doman":
						case "zoneEffect":

								if(gameObject.transform.name == "cam_Mori_00"){
									
									CompCam.enabled = true;
									CamAudioListener.enabled = true;
									NowCamScript.NowCamera = gameObject;

								}else{
									CompCam.enabled = false;
									CamAudioListener.enabled = false;
								}
							break;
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
						case "tani"://片道エレベーター直前
								// These names reuse cam_Mori_yuka01 with the same half-rate pan as
								// Mori_yuka01.
								if(gameObject.transform.name == "cam_Mori_yuka01"){
									
									CompCam.enabled = true;
									CamAudioListener.enabled = true;
									NowCamScript.NowCamera = gameObject;

									pos = gameObject.transform.position;
									gameObject.transform.position = new Vector3(16.38f + (PC.transform.position.x - 16.38f) * 0.5f,
										                                            pos.y, pos.z);

								}else{
									CompCam.enabled = false;
									CamAudioListener.enabled = false;
								}
							break;
						case "kabe_monzen":
							// kabe_monzen reuses cam_Mori_yuka03 with its quarter-rate pan.
							if(gameObject.transform.name == "cam_Mori_yuka03"){
								CompCam.enabled = true;
								CamAudioListener.enabled = true;
								NowCamScript.NowCamera = gameObject;

								pos = gameObject.transform.position;
								gameObject.transform.position = new Vector3(43.7f + (PC.transform.position.x - 43.7f) * 0.25f,
									                                            pos.y, pos.z);

							}else{
								CompCam.enabled = false;
								CamAudioListener.enabled = false;
							}
							
							break;
						case "itakire":

							// With "Ita_Used" in joutaiList, itakire uses cam_Mori_yuka01 and its
							// pan; without it, itakire uses cam_Main.
							if(GlobalSetScript.joutaiList.Contains("Ita_Used")){
								
								if(gameObject.transform.name == "cam_Mori_yuka01"){
									
									CompCam.enabled = true;
									CamAudioListener.enabled = true;
									NowCamScript.NowCamera = gameObject;

									pos = gameObject.transform.position;
									gameObject.transform.position = new Vector3(16.38f + (PC.transform.position.x - 16.38f) * 0.5f,
										                                            pos.y, pos.z);

								}else{
									CompCam.enabled = false;
									CamAudioListener.enabled = false;
								}

							}else{
								//板を使用していない状態

								if(gameObject.transform.name == "cam_Main"){
									
									CompCam.enabled = true;
									CamAudioListener.enabled = true;
									NowCamScript.NowCamera = gameObject;

								}else{
									CompCam.enabled = false;
									CamAudioListener.enabled = false;
								}
							}


							
							break;
						default:
							//使わないカメラ
							CompCam.enabled = false;
							CamAudioListener.enabled = false;
							break;
					}

				}




			// Aiming runs for every camera with LookAtFrag set, whether or not it was enabled this
			// frame.
			if(LookAtFrag){

				// While the shake animator's layer 0 is in the state with this hash, the aim
				// ignores the shake. In any other state, the shake object's position is added,
				// scaled by how close the PC is to camShake.ShakePos.
				if(shakeAnimator.GetCurrentAnimatorStateInfo(0).fullPathHash == 325334571){
					if(gameObject.transform.name != "BossCam00"){
						gameObject.transform.LookAt(LooktAtTarget.position + offset);
					}else{
						Vector3 PC_pos = PC.transform.position;
						Vector3 mz_pos = mzCamNull_1.transform.position;
						float camKyori = Vector3.Distance(mz_pos, PC_pos);
						// BossCam00 looks at a point above the PC that drops as mzCamNull_1 gets
						// farther away: at a distance of 10 the point is 2.6 − 0.4 = 2.2 above the
						// PC.
						gameObject.transform.LookAt(PC_pos + new Vector3(0f,2.6f - camKyori * 0.04f, 0f));
					}
				}else{
					if(gameObject.transform.name != "BossCam00"){
						//Ｙ軸を科して中心へ
						//挙動対策
						Vector3 PC_pos = PC.transform.position;
						float camKyori = Vector3.Distance(PC_pos, camShakeScript.ShakePos);
						// The scale falls linearly from 1 at distance 0 to 0 at distance 40,
						// giving 0.5 at distance 20, and turns negative beyond 40.
						float renkai = (40f - camKyori) * 0.025f;
						Vector3 camShake_temp_pos = camShake_temp.transform.position * renkai;

						gameObject.transform.LookAt(LooktAtTarget.position + offset + camShake_temp_pos);
					}else{//特別

						Vector3 PC_pos = PC.transform.position;
						float camKyori = Vector3.Distance(PC_pos, camShakeScript.ShakePos);
						float renkai = (40f - camKyori) * 0.025f;
						Vector3 camShake_temp_pos = camShake_temp.transform.position * renkai;

						Vector3 mz_pos = mzCamNull_1.transform.position;
						float camKyori2 = Vector3.Distance(mz_pos, PC_pos);
						// Combines BossCam00's height rule with the same shake scale.
						gameObject.transform.LookAt(PC_pos + new Vector3(0f,2.6f - camKyori2 * 0.04f, 0f) + camShake_temp_pos);

					}



				}
			}
		}//EVcamfrag 40
	}//Update

	
	void LateUpdate(){
		
		// Same early exits as Update; bokoName here is the value Update stored this frame.
		if(GlobalSetScript.EVcamfrag == 200 || (GlobalSetScript.EVcamfrag >= 40 && GlobalSetScript.EVcamfrag <= 42)){
			return;
		}
		if(messageText.text != string.Empty) return;//メッセージ表示中は反映しない
		
		//animationでCompCam.enabledがfalseになった場合強制で別カメラに切り替える
		if("cam_"+bokoName != gameObject.transform.name){

			switch(bokoName){
				case "Mori_yuka00":
				case "mz_exp":
				case "mz_bomb1":
				case "mz_bomb2":
					break;
					
				case "seman":
				case "Mori_yuka02":
					break;
				case "doman":
				case "zoneEffect":
					break;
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
				case "tani":
					break;
				case "kabe_monzen":
					break;
				case "itakire":
					break;
				default:
				
					if(gameObject.transform.name == NowCamScript.NowCamera.name){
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



	}//LateUpdate



	private void OnDestroy(){
		// Writes fixed values whatever joutaiList holds: bloom as in Start's non-"soutaiIDOU"
		// branch (skipped for cam_syukan), and colour grading as in its "soutaiIDOU" branch.
		if(gameObject.transform.name != "cam_syukan"){ 
			var postProcessingBehavior = GetComponent<PostProcessingBehaviour> ();
			var BloomSettings = postProcessingBehavior.profile.bloom.settings;
				BloomSettings.bloom.threshold = 0.8f;
				BloomSettings.bloom.softKnee = 0.8f;
			postProcessingBehavior.profile.bloom.settings = BloomSettings;
		}

		var postProcessingBehavior2 = GetComponent<PostProcessingBehaviour> ();
		var ColorGradingSettings = postProcessingBehavior2.profile.colorGrading.settings;
			ColorGradingSettings.basic.postExposure = 0f;
			ColorGradingSettings.basic.saturation = 0.8f;
			ColorGradingSettings.basic.contrast = 1.0f;
		postProcessingBehavior2.profile.colorGrading.settings = ColorGradingSettings;
	}

}
