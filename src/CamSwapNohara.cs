/*
 * Switches its camera only for events. In EVcamfrag mode 1000, EVcam01 is shown and the shinesco
 * panel and film lines are driven; in every other mode except 200 and 40 to 42, the panel is
 * hidden and the lines are reset. Start sets pixelation and colour grading from whether joutaiList
 * holds "soutaiIDOU", and OnDestroy writes fixed colour-grading values back. Outside event mode it
 * never enables a camera.
 */
using UnityEngine;
using UnityEngine.UI;
using Rewired;
using UnityEngine.PostProcessing;

public class CamSwapNohara : MonoBehaviour {

	GlobalSet GlobalSetScript;
	NowCam NowCamScript;

	Camera CompCam;
	AudioListener CamAudioListener;

	RawImage shinescoPanel;
	GameObject filmLine_L;
	GameObject filmLine_R;
	Vector3 filmLineLpos;
	Vector3 filmLineRpos;

	// Use this for initialization
	void Start () {
	
		GameObject Global_NullObject = GameObject.Find("Global_Null");
		GlobalSetScript = Global_NullObject.GetComponent<GlobalSet>();
		NowCamScript = Global_NullObject.GetComponent<NowCam>();


		CompCam = gameObject.GetComponent<Camera>();

		CamAudioListener = gameObject.GetComponent<AudioListener>();

		shinescoPanel = GameObject.Find ("shinescoPanel").GetComponent<RawImage>();
		// Hidden at start; only NowPlayRT 22 in event mode shows it.
		shinescoPanel.enabled = false;
		filmLine_L = GameObject.Find ("filmLine_L");
		filmLine_R = GameObject.Find ("filmLine_R");


		var Pix = GetComponent<Pixelate>();
        if(!(GlobalSetScript.joutaiList.Contains("soutaiIDOU"))){
			Pix.enabled = true;
		}else{
			Pix.enabled = false;
		}

		// The settings are a copy and must be assigned back to the profile to apply.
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
	
	// Update is called once per frame
	void Update () {
		if(GlobalSetScript.EVcamfrag == 200){
			return;
		}
		//フラグにより変更
		if(GlobalSetScript.EVcamfrag >= 40 && GlobalSetScript.EVcamfrag <= 42){
			// Only the Camera is turned off here; its AudioListener keeps its state.
			CompCam.enabled = false;
			//画面オフ、2つ同時だとおかしくなるのでDisable
			
		}else if(GlobalSetScript.EVcamfrag == 1000){
			if(gameObject.transform.name == "EVcam01"){
				CompCam.enabled = true;
				CamAudioListener.enabled = true;
				NowCamScript.NowCamera = gameObject;

				// Once shown for NowPlayRT 22, the panel stays on until a frame falls outside
				// modes 200, 40 to 42 and 1000.
				if(GlobalSetScript.NowPlayRT == 22){
					shinescoPanel.enabled = true;
				}
				if(GlobalSetScript.NowPlayRT != 0){
					// Unlike CamSwapMori, any nonzero NowPlayRT animates the lines. They rise 0.25
					// units per second while the left one is at or below -2.58, then are set back
					// to -3.21.
					if(filmLine_L.transform.position.y <= -2.58){
						filmLineLpos = filmLine_L.transform.position;
						filmLine_L.transform.position = new Vector3(filmLineLpos.x, filmLine_L.transform.position.y + (0.25f) * Time.deltaTime, filmLineLpos.z);
						filmLineRpos = filmLine_R.transform.position;
						filmLine_R.transform.position = new Vector3(filmLineRpos.x, filmLine_R.transform.position.y + (0.25f) * Time.deltaTime, filmLineRpos.z);
					}else{
						filmLineLpos = filmLine_L.transform.position;
						filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f, filmLineLpos.z);
						filmLineRpos = filmLine_R.transform.position;
						filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f, filmLineRpos.z);
					}
				}else{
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
			shinescoPanel.enabled = false;
			// The reset is written only when the left line isn't already at exactly -3.21, the
			// value the writes here and above set.
			if(filmLine_L.transform.position.y != -3.21f){
				filmLineLpos = filmLine_L.transform.position;
				filmLine_L.transform.position = new Vector3(filmLineLpos.x, -3.21f,	filmLineLpos.z);
				
				filmLineRpos = filmLine_R.transform.position;
				filmLine_R.transform.position = new Vector3(filmLineRpos.x, -3.21f,	filmLineRpos.z);
			}




			
		}//EVcamfrag 40


	}//Update
	



	private void OnDestroy(){
		var postProcessingBehavior2 = GetComponent<PostProcessingBehaviour> ();
		var ColorGradingSettings = postProcessingBehavior2.profile.colorGrading.settings;
			// Fixed values, the same as Start's "soutaiIDOU" branch, whatever joutaiList holds.
			ColorGradingSettings.basic.postExposure = 0f;
			ColorGradingSettings.basic.saturation = 0.8f;
			ColorGradingSettings.basic.contrast = 1.0f;
		postProcessingBehavior2.profile.colorGrading.settings = ColorGradingSettings;
	}
}
