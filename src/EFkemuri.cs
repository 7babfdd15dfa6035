/*
 * Spawns smoke sprites from a prefab and plays each one as a flipbook by stepping its texture
 * offset. A coroutine per spawn advances the offset every third physics step, pausing while the
 * on-screen message text is not empty, and destroys the clone at the end.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class EFkemuri : MonoBehaviour {

	public GameObject ef_kemuri_prfb;
	GameObject ef_kemuri;
	Renderer kemuriRend;

	Text messageText;

	void Start () {
		messageText = GameObject.Find ("message").GetComponent<Text> ();
	}

	/// <summary>
	/// Only the latest clone is kept in the fields, and each coroutine holds on to the clone it started with.
	/// </summary>
	public void cloneKemuri ( string kemuriName , Vector3 kemuriPos , float kemuriSize ){
		// A cloned prefab is expected to have a Renderer.
		ef_kemuri = (GameObject)Instantiate (ef_kemuri_prfb);
		ef_kemuri.name = kemuriName;
		ef_kemuri.transform.position = kemuriPos;
		ef_kemuri.transform.localScale = new Vector3 (kemuriSize , kemuriSize , kemuriSize);
		kemuriRend = ef_kemuri.GetComponent<Renderer> ();
		// Kept hidden until the coroutine resets the offset to the first frame.
		kemuriRend.enabled = false;
		StartCoroutine ("CorKemuri");
	}
	IEnumerator CorKemuri (){
		float offsetKemuri = 0.0833f;
		// StartCoroutine runs up to the first yield at once, so these locals are captured before
		// another cloneKemuri call can replace the fields.
		GameObject kemuri = ef_kemuri;
		Renderer rend = kemuriRend;
		rend.material.mainTextureOffset = new Vector2 (0, 0);
		rend.enabled = true;
		// Each advance adds 0.0833. About 11 advances reach 0.916 and end the loop, with three
		// physics steps between frames.
		while (rend.material.mainTextureOffset.x < 0.916f) {
			yield return new WaitForFixedUpdate ();
			yield return new WaitForFixedUpdate ();
			yield return new WaitForFixedUpdate ();
			// An open message freezes the animation without ending it.
			if (messageText.text == string.Empty) {
				rend.material.mainTextureOffset = rend.material.mainTextureOffset + new Vector2 (offsetKemuri, 0);
			}
		}
		Destroy (kemuri);
	}
}
