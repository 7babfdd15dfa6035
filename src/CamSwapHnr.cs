/*
 * Each instance sits on a camera object and decides every frame whether its own Camera and
 * AudioListener are on. It goes by the shared flag GlobalSetScript.EVcamfrag, the message text,
 * the first-person button and the player's area name in PCmove.bokoName. Start caches scene
 * objects found by name and sets pixelation and colour grading by whether joutaiList holds
 * "soutaiIDOU"; OnDestroy puts the grading back to neutral. Update picks the camera and records
 * the winner in NowCam.NowCamera, which all instances share. LateUpdate then uses that record to
 * keep one camera on when no area camera claimed the frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;
using Rewired;

public class CamSwapHnr : MonoBehaviour {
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
	Vector3 pos;
	float distCP;

	Player player0;

	// Use this for initialization
	void Start () {
		// Player 0 from Rewired supplies the FirstPersonViewing button that Update checks.
		player0 = ReInput.players.GetPlayer(0);

		// Every object looked up by name here must exist in the scene, because each result is used
		// without a null check.
		GameObject Global = GameObject.Find("Global_Null");
		GlobalSetScript = Global.GetComponent<GlobalSet>() as GlobalSet;
		NowCamScript = Global.GetComponent<NowCam>() as NowCam;
		messageText = GameObject.Find("message").GetComponent<Text>() as Text;
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> () as PCmove;
		PCmotionScript = PC.GetComponent<PCmotion> () as PCmotion;

		CompCam = gameObject.GetComponent<Camera>() as Camera;
		CamAudioListener = gameObject.GetComponent<AudioListener> () as AudioListener;

		LooktAtTarget = GameObject.Find ("chushiten").transform;

		camShake_temp = GameObject.Find ("camShake_temp");
		shakeAnimator = camShake_temp.GetComponentInChildren<Animator> () as Animator;
		camShakeScript = camShake_temp.GetComponent<camShake> () as camShake;

		otherPanel = GameObject.Find ("otherPanel").GetComponent<RawImage> () as RawImage;
		shinescoPanel = GameObject.Find ("shinescoPanel").GetComponent<RawImage> () as RawImage;

		// The panel stays hidden until the death sequence in Update turns it on.
		shinescoPanel.enabled = false;

		filmLine_L = GameObject.Find ("filmLine_L");
		filmLine_R = GameObject.Find ("filmLine_R");

		bokoName = PCmoveScript.bokoName;

		Pixelate pixelateScript = gameObject.GetComponent<Pixelate>() as Pixelate;
		if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			pixelateScript.enabled = true;
		} else {
			pixelateScript.enabled = false;
		}

		PostProcessingBehaviour pp = gameObject.GetComponent<PostProcessingBehaviour> () as PostProcessingBehaviour;
		// The settings value is a struct copy, so edits only take effect once it is assigned back
		// to the profile below.
		var colorGradingSettings = pp.profile.colorGrading.settings;
		if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			// These three cameras get the neutral grade (exposure 0, saturation 0.8, contrast 1).
			// Every other camera gets exposure 0.3, saturation 0.64 and contrast 1.2.
			switch (transform.name) {
			case "cam_Hnr_yk01":
			case "camKD_05":
			case "cam_Hnr_yk02":
				colorGradingSettings.basic.postExposure = 0f;
				colorGradingSettings.basic.saturation = 0.8f;
				colorGradingSettings.basic.contrast = 1f;
				break;
			default:
				colorGradingSettings.basic.postExposure = 0.3f;
				colorGradingSettings.basic.saturation = 0.64f;
				colorGradingSettings.basic.contrast = 1.2f;
				break;
			}
		} else {
			colorGradingSettings.basic.postExposure = 0f;
			colorGradingSettings.basic.saturation = 0.8f;
			colorGradingSettings.basic.contrast = 1f;
		}
		pp.profile.colorGrading.settings = colorGradingSettings;
	}

	// Update is called once per frame
	void Update () {
		//エンディング
		if (GlobalSetScript.EVcamfrag == 200) {
			// Enabled states are left exactly as they were when this flag was set.
			return;
		}

		//庭内メッセージ発生時
		if (GlobalSetScript.EVcamfrag >= 40 && GlobalSetScript.EVcamfrag <= 42) {
			// Flags 40 to 42 switch off the camera on every instance but leave the audio listener
			// untouched.
			CompCam.enabled = false;
			return;
		}

		//プレイヤー死亡演出：死亡直後
		if (GlobalSetScript.EVcamfrag == 1000) {
			// During this flag only EVcam01 renders and listens, and it records itself as the
			// current camera.
			if (transform.name == "EVcam01") {
				CompCam.enabled = true;
				CamAudioListener.enabled = true;
				NowCamScript.NowCamera = gameObject;

				shinescoPanel.enabled = true;
				// The lines rise at 0.25 units per second while y is at or below -2.58, then snap
				// back to -3.21. From -3.21 they climb about 0.63 units in roughly 2.5 seconds,
				// jump down and start again, so the movement loops.
				if (GlobalSetScript.NowPlayRT != 0) {
					if(filmLine_L.transform.position.y <= -2.58f) {
						filmLineLpos = filmLine_L.transform.position;
						float Ly = filmLine_L.transform.position.y + 0.25f * Time.deltaTime;
						filmLine_L.transform.position = new Vector3(filmLineLpos.x, Ly, filmLineLpos.z);

						filmLineRpos = filmLine_R.transform.position;
						float Ry = filmLine_R.transform.position.y + 0.25f * Time.deltaTime;
						filmLine_R.transform.position = new Vector3(filmLineRpos.x, Ry, filmLineRpos.z);
					} else {
						filmLineLpos = filmLine_L.transform.position;
						filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f, filmLineLpos.z);

						filmLineRpos = filmLine_R.transform.position;
						filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f, filmLineRpos.z);
					}
				} else {
					filmLineLpos = filmLine_L.transform.position;
					filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f, filmLineLpos.z);

					filmLineRpos = filmLine_R.transform.position;
					filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f, filmLineRpos.z);
				}
			} else {
				CompCam.enabled = false;
				CamAudioListener.enabled = false;
			}

			return;
		}

		// Outside the death sequence the panel is hidden and the lines are reset to -3.21 every
		// frame.
		shinescoPanel.enabled = false;

		filmLineLpos = filmLine_L.transform.position;
		filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f, filmLineLpos.z);

		filmLineRpos = filmLine_R.transform.position;
		filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f, filmLineRpos.z);


		//庭内メッセージ
		if (messageText.text != string.Empty) {
			return;
		}

		//通常移動カメラ
		if (GlobalSetScript.EVcamfrag < 50 || GlobalSetScript.EVcamfrag > 61) {
			// First-person view needs syukan_OK, the button held, no otherPanel texture and ATfrag
			// at 0. It is only checked outside flags 50 to 61. The early return skips the area and
			// look-at logic below.
			if (GlobalSetScript.joutaiList.Contains ("syukan_OK") && player0.GetButton("FirstPersonViewing") && otherPanel.texture == null && PCmotionScript.ATfrag == 0) {
				if(transform.name == "cam_syukan") {
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;
				} else {
					CompCam.enabled = false;
					CamAudioListener.enabled = false;
				}
				return;
			}
		}


		// The value is refreshed here, and LateUpdate reuses this cached copy.
		bokoName = PCmoveScript.bokoName;

		if (("cam_" + bokoName) == transform.name) {
			CompCam.enabled = true;
			CamAudioListener.enabled = true;
			NowCamScript.NowCamera = gameObject;

			switch (bokoName) {
			case "Hnr_yk01":
			case "Hnr_yk03":
				// Height comes from the current distance to the player. At distance 20 the camera
				// sits at y = 5 - 2 = 3, and it rises toward 5 as the player comes closer.
				distCP = Vector3.Distance (transform.position, PC.transform.position);

				pos = transform.position;
				transform.position = new Vector3 (pos.x, 5f - (distCP * 0.1f), pos.z);
				break;
			}
		} else {
			// The "_2" areas reuse the base area cameras. In any other area, a camera whose name
			// does not match is switched off here.
			switch (bokoName) {
			case "Hnr_yk01_2":
				if (transform.name == "cam_Hnr_yk01") {
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;

					distCP = Vector3.Distance (transform.position, PC.transform.position);

					pos = transform.position;
					transform.position = new Vector3 (pos.x, 5f - (distCP * 0.1f), pos.z);
				} else {
					CompCam.enabled = false;
					CamAudioListener.enabled = false;
				}
				break;
			case "Hnr_yk03_2":
				if (transform.name == "cam_Hnr_yk03") {
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;

					distCP = Vector3.Distance (transform.position, PC.transform.position);

					pos = transform.position;
					transform.position = new Vector3 (pos.x, 5f - (distCP * 0.1f), pos.z);
				} else {
					CompCam.enabled = false;
					CamAudioListener.enabled = false;
				}
				break;
			default:
				CompCam.enabled = false;
				CamAudioListener.enabled = false;
				break;
			}
		}



		//庭内カメラ
		switch (GlobalSetScript.EVcamfrag) {
		case 50:
		case 51:
			if (transform.name == "camKD_05") {
				CompCam.enabled = true;
				CamAudioListener.enabled = true;
				NowCamScript.NowCamera = gameObject;
			} else {
				CompCam.enabled = false;
				CamAudioListener.enabled = false;
			}
			break;
		case 52:
		case 53:
			if (transform.name == "camKD_06") {
				CompCam.enabled = true;
				CamAudioListener.enabled = true;
				NowCamScript.NowCamera = gameObject;
			} else {
				CompCam.enabled = false;
				CamAudioListener.enabled = false;
			}
			break;
		}



		//第一視点サポート
		if (LookAtFrag) {
			// In this animator state the camera aims plainly at the target. In any other state,
			// camShake_temp's world position is added to the aim point, scaled by how close the
			// player is to the shake point.
			if (shakeAnimator.GetCurrentAnimatorStateInfo (0).fullPathHash == 325334571) {
				transform.LookAt (LooktAtTarget.position + offset);

			} else {
				Vector3 PCpos = PC.transform.position;//PC
				Vector3 ShakePos = camShakeScript.ShakePos;
				float dist = Vector3.Distance (PCpos, ShakePos);
				// At a distance of 30 the scale is (40 - 30) * 0.025 = 0.25. At 0 the scale is 1,
				// and beyond 40 it turns negative.
				dist = 40 - dist;
				float move = dist * 0.025f;

				Vector3 ShakeVec = camShake_temp.transform.position * move;

				transform.LookAt (LooktAtTarget.position + offset + ShakeVec);
			}
		}



	}

	/// <summary>
	/// The same early exits as Update apply here, and flags 50 to 53 also return, so the room
	/// cameras keep their choice.
	/// </summary>
	void LateUpdate() {
		//エンディング
		if (GlobalSetScript.EVcamfrag == 200) {
			return;
		}

		//庭内メッセージ発生時
		if (GlobalSetScript.EVcamfrag >= 40 && GlobalSetScript.EVcamfrag <= 42) {
			return;
		}

		//庭内メッセージ
		if (messageText.text != string.Empty) {
			return;
		}

		//庭内カメラ
		if (GlobalSetScript.EVcamfrag >= 50 && GlobalSetScript.EVcamfrag <= 53) {
			return;
		}

		// When the area has no camera of its own and is not a "_2" variant, the camera named in
		// NowCamera stays on and the rest stay off. This works because Unity runs every Update
		// before any LateUpdate, so NowCamera already holds this frame's winner.
		if (("cam_" + bokoName) != transform.name) {
			switch (bokoName) {
			case "Hnr_yk01_2":
				break;
			case "Hnr_yk03_2":
				break;
			default:
				if (transform.name == NowCamScript.NowCamera.name) {
					CompCam.enabled = true;
					CamAudioListener.enabled = true;
					NowCamScript.NowCamera = gameObject;
				} else {
					CompCam.enabled = false;
					CamAudioListener.enabled = false;
				}
				break;
			}
		}

	}

	/// <summary>
	/// Resetting to neutral values keeps this camera's grade from being left on the profile after
	/// the object is destroyed.
	/// </summary>
	void OnDestroy() {
		PostProcessingBehaviour pp = gameObject.GetComponent<PostProcessingBehaviour> () as PostProcessingBehaviour;
		var colorGradingSettings = pp.profile.colorGrading.settings;
		colorGradingSettings.basic.postExposure = 0f;
		colorGradingSettings.basic.saturation = 0.8f;
		colorGradingSettings.basic.contrast = 1f;
		pp.profile.colorGrading.settings = colorGradingSettings;
	}

}
