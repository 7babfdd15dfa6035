/*
 * Makes this camera copy whichever camera NowCam currently reports. Each LateUpdate copies that
 * camera's position, rotation, field of view and clip planes, and turns post-processing off for a
 * few named cameras. Start sets the bloom threshold and soft knee on the post-processing profile
 * from the scene name and the "soutaiIDOU" state. OnDestroy writes the non-"soutaiIDOU" values
 * back, so the profile does not keep the "soutaiIDOU" values after this object goes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using UnityEngine.UI;
using Rewired;
using UnityEngine.PostProcessing;

public class finalCam : MonoBehaviour {
	private string sceneName;

	private GlobalSet GlobalSetScript;
	private NowCam NowCamScript;

	private Camera thisCam;

	private Camera NowCamCompo;

	private PostProcessingBehaviour behaviour;

    void Start() {
		
		sceneName = SceneManager.GetActiveScene ().name;
		var Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		NowCamScript = Global_Null.GetComponent<NowCam> ();

		thisCam = GetComponent<Camera> ();
		thisCam.enabled = true;

		behaviour = GetComponent<PostProcessingBehaviour>();

		switch (sceneName) {
		case "Scene":
		case "Scene_Mori":
			{
				// Bloom settings are a struct, so this is a copy; the edits only take effect when
				// the copy is assigned back to the profile.
				var userSettings = behaviour.profile.bloom.settings;
				if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
					userSettings.bloom.threshold = 0.8f;
					userSettings.bloom.softKnee = 0.8f;
				} else {
					userSettings.bloom.threshold = 0.9f;
					userSettings.bloom.softKnee = 0.6f;
				}
				behaviour.profile.bloom.settings = userSettings;
			}
			break;
		case "Scene_Dou":
			{
				var userSettings = behaviour.profile.bloom.settings;
				if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
					userSettings.bloom.threshold = 0.6f;
					userSettings.bloom.softKnee = 0.6f;
				} else {
					userSettings.bloom.threshold = 0.9f;
					userSettings.bloom.softKnee = 0.6f;
				}
				behaviour.profile.bloom.settings = userSettings;
			}
			break;
		}
    }

    /// <summary>
    /// Running in LateUpdate copies the source camera after the Update-phase scripts have moved it
    /// in that frame.
    /// </summary>
    void LateUpdate() {
		if (NowCamScript.NowCamera != null) {
			switch (NowCamScript.NowCamera.name) {
			// For these three cameras nothing is copied and the post-processing state is left as
			// it was.
			case "cam_syuki1":
			case "cam_syuki2":
			case "cam_clock":
				break;
			default:
				switch (NowCamScript.NowCamera.name) {
				case "escapeCam":
				case "cam_Hnr_yk01":
				case "camKD_05":
				case "cam_Hnr_yk02":
					behaviour.enabled = false;
					break;
				default:
					behaviour.enabled = true;
					break;
				}

				transform.position = NowCamScript.NowCamera.gameObject.transform.position;
				transform.rotation = NowCamScript.NowCamera.gameObject.transform.rotation;

				NowCamCompo = NowCamScript.NowCamera.GetComponent<Camera> ();

				thisCam.fieldOfView = NowCamCompo.fieldOfView;
				thisCam.nearClipPlane = NowCamCompo.nearClipPlane;
				thisCam.farClipPlane = NowCamCompo.farClipPlane;

				break;
			}
		}
    }

	void OnDestroy() {
		// Fetched again rather than reusing the field from Start.
		behaviour = GetComponent<PostProcessingBehaviour> ();

		switch (sceneName) {
		case "Scene":
		case "Scene_Mori":
			{
				var userSettings = behaviour.profile.bloom.settings;
				userSettings.bloom.threshold = 0.8f;
				userSettings.bloom.softKnee = 0.8f;
				behaviour.profile.bloom.settings = userSettings;
			}
			break;
		case "Scene_Dou":
			{
				var userSettings = behaviour.profile.bloom.settings;
				userSettings.bloom.threshold = 0.6f;
				userSettings.bloom.softKnee = 0.6f;
				behaviour.profile.bloom.settings = userSettings;
			}
			break;
		}
	}
}
