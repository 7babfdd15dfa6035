/*
 * Starts a two-part music cue by loading an intro clip and an optional loop clip from Resources
 * under Sound/Event. The intro plays on this object, and the loop goes to the paired MEloop object
 * that Start finds by name. MEintro runs MEintroStart at once, and MEintroStart passes the intro
 * length to MEloopPlay as the loop's delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MEplay : MonoBehaviour {

	AudioSource audioS;
	GameObject ME_Looper;	AudioSource LooperAudioS;    MEloop             MEloopScript;
	public List<AudioClip> MEintroClip = new List<AudioClip> ();
	private float onryou;



	void Start () {
		audioS = this.GetComponent<AudioSource>();
		switch (this.transform.name) {
		case "ME_IntroerA": ME_Looper = GameObject.Find ("ME_LooperA"); break;
		case "ME_IntroerB": ME_Looper = GameObject.Find ("ME_LooperB"); break;
		}
		LooperAudioS    = ME_Looper.GetComponent<AudioSource>();
		MEloopScript    = ME_Looper.GetComponent<MEloop>();
	}


	public void MEintro(string kyokumei1, string kyokumei2, int bangou, float Onryou){
		onryou = Onryou;
		MEintroStart (kyokumei1, kyokumei2, bangou, onryou);
	}


	IEnumerator CorMEintro(string kyokumei1, string kyokumei2, int bangou, float Onryou){
		onryou = Onryou;

		// Polls every frame until the looper's volume reaches the requested volume, then starts
		// the cue.
		while (LooperAudioS.volume < onryou) {
			yield return null;
		}

		MEintroStart (kyokumei1, kyokumei2, bangou, onryou);
	}

	void MEintroStart(string kyokumei1, string kyokumei2, int bangou, float Onryou){
		CancelInvoke ("MEstop");
		onryou = Onryou;

		audioS.Stop ();
		LooperAudioS.Stop ();

		// Clearing first keeps the new clips at index 0, which is where MEstop unloads them from.
		MEintroClip.Clear ();
		MEloopScript.MEloopClip.Clear ();

		AudioClip aClip01 = Resources.Load ("Sound/Event/" + kyokumei1) as AudioClip;
		MEintroClip.Add (aClip01);

		if (kyokumei2 != "nashi") {
			AudioClip aClip02 = Resources.Load ("Sound/Event/" + kyokumei2) as AudioClip;
			MEloopScript.MEloopClip.Add (aClip02);
		}

		audioS.mute = false;
		audioS.loop = false;
		audioS.volume = onryou;
		audioS.clip = MEintroClip [bangou];
		audioS.Play ();

		// A 4.5-second intro therefore starts the loop 4.5 seconds after the intro begins.
		float length = MEintroClip [bangou].length;

		MEloopScript.MEloopPlay (bangou, length, kyokumei2, onryou);
	}


	private void MEfadeIN(float keisu) {
		StartCoroutine ("CorMEfadeIN", keisu);
	}

	IEnumerator CorMEfadeIN(float keisu) {
		audioS.volume = 0;
		// Each fixed step adds keisu, and the last line snaps the volume to exactly onryou after
		// any overshoot.
		while (audioS.volume < onryou) {
			audioS.volume += keisu;
			yield return new WaitForFixedUpdate ();
		}
		audioS.volume = onryou;
	}
}
