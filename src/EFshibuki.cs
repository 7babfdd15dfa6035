/*
 * Spawns two kinds of splash sprites from prefabs. Each is played as a flipbook by its own
 * coroutine, which steps the texture offset every third physics step, pauses while the message
 * text is shown, and destroys the clone when done. During the boss fight marked by "Battle_Boss2"
 * in GlobalSet.joutaiList, each splash is turned to face the current camera and pushed toward it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EFshibuki : MonoBehaviour {

	public GameObject ef_shibuki1_prfb;
	GameObject ef_shibuki1;
	Renderer shibuki1Rend;

	public GameObject ef_shibuki2_prfb;
	GameObject ef_shibuki2;
	Renderer shibuki2Rend;

	GlobalSet GlobalSetScript;
	NowCam NowCamScript;

	Text messageText;

	void Start () {
		GameObject gameObject = GameObject.Find ("Global_Null");
		GlobalSetScript = gameObject.GetComponent<GlobalSet> ();
		NowCamScript = GameObject.Find ("Global_Null").GetComponent<NowCam> ();
		messageText = GameObject.Find ("message").GetComponent<Text> ();
	}

	/// <summary>
	/// Each call makes a new clone. The fields hold only the newest one, and the coroutine copies
	/// them at its start.
	/// </summary>
	public void cloneShibuki1 ( string shibukiName , Vector3 shibukiPos , float shibukiSize ){
		ef_shibuki1 = (GameObject)Instantiate (ef_shibuki1_prfb);
		ef_shibuki1.name = shibukiName;
		ef_shibuki1.transform.position = shibukiPos;
		ef_shibuki1.transform.localScale = new Vector3 (shibukiSize , shibukiSize , shibukiSize);
		// LookAt points the splash's local forward axis at the camera, so the 0.7 local-z move
		// brings it 0.7 units closer to the camera.
		if (GlobalSetScript.joutaiList.Contains ("Battle_Boss2")) {
			ef_shibuki1.transform.LookAt (NowCamScript.NowCamera.transform);
			ef_shibuki1.transform.Translate (0, 0, 0.7f, Space.Self);
		}
		shibuki1Rend = ef_shibuki1.GetComponent<Renderer> ();
		// Hidden until the coroutine has reset the offset to the first frame.
		shibuki1Rend.enabled = false;
		StartCoroutine ("CorShibuki1");
	}
	IEnumerator CorShibuki1 (){
		// These locals hide the fields on purpose. StartCoroutine runs up to the first yield right
		// away, so this clone is kept even if cloneShibuki1 is called again before it finishes.
		GameObject ef_shibuki1 = this.ef_shibuki1;
		Renderer shibuki1Rend = this.shibuki1Rend;
		float offsetShibuki1 = 0.05f;
		shibuki1Rend.material.mainTextureOffset = new Vector2 (0, 0);
		shibuki1Rend.enabled = true;
		// Steps of 0.05 take about 19 advances to reach 0.95, which is about 57 physics steps when
		// no message is shown.
		while (shibuki1Rend.material.mainTextureOffset.x < (0.95f)) {
			yield return new WaitForFixedUpdate ();
			yield return new WaitForFixedUpdate ();
			yield return new WaitForFixedUpdate ();
			// While a message is on screen the frame does not move, so the splash lingers until
			// the message clears.
			if (messageText.text == string.Empty) {
				shibuki1Rend.material.mainTextureOffset = shibuki1Rend.material.mainTextureOffset + new Vector2 (offsetShibuki1, 0);
			}
		}
		Destroy (ef_shibuki1);
	}

	/// <summary>
	/// Same as cloneShibuki1 but for the second prefab, with its own fields and coroutine so both
	/// kinds can run at once.
	/// </summary>
	public void cloneShibuki2 ( string shibukiName , Vector3 shibukiPos , float shibukiSize ){
		ef_shibuki2 = (GameObject)Instantiate (ef_shibuki2_prfb);
		ef_shibuki2.name = shibukiName;
		ef_shibuki2.transform.position = shibukiPos;
		ef_shibuki2.transform.localScale = new Vector3 (shibukiSize , shibukiSize , shibukiSize);
		if (GlobalSetScript.joutaiList.Contains ("Battle_Boss2")) {
			ef_shibuki2.transform.LookAt (NowCamScript.NowCamera.transform);
			ef_shibuki2.transform.Translate (0, 0, 0.7f, Space.Self);
		}
		shibuki2Rend = ef_shibuki2.GetComponent<Renderer> ();
		shibuki2Rend.enabled = false;
		StartCoroutine ("CorShibuki2");
	}
	IEnumerator CorShibuki2 (){
		// Captured before the first yield so a later cloneShibuki2 call cannot redirect this
		// coroutine.
		GameObject ef_shibuki2 = this.ef_shibuki2;
		Renderer shibuki2Rend = this.shibuki2Rend;
		float offsetShibuki2 = 0.05f;
		shibuki2Rend.material.mainTextureOffset = new Vector2 (0, 0);
		shibuki2Rend.enabled = true;
		while (shibuki2Rend.material.mainTextureOffset.x < (0.95f)) {
			yield return new WaitForFixedUpdate ();
			yield return new WaitForFixedUpdate ();
			yield return new WaitForFixedUpdate ();
			if (messageText.text == string.Empty) {
				shibuki2Rend.material.mainTextureOffset = shibuki2Rend.material.mainTextureOffset + new Vector2 (offsetShibuki2, 0);
			}
		}
		Destroy (ef_shibuki2);
	}
}
