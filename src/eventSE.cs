/*
 * Plays one event sound effect at a time from Resources/Sound/Event on this object's AudioSource,
 * keeping the loaded clip as the sole entry of SE_EVclip so it can be unloaded when it is replaced
 * or stopped. Update pauses the sound every frame while Message has scenario lines queued, except
 * under EVcamfrag 1000 or for a few exempt lines. ReStartPlay resumes it, and the fade-out
 * coroutine lowers the volume before calling EventSEstop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class eventSE : MonoBehaviour {

	AudioSource audioS;
	AudioClip SE;

	public List<AudioClip> SE_EVclip = new List<AudioClip>();
	Message MessageScript;
	GlobalSet GlobalSetScript;

	void Awake () {
		SE_EVclip.Clear();
	}

	// Use this for initialization
	void Start () {
		audioS = GetComponent<AudioSource>();

		GameObject message = GameObject.Find("message");
		MessageScript = message.GetComponent<Message>();

		//Global_Null オブジェクト検索
		GameObject Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
	}

	/// <summary>
	/// ON loops the clip, OFF plays it once through PlayOneShot without assigning the clip, and
	/// NoLayer plays it once through Play. Any other value loads the clip but plays nothing.
	/// </summary>
	public void playSE_EV(string loopOnOff, string SEname, float onryou){
		// The previous clip is unloaded before the new one is loaded, so at most one stays
		// referenced.
		if (SE_EVclip.Count != 0) {
			Resources.UnloadAsset(SE_EVclip[0]);
			Resources.UnloadUnusedAssets();
		}
		SE_EVclip.Clear();

		SE = Resources.Load("Sound/Event/"+SEname) as AudioClip;
		SE_EVclip.Add(SE);

		switch (loopOnOff) {
		case "ON":
			audioS.loop = true;
			audioS.clip = SE_EVclip[0];
			audioS.volume = onryou;
			audioS.Play();
			break;
		case "OFF":
			audioS.loop = false;
			audioS.volume = onryou;
			audioS.PlayOneShot(SE_EVclip[0]);
			break;
		case "NoLayer":
			audioS.loop = false;
			audioS.clip = SE_EVclip[0];
			audioS.volume = onryou;
			audioS.Play();
			break;
		}
	}

	void Update () {
		if (GlobalSetScript.EVcamfrag == 1000) {return;}

		if (MessageScript.scenarios.Count != 0) {
			if (MessageScript.scenarios [0] == "！！？……") {return;}
			if (MessageScript.scenarios [0] == "…………") {return;}

			// The lines checked depend on LangN, and let the sound keep playing. For LangN values
			// outside 0 to 3, only the two language-neutral lines above are exempt.
			switch (GlobalSetScript.LangN) {
			case 0:
				if (MessageScript.scenarios [0] == "(誰かの悲鳴が聞こえた！)") {return;}
				if (MessageScript.scenarios [0] == "(隣の部屋からだろうか？)") {return;}
				break;
			case 1:
				if (MessageScript.scenarios [0] == "(Someone's screaming!)") {return;}
				if (MessageScript.scenarios [0] == "(Did it come from the next room over?)") {return;}
				break;
			case 2:
				if (MessageScript.scenarios [0] == "（從某處傳來了悲鳴！）") {return;}
				if (MessageScript.scenarios [0] == "（是從隔壁的房間傳來的嗎？）") {return;}
				break;
			case 3:
				if (MessageScript.scenarios [0] == "（从某处传来了悲鸣！）") {return;}
				if (MessageScript.scenarios [0] == "（是从隔壁的房间传来的吗？）") {return;}
				break;
			}

			// The sound is paused only when a clip has been loaded.
			if (SE_EVclip.Count != 0) {
				audioS.Pause();
			}
		}
	}

	void ReStartPlay() {
		// EVcamfrag 1000 blocks resuming here, just as it blocks pausing in Update.
		if (GlobalSetScript.EVcamfrag == 1000) {return;}

		if (SE_EVclip.Count != 0) {
		audioS.UnPause();
		}
	}

	void EventSEfadeOUT(float keisu){
		StartCoroutine("CorEventSEfadeOUT", keisu);
	}

	/// <summary>
	/// keisu must be positive for this loop to end. For example, volume 1 with keisu 0.05 takes 20
	/// fixed updates.
	/// </summary>
	IEnumerator CorEventSEfadeOUT(float keisu) {
		while (audioS.volume > 0) {
			audioS.volume = audioS.volume-keisu;
			yield return new WaitForFixedUpdate();
		}
		audioS.volume = 0;
		EventSEstop();
	}

	/// <summary>
	/// Stop runs even when no clip is loaded; unloading is skipped in that case.
	/// </summary>
	public void EventSEstop(){
		audioS.Stop();
		if (SE_EVclip.Count == 0) {return;}
		Resources.UnloadAsset(SE_EVclip[0]);
		Resources.UnloadUnusedAssets();
		SE_EVclip.Clear();
	}

	void OnDestroy() {
		SE_EVclip.Clear();
	}
}
