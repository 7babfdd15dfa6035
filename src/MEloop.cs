/*
 * Plays the looping second half of a two-part music cue once the intro on a partner object ends,
 * then stops and unloads both clips. Start finds the partner by this object's own name, so only
 * ME_LooperA and ME_LooperB get an introer. MEplay fills both clip lists and calls MEloopPlay, and
 * MEstop later empties them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MEloop : MonoBehaviour {

	AudioSource audioS;
	GameObject ME_Introer; AudioSource audioS_Introer;    MEplay        MEplayScript;
	public List<AudioClip> MEloopClip = new List<AudioClip> ();

	private string nikyokume;



	void Start () {
		audioS = this.GetComponent<AudioSource>();
		switch (this.transform.name) {
		case "ME_LooperA": ME_Introer = GameObject.Find ("ME_IntroerA"); break;
		case "ME_LooperB": ME_Introer = GameObject.Find ("ME_IntroerB"); break;
		}
		audioS_Introer  = ME_Introer.GetComponent<AudioSource>();
		MEplayScript    = ME_Introer.GetComponent<MEplay>();
	}



	/// <summary>
	/// With kyokumei2 set to "nashi" there is no loop clip, so MEstop is instead scheduled for the
	/// moment the intro ends, since interval is the intro length.
	/// </summary>
	public void MEloopPlay(int bangou, float interval, string kyokumei2, float onryou){
		nikyokume = kyokumei2;
		if (nikyokume != "nashi") {
			CancelInvoke ("MEstop");
			audioS.clip = MEloopClip [bangou];
			audioS.volume = onryou;
			audioS.mute = false;
			audioS.PlayDelayed (interval);
		} else {
			CancelInvoke ("MEstop");
			Invoke ("MEstop", interval);
		}
	}



	private void MEfadeOUT(float keisu) {
		StartCoroutine ("CorMEfadeOUT", keisu);
	}
	IEnumerator CorMEfadeOUT(float keisu) {
		// Both sources drop by keisu on each fixed step until the loop's volume reaches 0, and
		// then both are stopped.
		while (audioS.volume > 0) {
			audioS_Introer.volume -= keisu;
			audioS.volume -= keisu;
			yield return new WaitForFixedUpdate ();
		}
		audioS.volume = 0;
		MEstop ();
	}



	public void MEstop(){
		audioS_Introer.Stop ();
		audioS.Stop ();
		audioS.volume = 1;

		//二重処理退避
		if (MEplayScript.MEintroClip.Count == 0) {
			return;
		}

		if (nikyokume != "nashi") {
			Resources.UnloadAsset (MEplayScript.MEintroClip [0]);
			Resources.UnloadAsset (MEloopClip [0]);
		} else {
			Resources.UnloadAsset (MEplayScript.MEintroClip [0]);
		}
		Resources.UnloadUnusedAssets ();


		//リストクリア
		MEplayScript.MEintroClip.Clear ();
		MEloopClip.Clear ();
	}

}
