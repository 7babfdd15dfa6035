/*
 * Sets a looping waterfall sound's volume each frame from how far the player is from a moving
 * sound point. The sound point's height depends on the PC's sideways and vertical offsets and on
 * which floor area is reported in PCmove.bokoName. The listening position is normally the PC, but
 * camera animations, the playing route, a sound on the fade panel, the current camera and the
 * first-person button can replace it. Later checks override earlier ones. Screen fade alpha is
 * subtracted too, and the sound fades out once PCmotion.ATfrag reaches 8.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Rewired;

public class DouTakiSound : MonoBehaviour {

	GlobalSet GlobalSetScript;
	NowCam NowCamScript;
	Image fadePanel;

	GameObject PC;
	PCmotion PCmotionScript;
	PCmove PCmoveScript;

	GameObject camTempLegacy;
	Animation animCam;
	AudioSource audioOtoIdou;
	string bokoName;

	/// <summary>
	/// Set while CorENVfadeOUT is running, so the calls Update makes every frame do not stack into
	/// several fades.
	/// </summary>
	bool envFadeRunning;

	AudioSource audioS;

	/// <summary>
	/// Sideways distance of the PC from x = 40.
	/// </summary>
	float yokohaba;
	/// <summary>
	/// PC height shifted up by 20, capped at 4.4 on most floors.
	/// </summary>
	float kouteisa;
	/// <summary>
	/// PC depth, never below 8.
	/// </summary>
	float okuichi;
	Vector3 VecTaki;
	Vector3 VecPC;
	float disTaki;

	Player player0;

	void Start () {
		player0 = ReInput.players.GetPlayer (0);

		GameObject gameObject = GameObject.Find ("Global_Null");
		GlobalSetScript = gameObject.GetComponent<GlobalSet> ();
		NowCamScript = gameObject.GetComponent<NowCam> ();
		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();

		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();
		PCmoveScript = PC.GetComponent<PCmove> ();

		camTempLegacy = GameObject.Find ("camTempLegacy");
		animCam = camTempLegacy.GetComponent<Animation> ();
		audioOtoIdou = GameObject.Find ("fadePanel").GetComponent<AudioSource> ();

		envFadeRunning = false;
		audioS = GetComponent<AudioSource> ();
		audioS.Play ();
	}

	void Update () {
		// This check is repeated every frame. After the first fade starts, the flag makes the
		// extra starts exit at once, and Update skips all volume math, so nothing can raise the
		// volume again.
		if (PCmotionScript.ATfrag >= 8) {
			StartCoroutine ("CorENVfadeOUT", 0.005f);
			return;
		}
		bokoName = PCmoveScript.bokoName;
		// With no floor area known there is no sound point to measure from, so the volume keeps
		// its last value.
		if (bokoName == null) {
			return;
		}
		// All three branches give |x - 40|. For example, x = 30 gives 10 and x = 55 gives 15.
		if (PC.transform.position.x >= 0) {
			if (PC.transform.position.x >= 40) {
				yokohaba = Mathf.Abs (PC.transform.position.x) - 40;
			} else {
				yokohaba = 40 - PC.transform.position.x;
			}
		} else {
			yokohaba = 40 - PC.transform.position.x;
		}
		kouteisa = 20 + PC.transform.position.y;
		// Dou_yuka13 keeps the full height because its formula below rises with height instead of
		// sinking.
		if (kouteisa > 4.4f && bokoName != "Dou_yuka13") {
			kouteisa = 4.4f;
		}
		okuichi = PC.transform.position.z;
		if (okuichi < 8) {
			okuichi = 8;
		}
		switch (bokoName) {
		case "Dou_yuka3":
			VecTaki = new Vector3 (40, -6 - (yokohaba * 3) - (kouteisa * 12), okuichi);
			break;
		case "Dou_yuka4":
			VecTaki = new Vector3 (40, -20 - (yokohaba * 2) - (kouteisa * 11), okuichi);
			break;
		case "Dou_yuka5":
			VecTaki = new Vector3 (40, -20 - (yokohaba * 3) - (kouteisa * 11), okuichi);
			break;
		case "Dou_yuka13":
			VecTaki = new Vector3 (40, -180 + (kouteisa * 8), okuichi);
			break;
		case "Dou_yuka14":
		case "Dou_yuka15":
			VecTaki = new Vector3 (40, -10 - (yokohaba * 2) - (kouteisa * 14), okuichi);
			break;
		default:
			// Worked case: PC at (30, -18, 10) gives yokohaba 10, kouteisa 2 and okuichi 10, so
			// VecTaki = (40, -20 - 30 - 34, 10) = (40, -84, 10).
			VecTaki = new Vector3 (40, -20 - (yokohaba * 3) - (kouteisa * 17), okuichi);
			break;
		}
		VecPC = PC.transform.position;
		if (animCam.IsPlaying ("camTemp_iwatoOpen") || GlobalSetScript.NowPlayRT == 17) {
			VecPC = new Vector3 (49, -19.42f, 25.87f);
		}
		// While the fade panel's sound plays, this switch decides VecPC again. In the default case
		// it goes back to the PC position, which drops the iwatoOpen/route-17 point set above.
		if (audioOtoIdou.isPlaying) {
			switch (bokoName) {
			case "Dou_yuka7":
				VecPC = new Vector3 (29.83f, 30, 13.78f);
				break;
			case "Dou_yuka14":
				VecPC = new Vector3 (29.83f, -6.6f, 13.78f);
				break;
			default:
				VecPC = PC.transform.position;
				break;
			}
		}
		if (GlobalSetScript.NowPlayRT == 18) {
			VecPC = new Vector3 (29.83f, 60, 13.78f);
		}
		if (GlobalSetScript.NowPlayRT == 16) {
			VecPC = new Vector3 (40, -29.55f, 56.72f);
		}
		// For these cameras the listening point is moved 15 units up and away on every axis from
		// the PC.
		if (NowCamScript.NowCamera.name == "cam_Dou_yuka14" || NowCamScript.NowCamera.name == "cam_Dou_yuka15") {
			VecPC = PC.transform.position + new Vector3 (15, 15, 15);;
		}
		if (bokoName == "Dou_yuka14" && player0.GetButton ("FirstPersonViewing")) {
			// Between x 37.76 and 42.25 on Dou_yuka14, first-person view keeps the offset point;
			// outside that band it uses the PC itself.
			if (PC.transform.position.x >= 42.25f || PC.transform.position.x <= 37.76f) {
				VecPC = PC.transform.position;
			} else {
				VecPC = PC.transform.position + new Vector3 (15, 15, 15);
			}
		}
		if (bokoName == "Dou_yuka15" && player0.GetButton ("FirstPersonViewing")) {
			VecPC = PC.transform.position + new Vector3 (15, 15, 15);
		}
		// Continuing the worked case, the distance from (30, -18, 10) to (40, -84, 10) is about
		// 66.8. Times 0.0065 that is about 0.43, so the volume is about 0.6 - 0.43 = 0.17 with no
		// fade.
		disTaki = Vector3.Distance (VecTaki, VecPC) * 0.0065f;
		float alpha = fadePanel.color.a;
		// A darker fade panel (higher alpha) lowers the sound by the same amount, so the sound
		// dips along with screen fades.
		audioS.volume = 0.6f - disTaki - alpha;
	}

	IEnumerator CorENVfadeOUT( float keisu ){
		if ( envFadeRunning ) {
			yield break;
		}
		envFadeRunning = true;
		// The volume drops by keisu each physics step. From 0.6 at 0.005 that takes about 120
		// steps.
		while ( audioS.volume > 0.0f ) {
			audioS.volume = audioS.volume - keisu;
			yield return new WaitForFixedUpdate();
		}
		audioS.volume = 0.0f;
		envFadeRunning = false;
	}
}
