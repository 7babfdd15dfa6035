/*
 * Shows or hides this RawImage each LateUpdate. It is hidden in the "Title" scene, while EVcamfrag
 * is between 50 and 61 inclusive, when NowCam reports no camera, or for three named cameras;
 * otherwise it is shown. Start sizes it to 840×630.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Rewired;

public class finalPanel_YN : MonoBehaviour {
	private string sceneName;

	private GlobalSet GlobalSetScript;
	private NowCam NowCamScript;

	private RawImage finalPanel;
	private RectTransform RectT;
	public RenderTexture RenderTexL;

    void Start() {
		
		sceneName = SceneManager.GetActiveScene ().name;
		var Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		NowCamScript = Global_Null.GetComponent<NowCam> ();

		finalPanel = GetComponent<RawImage> ();
		finalPanel.enabled = true;

		RectT = GetComponent<RectTransform> ();
		Vector2 size = RectT.sizeDelta;
		size = new Vector2(840f, 630f);
		RectT.sizeDelta = size;
    }

    /// <summary>
    /// Widens the panel to 1090×630 and swaps its texture to RenderTexL; nothing in this class
    /// undoes either change.
    /// </summary>
    public void finalPanel_kyodaika() {
		Vector2 size = RectT.sizeDelta;
		size = new Vector2(1090f, 630f);
		RectT.sizeDelta = size;

		finalPanel.texture = RenderTexL;
    }

    void LateUpdate() {
		if (NowCamScript.NowCamera != null) {
			// The scene name is read again each frame here, not only in Start.
			sceneName = SceneManager.GetActiveScene ().name;
			if (sceneName == "Title") {
				finalPanel.enabled = false;
				return;
			}

			if (GlobalSetScript.EVcamfrag >= 50 && GlobalSetScript.EVcamfrag <= 61) {
				finalPanel.enabled = false;
				return;
			}

			switch (NowCamScript.NowCamera.name) {
			case "cam_syuki1":
			case "cam_syuki2":
			case "cam_clock":
				finalPanel.enabled = false;
				break;
			default:
				finalPanel.enabled = true;
				break;
			}
		} else
			finalPanel.enabled = false;
    }
}
