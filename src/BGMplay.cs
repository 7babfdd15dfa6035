/*
 * Loads the named tracks from Resources/Sound/BGM, waits for the screen fade, plays the first clip
 * once on this AudioSource, then passes its length to BGMloop so the second clip starts as the
 * first ends. Start caches the BGM_Looper, Global_Null and fadePanel objects, so BGMintro must not
 * run before it. A second name of "nashi" loads nothing into BGMloopClip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class BGMplay : MonoBehaviour {

	AudioSource audioS;
	GameObject BGM_Looper;
	AudioSource LooperAudioS;
	BGMloop BGMloopScript;
	float onryou;
	public List<AudioClip> BGMintroClip = new List<AudioClip>();

	GlobalSet GlobalSetScript;
	Image fadePanel;

	// Use this for initialization
	void Start () {
		audioS = GetComponent<AudioSource> ();
		BGM_Looper = GameObject.Find ("BGM_Looper");
		LooperAudioS = BGM_Looper.GetComponent<AudioSource> ();
		BGMloopScript = BGM_Looper.GetComponent<BGMloop> ();
		
		GameObject Global0 = GameObject.Find ("Global_Null");
		GlobalSetScript = Global0.GetComponent<GlobalSet> ();
		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image>();		
	}

	public void BGMintro(string kyokumei1, string kyokumei2, int bangou, float Onryou){
		onryou = Onryou;
		StartCoroutine (BGMintroStart (kyokumei1, kyokumei2, bangou, onryou));
	}

	IEnumerator BGMintroStart(string kyokumei1, string kyokumei2, int bangou, float Onryou){
		// Cancels a BGMstop invoked on BGMloop, so it cannot run while the new track is
		// loading.
		BGMloopScript.CancelInvoke ("BGMstop");  //【曲の再生が止まらないバグ】
		onryou = Onryou;

		audioS.Stop();
		LooperAudioS.Stop();
		BGMintroClip.Clear();
		BGMloopScript.BGMloopClip.Clear ();

		AudioClip BGM1 = Resources.Load ("Sound/BGM/" + kyokumei1) as AudioClip;
		BGMintroClip.Add (BGM1);

		if (kyokumei2 != "nashi") {
			AudioClip BGM2 = Resources.Load ("Sound/BGM/" + kyokumei2) as AudioClip;
			BGMloopScript.BGMloopClip.Add (BGM2);
		}

		//フェードアウトが完了してから再生
		if (GlobalSetScript.EVcamfrag != 200) {
			while (fadePanel.color.a != 0) {
				yield return null;
			}
		}

		audioS.mute = false;
		audioS.loop = false;
		audioS.volume = onryou;
		// After the load above, BGMintroClip holds one clip, so bangou must be 0; BGMloopPlay uses
		// the same index on BGMloopClip.
		audioS.clip = BGMintroClip [bangou];
		audioS.Play ();

		float interval = BGMintroClip [bangou].length;  //【音楽の再生が終わる時間】

		BGMloopScript.BGMloopPlay(bangou, interval, kyokumei2, onryou);
	}

	void BGMfadeIN(float keisu){
		StartCoroutine ("CorBGMfadeIN", keisu);
	}
	IEnumerator CorBGMfadeIN(float keisu){
		audioS.volume = 0.00f;
		// Steps by keisu each physics step, then snaps to onryou: with onryou 0.43 and keisu 0.1,
		// the volume reaches 0.5 before being set back to 0.43.
		while (audioS.volume < onryou) {
			audioS.volume += keisu;
			yield return new WaitForFixedUpdate ();
		}
		audioS.volume = onryou;
	}
}
