/*
 * Plays an ambient sound, fades it in when it starts and fades it out once PCmotion.ATfrag reaches
 * 8.
 */
using UnityEngine;
using System.Collections;

public class PTenvSound : MonoBehaviour {

	PCmotion PCmotionScript;
	bool envFadeRunning;

	AudioSource audioS;

	public float maxVolume;

	void Start () {
		GameObject PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();
		envFadeRunning = false;
		audioS = GetComponent<AudioSource> ();
		audioS.Play ();
		StartCoroutine ("CorENVfadeIN", 0.01F);
	}

	IEnumerator CorENVfadeIN( float keisu ){
		audioS.volume = 0.0f;
		// Steps of 0.01 per physics step reach 0.3 after about 30 steps. The volume then jumps
		// straight to maxVolume, whatever that is set to.
		while ( audioS.volume < 0.3f ) {
			audioS.volume = audioS.volume + keisu;
			yield return new WaitForFixedUpdate();
		}
		audioS.volume = maxVolume;
	}

	void Update () {
		if (PCmotionScript.ATfrag >= 8) {
			// Started every frame while the condition holds, but the running flag makes repeat
			// starts exit at once.
			StartCoroutine ("CorENVfadeOUT", 0.01F);
		}
	}
	IEnumerator CorENVfadeOUT( float keisu ){
		if ( envFadeRunning ) {
			yield break;
		}
		envFadeRunning = true;
		// From maxVolume 0.5, steps of 0.01 take about 50 physics steps to reach silence.
		while ( audioS.volume > 0.0f ) {
			audioS.volume = audioS.volume - keisu;
			yield return new WaitForFixedUpdate();
		}
		audioS.volume = 0.0f;
		envFadeRunning = false;
	}
}
