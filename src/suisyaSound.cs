/*
 * Sets a water wheel sound's volume each frame from the distance between this object and a
 * listening point. It stays idle until "sabuta_Opened" is in GlobalSet.joutaiList and fades out
 * once PCmotion.ATfrag reaches 8. The listening point starts at the PC and is replaced in order by
 * camera animation, route, fade-panel sound, current camera and first-person checks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Rewired;

public class suisyaSound : MonoBehaviour {

	GlobalSet GlobalSetScript;
	NowCam NowCamScript;

	GameObject PC;
	PCmotion PCmotionScript;
	PCmove PCmoveScript;

	GameObject camTempLegacy;
	Animation animCam;
	AudioSource audioOtoIdou;
	string bokoName;

	/// <summary>
	/// Set while CorENVfadeOUT runs, so the repeated starts from Update and suisyaOtoFade do not
	/// stack.
	/// </summary>
	bool envFadeRunning;

	AudioSource audioS;

	public float maxVolume;

	Vector3 VecSuisya;
	Vector3 VecPC;
	float disSuisya;

	Player player0;

	void Start () {
		player0 = ReInput.players.GetPlayer (0);

		GameObject gameObject = GameObject.Find ("Global_Null");
		GlobalSetScript = gameObject.GetComponent<GlobalSet> ();
		NowCamScript = gameObject.GetComponent<NowCam> ();
		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();
		PCmoveScript = PC.GetComponent<PCmove> ();
		camTempLegacy = GameObject.Find ("camTempLegacy");
		animCam = camTempLegacy.GetComponent<Animation> ();
		audioOtoIdou = GameObject.Find ("fadePanel").GetComponent<AudioSource> ();
		envFadeRunning = false;
		audioS = GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Lets other scripts start the same fade-out from outside.
	/// </summary>
	public void suisyaOtoFade (){
		StartCoroutine ("CorENVfadeOUT", 0.01F);
	}

	void Update () {
		// Before that state is set, Update leaves the volume untouched.
		if (!GlobalSetScript.joutaiList.Contains ("sabuta_Opened")) {
			return;
		}
		if (PCmotionScript.ATfrag >= 8) {
			StartCoroutine ("CorENVfadeOUT", 0.01F);
			return;
		}
		bokoName = PCmoveScript.bokoName;
		if (bokoName == null) {
			return;
		}
		VecSuisya = this.transform.position;
		VecPC = PC.transform.position;
		if (animCam.IsPlaying ("camTemp_iwatoOpen") || GlobalSetScript.NowPlayRT == 17) {
			VecPC = new Vector3 (49, -19.42f, 25.87f);
		}
		// While the fade panel's sound plays, this switch sets VecPC again, and the default case
		// puts back the PC position.
		if (audioOtoIdou.isPlaying) {
			switch (bokoName) {
			case "Dou_yuka7":
			case "Dou_yuka14":
				VecPC = new Vector3 (29.83f, -1.6f, 13.78f);
				break;
			default:
				VecPC = PC.transform.position;
				break;
			}
		}
		// For these cameras the point is moved 3 units on each axis. That offset is smaller than
		// the waterfall's because the falloff here is steeper.
		if (NowCamScript.NowCamera.name == "cam_Dou_yuka14" || NowCamScript.NowCamera.name == "cam_Dou_yuka15") {
			VecPC = PC.transform.position + new Vector3 (3, 3, 3);;
		}
		if (bokoName == "Dou_yuka14" && player0.GetButton ("FirstPersonViewing")) {
			// On Dou_yuka14, first-person view keeps the offset only between x 37.76 and 42.25.
			if (PC.transform.position.x >= 42.25f || PC.transform.position.x <= 37.76f) {
				VecPC = PC.transform.position;
			} else {
				VecPC = PC.transform.position + new Vector3 (3, 3, 3);
			}
		}
		if (bokoName == "Dou_yuka15" && player0.GetButton ("FirstPersonViewing")) {
			VecPC = PC.transform.position + new Vector3 (3, 3, 3);
		}
		// For example, a distance of 5 gives 0.35 and a volume of 0.55. The result reaches 0 at
		// about 12.9 units.
		disSuisya = Vector3.Distance (VecSuisya, VecPC) * 0.07f;
		audioS.volume = 0.9f - disSuisya;
	}

	IEnumerator CorENVfadeOUT( float keisu ){
		if ( envFadeRunning ) {
			yield break;
		}
		envFadeRunning = true;
		// Steps of 0.01 per physics step take up to 90 steps from 0.9.
		while ( audioS.volume > 0.0f ) {
			audioS.volume = audioS.volume - keisu;
			yield return new WaitForFixedUpdate();
		}
		audioS.volume = 0.0f;
		envFadeRunning = false;
	}
}
