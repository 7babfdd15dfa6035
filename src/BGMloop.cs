/*
 * Plays the second part of a two-part background track so it follows the first part, which BGMplay
 * plays on the BGM_Introer object. BGMplay fills BGMloopClip and calls BGMloopPlay with the first
 * clip's length. When no second track is named, a delayed BGMstop stops both sources and unloads
 * the clips instead. The fade-out lowers both sources in step until this one is silent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BGMloop : MonoBehaviour {

	AudioSource audioS;
	AudioSource audioS_Introer;
	BGMplay BGMplayScript;

	string nikyokume;
	public List<AudioClip> BGMloopClip = new List<AudioClip>();

	// Use this for initialization
	void Start () {
		audioS = GetComponent<AudioSource> ();
		GameObject BGM_Introer = GameObject.Find ("BGM_Introer");
		audioS_Introer = BGM_Introer.GetComponent<AudioSource> ();
		BGMplayScript = BGM_Introer.GetComponent<BGMplay> ();
	}


	public void BGMloopPlay(int bangou, float interval, string kyokumei2, float onryou){

		nikyokume = kyokumei2;

		if (nikyokume != "nashi") {
			CancelInvoke ("BGMstop");  //【曲の再生が止まらないバグ】
			audioS.clip = BGMloopClip [bangou];
			audioS.volume = onryou;
			audioS.mute = false;
			// PlayDelayed counts the interval from this call, so passing the first clip's length
			// starts this clip as that one ends.
			audioS.PlayDelayed (interval);
		} else {  // 2曲目が設定されていない場合にメモリ解放するためのもの。1曲目の再生終了と同期させる
			// Cancelling first leaves at most one pending BGMstop.
			CancelInvoke ("BGMstop");  //【曲の再生が止まらないバグ】
			Invoke ("BGMstop", interval);
		}
	}

	void BGMfadeOUT(float keisu){
		StartCoroutine ("CorBGMfadeOUT", keisu);  //※上書きのタイミングバグ
	}

	IEnumerator CorBGMfadeOUT(float keisu){
		while (audioS.volume > 0.00f) {
			audioS_Introer.volume -= keisu;
			audioS.volume -= keisu;
			yield return new WaitForFixedUpdate ();
		}
		audioS.volume = 0.00f;
		BGMstop ();
	}

	public void BGMstop(){
		audioS_Introer.Stop ();
		audioS.Stop ();
		audioS.volume = 0.23f;  //【BGMバグが発生】
		// An empty list means the clips were already unloaded, so a repeat call only stops the
		// sources.
		if (BGMplayScript.BGMintroClip.Count == 0) {
			return;		//【直前の画面のメモリを２回消してエラーに】
		} else {
			if (nikyokume != "nashi") {
				Resources.UnloadAsset (BGMplayScript.BGMintroClip [0]);
				Resources.UnloadAsset (BGMloopClip [0]);
			} else {
				Resources.UnloadAsset (BGMplayScript.BGMintroClip [0]);
			}
			Resources.UnloadUnusedAssets ();
			BGMplayScript.BGMintroClip.Clear ();
			BGMloopClip.Clear ();
		}
	}
}
