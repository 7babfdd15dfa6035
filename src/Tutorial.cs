/*
 * Runs a scripted tutorial event. On start it checks the shared state list to decide whether to
 * play. If it plays, it spawns the teacher model, three spinning targets, their particles and a
 * conversation camera rig, then chains dialogue lines, camera poses and manual panels with Invoke
 * delays. Progress comes from outside calls (RTEV_Tutorial2, RTEV_Tutorial3, matoColData,
 * mato4ColData, RTEV_Tutorial_End) and from per-frame checks in LateUpdate on distances,
 * paramList[1] and held items. State passes between steps through this component's flags and
 * through GlobalSet's EVcamfrag, NowPlayRT and joutaiList. Tutorial_Fixed cancels pending steps,
 * records the tutorial as done and loads "Scene_Non".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Rewired; /* Rewired_Core */

/// <summary>
/// Needs a "Global_Null" object carrying GlobalSet, NowCam, CheckON and Fade, plus the other scene
/// objects that Start finds by name. It also needs an Animation component on this object, which
/// holds the three camera clips.
/// </summary>
public class Tutorial : MonoBehaviour {

	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	NowCam NowCamScript;
	CheckON CheckONScript;
	Image fadePanel;
	Fade FadeScript;
	GameObject message;
	Text messageText;
	Message MessageScript;
	RawImage otherPanel;
	GameObject skipUI_Tutorial;
	/// <summary>
	/// Scratch copy of the skip UI position: a Transform's position can't be edited field by field,
	/// so it is copied, changed and written back.
	/// </summary>
	Vector3 skipUIpos;
	GameObject PC;
	Animator animatorPC;
	PCmotion PCmotionScript;
	GameObject ef_kagami;
	GameObject camOya;
	GameObject target;
	GameObject camTempLegacy;
	Camera EVcam01;
	MEplay MEplayScript;
	GameObject Event_SE1;
	eventSE eventSE1Script;
	public 	GameObject siRTprfb;
	GameObject siRT;
	Animator animatorSI;
	Animation animCam;
	AnimationClip camClip1;
	AnimationClip camClip2;
	AnimationClip camClip3;
	public 	GameObject Gmato_1prfb;
	GameObject Gmato_1;
	public 	GameObject Gmato_2prfb;
	GameObject Gmato_2;
	public 	GameObject Gmato_3prfb;
	GameObject Gmato_3;
	public 	GameObject Particle_mato1prfb;
	GameObject Particle_mato1;
	public 	GameObject Particle_mato2prfb;
	GameObject Particle_mato2;
	public 	GameObject Particle_mato3prfb;
	GameObject Particle_mato3;
	/// <summary>
	/// A scene object that is found, not spawned. Which of its BoxCollider and MeshCollider is
	/// enabled marks whether the final target phase has begun.
	/// </summary>
	GameObject mato_4;
	/// <summary>
	/// Shared slot read by matoMukiAwase and RTEV_Tutorial_matoRemove, which take no parameters.
	/// Both callers set it just before the call.
	/// </summary>
	GameObject thisMato;
	/// <summary>
	/// Keeps Tutorial_serifu_si10b_Cor from running twice at once.
	/// </summary>
	bool Cor10b_Running;
	public 	GameObject kaiwaCamOyaprfb;
	GameObject kaiwaCamOya;
	/// <summary>
	/// Set only in Tutorial_Fixed. The intro callbacks and matoRemoveDelay return early once it is
	/// true, so steps that are already running stop acting.
	/// </summary>
	bool RTskipFrag_Tutorial;
	/// <summary>
	/// While true, LateUpdate slowly turns kaiwaCamOya, which carries the camera after
	/// RTEV_Tutorial_SiCam parents it there.
	/// </summary>
	bool kaiwaFrag_Tutorial;
	bool mato1nearFrag;
	/// <summary>
	/// The hit flags are set at the moment of a hit, a second before the target is destroyed. This
	/// stops LateUpdate from spinning targets that are about to be removed.
	/// </summary>
	bool mato1hitFrag;
	bool mato2hitFrag;
	bool mato3hitFrag;
	bool siNearFrag;
	/// <summary>
	/// Latch so that LateUpdate schedules RTEV_Tutorial_serifu_si10b at most once until
	/// Tutorial_Fixed clears it.
	/// </summary>
	bool serifu10bFrag;
	/// <summary>
	/// Set when the guard manual appears. It then lets mato_4 rotate and sends later target clears
	/// to si12 instead of si10.
	/// </summary>
	bool manualGuardFrag;

	// Use this for initialization
	void Start () {
		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		NowCamScript = Global_Null.GetComponent<NowCam> ();
		CheckONScript = Global_Null.GetComponent<CheckON> ();
		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();
		FadeScript = Global_Null.GetComponent<Fade> ();
		message = GameObject.Find ("message");
		messageText = message.GetComponent<Text> ();
		MessageScript = message.GetComponent<Message> ();
		otherPanel = GameObject.Find ("otherPanel").GetComponent<RawImage> ();
		skipUI_Tutorial = GameObject.Find ("skipUI_Tutorial");
		PC = GameObject.Find ("PC");
		animatorPC = PC.GetComponentInChildren<Animator> ();
		PCmotionScript = PC.GetComponent<PCmotion> ();
		ef_kagami = GameObject.Find ("ef_kagami");
		camOya = GameObject.Find ("Cam_oya");
		target = GameObject.Find ("FollowTarget");
		camTempLegacy = GameObject.Find ("camTempLegacy");
		EVcam01 = GameObject.Find ("EVcam01").GetComponent<Camera> ();
		Event_SE1 = GameObject.Find ("Event_SE1");
		eventSE1Script = Event_SE1.GetComponent<eventSE> ();
		mato_4 = GameObject.Find ("mato_4");
		// The MeshCollider is on only if the tutorial was already finished in an earlier visit.
		// Otherwise it stays off until RTEV_Tutorial_serifu_si12 turns it on.
		if (GlobalSetScript.joutaiList.Contains ("Tutorial_Fix")) {
			mato_4.GetComponent<MeshCollider> ().enabled = true;
		} else {
			mato_4.GetComponent<MeshCollider> ().enabled = false;
		}
		// Cleared here because Tutorial_serifu_si10b_Cor returns at once while it is true.
		Cor10b_Running = false;
		Tutorial_yobu ();
	}

	/// <summary>
	/// Plays the event only when none of the three states is in joutaiList. Tutorial_Fixed adds two
	/// of them, "Tutorial_Fix" and "Battle_Boss0", so a finished tutorial is not restarted.
	/// </summary>
	void Tutorial_yobu () {
		if (GlobalSetScript.joutaiList.Contains ("OpeningRT")) {return;}
		if (GlobalSetScript.joutaiList.Contains ("Battle_Boss0")) {return;}
		if (GlobalSetScript.joutaiList.Contains ("Tutorial_Fix")) {return;}
		// The screen goes black at once so the spawning in RTEV_Tutorial1 happens out of sight
		// before the fade in.
		fadePanel.color = Color.black;
		StartCoroutine ("CorYobuTutorial");
	}

	/// <summary>
	/// Yielding null runs RTEV_Tutorial1 on the next frame, after the Start methods of this frame
	/// have run.
	/// </summary>
	IEnumerator CorYobuTutorial () {
		yield return null;
		RTEV_Tutorial1 ();
	}

	/// <summary>
	/// Resets the event flags and sets NowPlayRT to 14, which enables LateUpdate. It loads the text
	/// table, places the player, spawns the event objects and starts the first camera clip. Four
	/// timed steps follow: the name plate at 1.5 s, the skip icon at 2.0 s, the first line at 3.5 s
	/// and the player name plate at 6.0 s.
	/// </summary>
	void RTEV_Tutorial1 () {
		message.SendMessage ("mssr", string.Empty);
		// 1000 is the value at which RTEV_Tutorial_serifu_si10b returns. RTEV_Tutorial_SiCam and
		// RTEV_Tutorial_sikibaCam set the same value, and RTEV_Tutorial_CamModosu sets it back to
		// 0.
		GlobalSetScript.EVcamfrag = 1000;
		PCmotionScript.ATfrag = 0;
		RTskipFrag_Tutorial = false;
		GlobalSetScript.NowPlayRT = 14;
		kaiwaFrag_Tutorial = false;
		mato1nearFrag = false;
		mato2hitFrag = false;
		mato3hitFrag = false;
		siNearFrag = false;
		serifu10bFrag = false;
		manualGuardFrag = false;
		// Removed again by RTEV_Tutorial_crickCan or by Tutorial_Fixed.
		GlobalSetScript.joutaiList.Add ("crickCanNot");
		fadePanel.color = Color.black;
		// A LangN outside 0–3 matches no case, so TextManager.Init is not called and later
		// TextManager.Get calls run without this table.
		switch (GlobalSetScript.LangN) {
		case 0:
			TextManager.Init (TextManager.LANGUAGE.JAPANESE, "Book_Tutorial");
			break;
		case 1:
			TextManager.Init (TextManager.LANGUAGE.ENGLISH, "Book_Tutorial");
			break;
		case 2:
			TextManager.Init (TextManager.LANGUAGE.HANTAIJI, "Book_Tutorial");
			break;
		case 3:
			TextManager.Init (TextManager.LANGUAGE.CHINESE, "Book_Tutorial");
			break;
		}

		PC.transform.position = new Vector3 (0.0f, -1.337f, -4.000f);
		PC.transform.eulerAngles = new Vector3 (0.0f, 180.0f, 0.0f);
		animatorPC.SetInteger ("nowKey", 0);

		// Each spawned object is renamed to its prefab name so it has no "(Clone)" suffix. The
		// GameObject.Find("Gmato_2") and Find("Gmato_3") checks depend on these exact names.
		siRT = (GameObject)Instantiate (siRTprfb);
		siRT.name = siRTprfb.name;
		animatorSI = siRT.GetComponent<Animator> ();
		siRT.transform.position = new Vector3 (0.0f, -1.15f, -6.953f);
		siRT.transform.eulerAngles = new Vector3 (0.0f, 0.0f, 0.0f);
		animatorSI.SetInteger ("siRT_Now", 1);
		Gmato_1 = (GameObject)Instantiate (Gmato_1prfb);
		Gmato_1.name = Gmato_1prfb.name;
		Gmato_2 = (GameObject)Instantiate (Gmato_2prfb);
		Gmato_2.name = Gmato_2prfb.name;
		Gmato_3 = (GameObject)Instantiate (Gmato_3prfb);
		Gmato_3.name = Gmato_3prfb.name;
		Particle_mato1 = (GameObject)Instantiate (Particle_mato1prfb);
		Particle_mato1.name = Particle_mato1prfb.name;

		// LateUpdate compares mato_4's position with this exact vector. The position is changed in
		// RTEV_Tutorial_serifu_si12.
		mato_4.transform.position = new Vector3 (-8.802f, -1.343f, 1.932f); //mato_4
		kaiwaCamOya = (GameObject)Instantiate (kaiwaCamOyaprfb);
		kaiwaCamOya.name = kaiwaCamOyaprfb.name;
		kaiwaCamOya.transform.position = new Vector3 (-0.013f, 0.284f, -7.098f);

		// Clips are loaded from Resources and added under their asset names, so the Play calls
		// here and in RTEV_Tutorial2 and RTEV_Tutorial3 use camClipN.name.
		animCam = GetComponent<Animation> ();
		camClip1 = Resources.Load ("RT/Tutorial/camTemp_Tutorial1") as AnimationClip;
		camClip2 = Resources.Load ("RT/Tutorial/camTemp_Tutorial2") as AnimationClip;
		camClip3 = Resources.Load ("RT/Tutorial/camTemp_Tutorial3") as AnimationClip;
		animCam.AddClip (camClip1, camClip1.name);
		animCam.AddClip (camClip2, camClip2.name);
		animCam.AddClip (camClip3, camClip3.name);
		animCam.Play (camClip1.name);

		EVcam01.fieldOfView = 35.0f;
		FadeScript.gamenFadeStart ("IN", "Black");
		// Invoke runs methods by name string, so renaming any target method breaks its step
		// without a compile error.
		Invoke ("nafuda0dasu", 1.5f);
		Invoke ("RTEV_Tutorial_skipIcon", 2.0f);
		Invoke ("RTEV_Tutorial_serifu_si1", 3.5f);
		Invoke ("RTEV_Tutorial_nafudaChange", 6.0f);
	}

	void nafuda0dasu () {
		// LangN 2 reuses the base name plate "nafuda_00", while the later panels use their own
		// "_H" names for that language.
		switch (GlobalSetScript.LangN) {
		case 0:
			CheckONScript.nafudahyouji ("nafuda_00");
			break;
		case 1:
			CheckONScript.nafudahyouji ("nafuda_00_E");
			break;
		case 2:
			CheckONScript.nafudahyouji ("nafuda_00");
			break;
		case 3:
			CheckONScript.nafudahyouji ("nafuda_00_C");
			break;
		}
	}
	/// <summary>
	/// Moves the skip UI to (-91.45, -5.43), keeping its z. RTEV_Tutorial_End and Tutorial_Fixed
	/// move it to (-86.76, -4.96).
	/// </summary>
	void RTEV_Tutorial_skipIcon () {
		skipUIpos = skipUI_Tutorial.transform.position;
		skipUIpos.x = -91.45f;
		skipUIpos.y = -5.43f;
		skipUI_Tutorial.transform.position = skipUIpos;
	}

	void RTEV_Tutorial_serifu_si1 () {
		if (RTskipFrag_Tutorial) {return;}
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE01), "shirou", 4.000f);
	}
	void RTEV_Tutorial_nafudaChange () {
		if (RTskipFrag_Tutorial) {return;}
		// Screen position and size passed to CheckON.otherhyouji for the small name plate. The
		// manual panels later use a larger 560 × 350 box.
		Vector3 Opos = new Vector3 (-125.000f, -133.75f, 0.000f);
		Vector3 Osize = new Vector3 (420.000f, 105.000f, 1.000f);
		switch (GlobalSetScript.LangN) {
		case 0:
			CheckONScript.otherhyouji ("nafuda_pc", Opos, Osize);
			break;
		case 1:
			CheckONScript.otherhyouji ("nafuda_pc_E", Opos, Osize);
			break;
		case 2:
			CheckONScript.otherhyouji ("nafuda_pc_H", Opos, Osize);
			break;
		case 3:
			CheckONScript.otherhyouji ("nafuda_pc_C", Opos, Osize);
			break;
		}
	}

	/// <summary>
	/// Public step that starts the second camera clip. The player's line appears at 0.333 s, and
	/// the talk pose set with it is reset at 1.0 s.
	/// </summary>
	public void RTEV_Tutorial2 () {
		if (RTskipFrag_Tutorial) {return;}
		animCam.Play (camClip2.name);
		Invoke ("RTEV_Tutorial_serifu_pc1", 0.333f);
		Invoke ("RTEV_Tutorial_pcTalkEnd", 1.000f);
	}
	void RTEV_Tutorial_serifu_pc1 () {
		if (RTskipFrag_Tutorial) {return;}
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE02), "haruka", 1.800f);
		// nowKey 31 is held on the player's Animator only for the line, until
		// RTEV_Tutorial_pcTalkEnd writes 0.
		animatorPC.SetInteger ("nowKey", 31);
	}
	void RTEV_Tutorial_pcTalkEnd () {
		if (RTskipFrag_Tutorial) {return;}
		animatorPC.SetInteger ("nowKey", 0);
	}

	/// <summary>
	/// Public step for the third clip. The timeline is si2 at 0.333 s, si3 at 3.0 s, removal of the
	/// name plate at 4.0 s, si4 at 7.666 s and RTEV_Tutorial_End at 9.666 s. Invoke orders calls by
	/// delay, not by the order of these lines.
	/// </summary>
	public void RTEV_Tutorial3 () {
		if (RTskipFrag_Tutorial) {return;}
		CheckONScript.otherKesu ();
		animCam.Play (camClip3.name);
		Invoke ("RTEV_Tutorial_serifu_si2", 0.333f);
		Invoke ("RTEV_Tutorial_serifu_si3", 3.000f);
		Invoke ("RTEV_Tutorial_serifu_si4", 7.666f);
		Invoke ("RTEV_Tutorial_nafudakesu", 4.000f);
		Invoke ("RTEV_Tutorial_End", 9.666f);
	}
	/// <summary>
	/// Shows the teacher's line and the teacher's name plate together. RTEV_Tutorial_nafudakesu
	/// removes the plate 3.667 s later.
	/// </summary>
	void RTEV_Tutorial_serifu_si2 () {
		if (RTskipFrag_Tutorial) {return;}
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE03), "shirou", 2.5f);
		Vector3 Opos = new Vector3 (-336.25f, -132.500f, 0.000f);
		Vector3 Osize = new Vector3 (420.000f, 105.000f, 1.000f);
		switch (GlobalSetScript.LangN) {
		case 0:
			CheckONScript.otherhyouji ("nafuda_si", Opos, Osize);
			break;
		case 1:
			CheckONScript.otherhyouji ("nafuda_si_E", Opos, Osize);
			break;
		case 2:
			CheckONScript.otherhyouji ("nafuda_si_H", Opos, Osize);
			break;
		case 3:
			CheckONScript.otherhyouji ("nafuda_si_C", Opos, Osize);
			break;
		}
	}
	void RTEV_Tutorial_serifu_si3 () {
		if (RTskipFrag_Tutorial) {return;}
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE04), "shirou", 4.500f);
	}
	void RTEV_Tutorial_serifu_si4 () {
		if (RTskipFrag_Tutorial) {return;}
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE05), "shirou", 1.800f);
	}
	void RTEV_Tutorial_nafudakesu () {
		if (RTskipFrag_Tutorial) {return;}
		CheckONScript.otherKesu ();
	}

	/// <summary>
	/// Clears the panel without the skip check, for the steps after the intro.
	/// </summary>
	void sashizuKesu () {
		CheckONScript.otherKesu ();
	}

	/// <summary>
	/// Hits on any target go through thisMato; each queued removal keeps the target it was queued
	/// for and sets thisMato back to it before acting.
	/// </summary>
	public void matoColData (GameObject WhatMato, GameObject WhatB, Vector3 WhereP) {
		thisMato = WhatMato;
		// Names other than the three listed set no flag, but they still face the player and queue
		// a removal, which RTEV_Tutorial_matoRemove then ignores.
		switch (thisMato.name) {
		case "mato_1":
			mato1hitFrag = true;
			Destroy (Particle_mato1);
			break;
		case "mato_2":
			mato2hitFrag = true;
			Destroy (Particle_mato2);
			break;
		case "mato_3":
			mato3hitFrag = true;
			Destroy (Particle_mato3);
			break;
		}
		// matoMukiAwase reads thisMato when it fires 0.033 s later, not the target passed in here.
		Invoke ("matoMukiAwase", 0.033f);
		StartCoroutine (matoRemoveDelay (WhatMato));
	}

	/// <summary>
	/// Holds its own target and waits one second before the removal.
	/// </summary>
	IEnumerator matoRemoveDelay (GameObject mato) {
		yield return new WaitForSeconds (1.000f);
		// The skip's CancelInvoke does not reach this wait, so it checks the skip itself.
		if (RTskipFrag_Tutorial) {yield break;}
		thisMato = mato;
		RTEV_Tutorial_matoRemove ();
	}

	/// <summary>
	/// Turns the root of the hit target so it faces the player on the horizontal plane only. The
	/// player's position is copied with y replaced by the target's own y, so LookAt changes only
	/// the yaw. For a player at (0, -1.337, -4) and a root at y -1.343, the point looked at is (0,
	/// -1.343, -4).
	/// </summary>
	void matoMukiAwase () {
		GameObject matoP = thisMato.transform.root.gameObject;
		Vector3 mp = PC.transform.position;
		mp.y = matoP.transform.position.y;
		matoP.transform.LookAt (mp);
	}

	/// <summary>
	/// The first target opens the teacher camera and starts the si5 chain. The other two targets
	/// each destroy their own object. Only the clear that finds the other target already gone moves
	/// on: si10 if the guard manual hasn't appeared yet, si12 if it has.
	/// </summary>
	void RTEV_Tutorial_matoRemove () {
		switch (thisMato.name) {
		case "mato_1":
			Destroy (Gmato_1);
			sashizuKesu ();
			RTEV_Tutorial_SiCam ();
			RTEV_Tutorial_serifu_si5 ();
			break;
		case "mato_2":
			Destroy (Gmato_2);
			// Destroy takes effect at the end of the frame, so this Find checks whether the other
			// target was already removed by an earlier clear. For example, hit mato_3 and then
			// mato_2: the mato_2 clear finds no "Gmato_3" and goes on.
			if (!GameObject.Find ("Gmato_3")) {
				RTEV_Tutorial_SiCam ();
				if (!manualGuardFrag) {
					RTEV_Tutorial_serifu_si10 ();
				} else {
					RTEV_Tutorial_serifu_si12 ();
				}
			}
			break;
		case "mato_3":
			Destroy (Gmato_3);
			if (!GameObject.Find ("Gmato_2")) {
				RTEV_Tutorial_SiCam ();
				if (!manualGuardFrag) {
					RTEV_Tutorial_serifu_si10 ();
				} else {
					RTEV_Tutorial_serifu_si12 ();
				}
			}
			break;
		}
	}
	/// <summary>
	/// Each line in this chain schedules the next one 0.1 s after its own display time. From si5 to
	/// si9End that adds up to 2.1 + 5.3 + 5.3 + 4.1 + 5.6 + 5.6 = 28.0 s.
	/// </summary>
	void RTEV_Tutorial_serifu_si5 () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE06), "shirou", 2.000f);
		Invoke ("RTEV_Tutorial_serifu_si5b", 2.100f);
	}
	void RTEV_Tutorial_serifu_si5b () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE07), "shirou", 5.200f);
		Invoke ("RTEV_Tutorial_serifu_si6", 5.300f);
	}
	void RTEV_Tutorial_serifu_si6 () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE08), "shirou", 5.200f);
		Invoke ("RTEV_Tutorial_serifu_si7", 5.300f);
	}
	void RTEV_Tutorial_serifu_si7 () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE09), "shirou", 4.000f);
		Invoke ("RTEV_Tutorial_serifu_si8", 4.100f);
	}
	void RTEV_Tutorial_serifu_si8 () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE10), "shirou", 5.500f);
		Invoke ("RTEV_Tutorial_serifu_si9", 5.600f);
	}
	void RTEV_Tutorial_serifu_si9 () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE11), "shirou", 5.500f);
		Invoke ("RTEV_Tutorial_serifu_si9End", 5.600f);
	}
	/// <summary>
	/// Ends the first lecture. It spawns the particles for targets 2 and 3, returns the camera to
	/// the player and shows the first manual. JimaeFrag chooses the "_Pad" images over the plain
	/// ones.
	/// </summary>
	void RTEV_Tutorial_serifu_si9End () {
		Particle_mato2 = (GameObject)Instantiate (Particle_mato2prfb);
		Particle_mato2.name = Particle_mato2prfb.name;
		Particle_mato3 = (GameObject)Instantiate (Particle_mato3prfb);
		Particle_mato3.name = Particle_mato3prfb.name;
		RTEV_Tutorial_CamModosu ();
		Vector3 Opos = new Vector3 (-402.5f, 205.000f, 0.000f);
		Vector3 Osize = new Vector3 (560.000f, 350.000f, 1.000f);
		if (!GlobalSetScript.JimaeFrag) {
			switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji ("manual_jingi", Opos, Osize);
				break;
			case 1:
				CheckONScript.otherhyouji ("manual_jingi_E", Opos, Osize);
				break;
			case 2:
				CheckONScript.otherhyouji ("manual_jingi_H", Opos, Osize);
				break;
			case 3:
				CheckONScript.otherhyouji ("manual_jingi_C", Opos, Osize);
				break;
			}
		} else {
			switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji ("manual_jingi_Pad", Opos, Osize);
				break;
			case 1:
				CheckONScript.otherhyouji ("manual_jingi_Pad_E", Opos, Osize);
				break;
			case 2:
				CheckONScript.otherhyouji ("manual_jingi_Pad_H", Opos, Osize);
				break;
			case 3:
				CheckONScript.otherhyouji ("manual_jingi_Pad_C", Opos, Osize);
				break;
			}
		}
	}

	/// <summary>
	/// Scheduled from LateUpdate. It does nothing while a talk camera holds EVcamfrag at 1000 or
	/// once both targets 2 and 3 are hit. Otherwise it opens the teacher camera and leads through
	/// si10c into the shared si11 line.
	/// </summary>
	void RTEV_Tutorial_serifu_si10b () {
		if (GlobalSetScript.EVcamfrag == 1000) {return;}
		if (mato2hitFrag && mato3hitFrag) {return;}
		sashizuKesu ();
		RTEV_Tutorial_SiCam ();
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE12), "shirou", 5.500f);
		Invoke ("RTEV_Tutorial_serifu_si10c", 5.600f);
	}
	void RTEV_Tutorial_serifu_si10c () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE13), "shirou", 5.500f);
		Invoke ("RTEV_Tutorial_serifu_si11", 5.600f);
	}
	/// <summary>
	/// Reached when both targets 2 and 3 are cleared before the guard manual. It joins the same
	/// si11 line that si10c reaches.
	/// </summary>
	void RTEV_Tutorial_serifu_si10 () {
		sashizuKesu ();
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE14), "shirou", 4.200f);
		Invoke ("RTEV_Tutorial_serifu_si11", 4.300f);
	}
	void RTEV_Tutorial_serifu_si11 () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE15), "shirou", 5.500f);
		Invoke ("RTEV_Tutorial_serifu_si11End", 5.600f);
	}
	/// <summary>
	/// Setting manualGuardFrag here lets LateUpdate rotate mato_4 and sends later target clears to
	/// si12. On a pad, the "soutaiIDOU" state chooses the "_ST" images.
	/// </summary>
	void RTEV_Tutorial_serifu_si11End () {
		RTEV_Tutorial_CamModosu ();
		manualGuardFrag = true;
		Vector3 Opos = new Vector3 (-402.5f, 205.000f, 0.000f);
		Vector3 Osize = new Vector3 (560.000f, 350.000f, 1.000f);
		if (!GlobalSetScript.JimaeFrag) {
			switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji ("manual_guard", Opos, Osize);
				break;
			case 1:
				CheckONScript.otherhyouji ("manual_guard_E", Opos, Osize);
				break;
			case 2:
				CheckONScript.otherhyouji ("manual_guard_H", Opos, Osize);
				break;
			case 3:
				CheckONScript.otherhyouji ("manual_guard_C", Opos, Osize);
				break;
			}
		} else {
			if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
				switch (GlobalSetScript.LangN) {
				case 0:
					CheckONScript.otherhyouji ("manual_guard_Pad", Opos, Osize);
					break;
				case 1:
					CheckONScript.otherhyouji ("manual_guard_Pad_E", Opos, Osize);
					break;
				case 2:
					CheckONScript.otherhyouji ("manual_guard_Pad_H", Opos, Osize);
					break;
				case 3:
					CheckONScript.otherhyouji ("manual_guard_Pad_C", Opos, Osize);
					break;
				}
			} else {
				switch (GlobalSetScript.LangN) {
				case 0:
					CheckONScript.otherhyouji ("manual_guard_Pad_ST", Opos, Osize);
					break;
				case 1:
					CheckONScript.otherhyouji ("manual_guard_Pad_ST_E", Opos, Osize);
					break;
				case 2:
					CheckONScript.otherhyouji ("manual_guard_Pad_ST_H", Opos, Osize);
					break;
				case 3:
					CheckONScript.otherhyouji ("manual_guard_Pad_ST_C", Opos, Osize);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Public hit report for mato_4. It acts only after targets 2 and 3 are both hit and while
	/// ATfrag is 3 or 4, and starts si12 after 0.967 s.
	/// </summary>
	public void mato4ColData () {
		if (mato2hitFrag && mato3hitFrag) {
			if (PCmotionScript.ATfrag == 3 || PCmotionScript.ATfrag == 4) {
				GlobalSetScript.EVcamfrag = 1;
				Invoke ("RTEV_Tutorial_serifu_si12", 0.967f);
			}
		}
	}

	/// <summary>
	/// Turning the BoxCollider back on reopens the latch at the top of RTEV_Tutorial_serifu_si12.
	/// </summary>
	void mato4col_Modosu () {
		mato_4.GetComponent<BoxCollider> ().enabled = true;
	}

	/// <summary>
	/// The enabled BoxCollider acts as a one-shot latch. The first caller turns it off, so later
	/// calls from mato4ColData or RTEV_Tutorial_matoRemove return here.
	/// </summary>
	void RTEV_Tutorial_serifu_si12 () {
		if (!mato_4.GetComponent<BoxCollider> ().enabled) {
			return;
		}
		mato_4.GetComponent<BoxCollider> ().enabled = false;
		mato_4.GetComponent<MeshCollider> ().enabled = true;
		// y goes from -1.343 to -1.333. LateUpdate's exact position checks then fail, so mato_4
		// stops rotating and gkHaniFlag stays false.
		mato_4.transform.position = new Vector3 (-8.802f, -1.333f, 1.932f);
		mato_4.transform.eulerAngles = new Vector3 (-90.000f, 0.000f, 100.000f);
		sashizuKesu ();
		RTEV_Tutorial_SiCam ();
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE16), "shirou", 5.500f);
		Invoke ("RTEV_Tutorial_serifu_si12b", 5.600f);
	}
	void RTEV_Tutorial_serifu_si12b () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE17), "shirou", 6.000f);
		// Without "soutaiIDOU" the chain goes through the turn manual (si12c, si13, si13End). With
		// it, the chain goes straight to RTEV_Tutorial_crickCan.
		if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			Invoke ("RTEV_Tutorial_serifu_si12c", 6.100f);
		} else {
			Invoke ("RTEV_Tutorial_crickCan", 6.100f);
		}
	}
	void RTEV_Tutorial_serifu_si12c () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE18), "shirou", 3.500f);
		Invoke ("RTEV_Tutorial_serifu_si13", 3.600f);
	}
	void RTEV_Tutorial_serifu_si13 () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE19), "shirou", 5.500f);
		Invoke ("RTEV_Tutorial_serifu_si13End", 5.600f);
	}
	void RTEV_Tutorial_serifu_si13End () {
		RTEV_Tutorial_CamModosu ();
		Vector3 Opos = new Vector3 (-402.5f, 205.000f, 0.000f);
		Vector3 Osize = new Vector3 (560.000f, 350.000f, 1.000f);
		if (!GlobalSetScript.JimaeFrag) {
			switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji ("manual_turn", Opos, Osize);
				break;
			case 1:
				CheckONScript.otherhyouji ("manual_turn_E", Opos, Osize);
				break;
			case 2:
				CheckONScript.otherhyouji ("manual_turn_H", Opos, Osize);
				break;
			case 3:
				CheckONScript.otherhyouji ("manual_turn_C", Opos, Osize);
				break;
			}
		} else {
			switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji ("manual_turn_Pad", Opos, Osize);
				break;
			case 1:
				CheckONScript.otherhyouji ("manual_turn_Pad_E", Opos, Osize);
				break;
			case 2:
				CheckONScript.otherhyouji ("manual_turn_Pad_H", Opos, Osize);
				break;
			case 3:
				CheckONScript.otherhyouji ("manual_turn_Pad_C", Opos, Osize);
				break;
			}
		}
	}

	/// <summary>
	/// Removes the "crickCanNot" state set in RTEV_Tutorial1. With "soutaiIDOU" this step comes
	/// straight from si12b, where the teacher camera opened by si12 is still active, so the camera
	/// and panel reset is skipped.
	/// </summary>
	void RTEV_Tutorial_crickCan () {
		GlobalSetScript.joutaiList.Remove ("crickCanNot");
		if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			sashizuKesu ();
			RTEV_Tutorial_SiCam ();
		}
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE20), "shirou", 5.200f);
		Invoke ("RTEV_Tutorial_serifu_si15", 5.300f);
	}
	void RTEV_Tutorial_serifu_si15 () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE21), "shirou", 5.500f);
		Invoke ("RTEV_Tutorial_serifu_si16", 5.600f);
	}
	void RTEV_Tutorial_serifu_si16 () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE22), "shirou", 3.500f);
		Invoke ("RTEV_Tutorial_serifu_si16End", 3.600f);
	}
	/// <summary>
	/// Last step of this chain. It hands the camera back and shows the check manual for keyboard or
	/// pad.
	/// </summary>
	void RTEV_Tutorial_serifu_si16End () {
		RTEV_Tutorial_CamModosu ();
		Vector3 Opos = new Vector3 (-402.5f, 205.000f, 0.000f);
		Vector3 Osize = new Vector3 (560.000f, 350.000f, 1.000f);

		if (!GlobalSetScript.JimaeFrag) {
			switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji ("manual_check", Opos, Osize);
				break;
			case 1:
				CheckONScript.otherhyouji ("manual_check_E", Opos, Osize);
				break;
			case 2:
				CheckONScript.otherhyouji ("manual_check_H", Opos, Osize);
				break;
			case 3:
				CheckONScript.otherhyouji ("manual_check_C", Opos, Osize);
				break;
			}
		} else {
			switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji ("manual_check_Pad", Opos, Osize);
				break;
			case 1:
				CheckONScript.otherhyouji ("manual_check_Pad_E", Opos, Osize);
				break;
			case 2:
				CheckONScript.otherhyouji ("manual_check_Pad_H", Opos, Osize);
				break;
			case 3:
				CheckONScript.otherhyouji ("manual_check_Pad_C", Opos, Osize);
				break;
			}
		}
	}

	/// <summary>
	/// Turns the player to face the teacher on the horizontal plane, then runs a two-line talk from
	/// a fixed camera and ends with the item manual.
	/// </summary>
	void RTEV_Tutorial_serifu_si17 () {
		Vector3 mp = siRT.transform.position;
		mp.y = PC.transform.position.y;
		PC.transform.LookAt (mp);
		sashizuKesu ();
		RTEV_Tutorial_sikibaCam ();
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE23), "shirou", 5.500f);
		Invoke ("RTEV_Tutorial_serifu_si18", 5.600f);
	}
	void RTEV_Tutorial_serifu_si18 () {
		MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE24), "shirou", 5.500f);
		Invoke ("RTEV_Tutorial_serifu_si18End", 5.600f);
	}
	void RTEV_Tutorial_serifu_si18End () {
		RTEV_Tutorial_CamModosu ();
		Vector3 Opos = new Vector3 (-402.5f, 205.000f, 0.000f);
		Vector3 Osize = new Vector3 (560.000f, 350.000f, 1.000f);
		switch (GlobalSetScript.LangN) {
		case 0:
			CheckONScript.otherhyouji ("manual_item", Opos, Osize);
			break;
		case 1:
			CheckONScript.otherhyouji ("manual_item_E", Opos, Osize);
			break;
		case 2:
			CheckONScript.otherhyouji ("manual_item_H", Opos, Osize);
			break;
		case 3:
			CheckONScript.otherhyouji ("manual_item_C", Opos, Osize);
			break;
		}
	}

	/// <summary>
	/// Like RTEV_Tutorial_SiCam, but with a different fixed pose and FOV 45. It leaves the camera
	/// unparented and doesn't start the slow turn.
	/// </summary>
	void RTEV_Tutorial_sikibaCam () {
		GlobalSetScript.EVcamfrag = 1000;
		PCmotionScript.ATfrag = 0;
		fadePanel.color = Color.black;
		animatorSI.SetInteger ("siRT_Now", 1);
		camTempLegacy.transform.position = new Vector3 (-2.204f, 0.244f, -2.873f);
		camTempLegacy.transform.eulerAngles = new Vector3 (4.830f, -31.725f, 0.000f);
		EVcam01.fieldOfView = 45.0f;
		FadeScript.gamenFadeStart ("IN", "Black");
	}
	/// <summary>
	/// Locks the player (ATfrag 0, nowKey 0) and puts the teacher in pose 1. It places
	/// camTempLegacy first and then parents it to kaiwaCamOya. The parent setter keeps world
	/// position, so the pose holds, and the camera then orbits with the rig while
	/// kaiwaFrag_Tutorial is true.
	/// </summary>
	void RTEV_Tutorial_SiCam () {
		GlobalSetScript.EVcamfrag = 1000;
		PCmotionScript.ATfrag = 0;
		fadePanel.color = Color.black;
		// The effect object is sent back through the player only when it isn't at its park
		// position (0, 100, 0).
		if (ef_kagami.transform.position != new Vector3 (0.0f, 100.0f, 0.0f)) {
			PC.SendMessage ("efKGModosu");
		}
		animatorPC.SetInteger ("nowKey", 0);
		animatorSI.SetInteger ("siRT_Now", 1);
		camTempLegacy.transform.position = new Vector3 (0.241f, 0.052f, -5.516f);
		camTempLegacy.transform.eulerAngles = new Vector3 (8.219f, 9.142f, 0.000f);
		EVcam01.fieldOfView = 35.0f;
		camTempLegacy.transform.parent = kaiwaCamOya.transform;
		kaiwaFrag_Tutorial = true;
		FadeScript.gamenFadeStart ("IN", "Black");
	}
	/// <summary>
	/// Unparents the camera before setting its world pose, so the rig's rotation doesn't carry
	/// over. FOV is written twice, and the later value, 45, is the one that holds. EVcamfrag 0
	/// hands control back.
	/// </summary>
	void RTEV_Tutorial_CamModosu () {
		fadePanel.color = Color.black;
		animatorSI.SetInteger ("siRT_Now", 0);
		EVcam01.fieldOfView = 50.0f;
		camTempLegacy.transform.parent = null;
		camTempLegacy.transform.position = new Vector3 (0.241f, 0.052f, -5.516f);
		camTempLegacy.transform.eulerAngles = new Vector3 (8.219f, 9.142f, 0.000f);
		kaiwaFrag_Tutorial = false;
		PCmotionScript.ATfrag = 0;
		GlobalSetScript.EVcamfrag = 0;
		EVcam01.fieldOfView = 45.0f;
		FadeScript.gamenFadeStart ("IN", "Black");
	}

	/// <summary>
	/// Does nothing unless NowPlayRT is 14, which RTEV_Tutorial1 sets and Tutorial_Fixed clears.
	/// </summary>
	void LateUpdate () {
		if (GlobalSetScript.NowPlayRT != 14) {return;}

		// Target 1 spins at 100°/s about world Y until it is hit. After that, targets 2 and 3 spin
		// until their own hits.
		if (!mato1hitFrag) {
			Gmato_1.transform.Rotate (0, -100 * Time.deltaTime, 0, Space.World);
		}
		if (mato1hitFrag) {
			if (!mato2hitFrag) {
				Gmato_2.transform.Rotate (0, -100 * Time.deltaTime, 0, Space.World);
			}
			if (!mato3hitFrag) {
				Gmato_3.transform.Rotate (0, -100 * Time.deltaTime, 0, Space.World);
			}

		}
		// mato_4 spins at 70°/s about world Z only in the guard phase, while it is at its start
		// position, no line is showing and the panel shows an image other than these two names.
		if (manualGuardFrag) {
			if (mato_4.transform.position == new Vector3 (-8.802f, -1.343f, 1.932f)) {
				if (messageText.text == string.Empty) {
					if (otherPanel.texture != null) {
						if (otherPanel.texture.name != "manual_guard") {
							if (otherPanel.texture.name != "manual_guard_Pad") {
								mato_4.transform.Rotate (0, 0, -70 * Time.deltaTime, Space.World);
							}
						}
					}
				}
			}
		}

		// gkHaniFlag is true only while mato_4 is at its start position and the player is 0.1–2.0
		// units from it. For example, 1.5 gives true, while 2.5 or 0.05 gives false.
		float mato_4_Cam_Q = Vector3.Distance (mato_4.transform.position, PC.transform.position);

		if (mato_4.transform.position == new Vector3 (-8.802f, -1.343f, 1.932f)) {
			if (mato_4_Cam_Q >= 0.1f) {
				if (mato_4_Cam_Q <= 2.0f) {
					PCmotionScript.gkHaniFlag = true;
				} else {
					PCmotionScript.gkHaniFlag = false;
				}
			} else {
				PCmotionScript.gkHaniFlag = false;
			}
		} else {
			PCmotionScript.gkHaniFlag = false;
		}


		if (kaiwaFrag_Tutorial) {
			kaiwaCamOya.transform.Rotate (0, -0.77f * Time.deltaTime, 0, Space.World);
		}

		// Children 1 through 5 of the teacher are hidden within 1.75 units of camOya. Child 0 is
		// not touched, and the teacher needs at least six children.
		if (!GlobalSetScript.joutaiList.Contains ("Tutorial_Fix")) {
			float siRT_toCam = Vector3.Distance (siRT.transform.position, camOya.transform.position);
			if (siRT_toCam > 1.75f) {
				for (int i=1; i<6; i++) {
					GameObject siObj = siRT.gameObject.transform.GetChild (i).gameObject;
					siObj.GetComponent<Renderer> ().enabled = true;
				}
			} else {
				for (int i=1; i<6; i++) {
					GameObject siObj = siRT.gameObject.transform.GetChild (i).gameObject;
					siObj.GetComponent<Renderer> ().enabled = false;
				}
			}
		}

		// The teacher turns to face the player on the horizontal plane every frame.
		Vector3 p = PC.transform.position;
		p.y = siRT.transform.position.y;
		siRT.transform.LookAt (p);

		// Two triggers share the serifu10bFrag latch. The first is paramList[1] at 23 or below
		// with only target 3 hit. The second is paramList[1] at 0 or below with either target
		// unhit, which also sets EVcamfrag to 1. If paramList[1] is 20 with only target 3 hit, the
		// first trigger fires and the second can't schedule again.
		if (GlobalSetScript.paramList [1] <= 23.0f) {
			if (!mato2hitFrag) {
				if (mato3hitFrag) {
					if (!serifu10bFrag) {
						serifu10bFrag = true;
						Invoke ("RTEV_Tutorial_serifu_si10b", 1.0f);
					}
				}
			}
		}
		if (GlobalSetScript.paramList [1] <= 0.0f) {
			if (!mato2hitFrag || !mato3hitFrag) {
				if (!serifu10bFrag) {
					serifu10bFrag = true;
					GlobalSetScript.EVcamfrag = 1;
					Invoke ("RTEV_Tutorial_serifu_si10b", 1.0f);
				}
			}
		}


		// The first approach within 2.3 units of target 1 shows the attack manual once. After
		// Destroy, Gmato_1 compares equal to null and this block stops.
		if (Gmato_1 != null) {
			if (!mato1nearFrag) {
				float PC_mato_Q = Vector3.Distance (PC.transform.position, Gmato_1.transform.position);
				if (PC_mato_Q <= 2.3f) {
					mato1nearFrag = true;
					sashizuKesu ();
					RTEV_Tutorial_pcTalkEnd ();
					Vector3 Opos = new Vector3 (-402.5f, 205.000f, 0.000f);
					Vector3 Osize = new Vector3 (560.000f, 350.000f, 1.000f);
					if (!GlobalSetScript.JimaeFrag) {
						switch (GlobalSetScript.LangN) {
						case 0:
							CheckONScript.otherhyouji ("manual_attack", Opos, Osize);
							break;
						case 1:
							CheckONScript.otherhyouji ("manual_attack_E", Opos, Osize);
							break;
						case 2:
							CheckONScript.otherhyouji ("manual_attack_H", Opos, Osize);
							break;
						case 3:
							CheckONScript.otherhyouji ("manual_attack_C", Opos, Osize);
							break;
						}
					} else {
						switch (GlobalSetScript.LangN) {
						case 0:
							CheckONScript.otherhyouji ("manual_attack_Pad", Opos, Osize);
							break;
						case 1:
							CheckONScript.otherhyouji ("manual_attack_Pad_E", Opos, Osize);
							break;
						case 2:
							CheckONScript.otherhyouji ("manual_attack_Pad_H", Opos, Osize);
							break;
						case 3:
							CheckONScript.otherhyouji ("manual_attack_Pad_C", Opos, Osize);
							break;
						}
					}
				}
			}
		}

		// Within 2.5 units of the teacher, it looks for an item entry whose slot 1 is "mokkan_6",
		// which is the layout Tutorial_Fixed uses. A match starts the teacher's item talk.
		if (!siNearFrag) {
			float PC_siRT_Q = Vector3.Distance (PC.transform.position, siRT.transform.position);
			if (PC_siRT_Q <= 2.5f) {
				for (int i = 0; i < GlobalSetScript.itemUDList.Count; i++) {
					if (GlobalSetScript.itemUDList [i] [1] == "mokkan_6") {
						siNearFrag = true;
						RTEV_Tutorial_pcTalkEnd ();
						RTEV_Tutorial_serifu_si17 ();
					}
				}
			}
		}
	}

	/// <summary>
	/// Keeps EVcamfrag at 1 each frame while "Gmato_3" can still be found, then runs si10b once.
	/// Cor10b_Running turns away a second start while one is running.
	/// </summary>
	IEnumerator Tutorial_serifu_si10b_Cor () {
		if (Cor10b_Running) {yield break;}
		Cor10b_Running = true;
		while (GameObject.Find ("Gmato_3")) {
			GlobalSetScript.EVcamfrag = 1;
			yield return null;
		}
		RTEV_Tutorial_serifu_si10b ();
		Cor10b_Running = false;
	}



	/// <summary>
	/// Puts the player back at (0, -1.32, 9) and shows a line unless "sukimaTime" is set. It then
	/// calls tousenboBack after 2.6 s, which is the 2.5 s line time plus 0.1 s.
	/// </summary>
	void RTEV_Tutorial_tousenbo () {
		RTEV_Tutorial_pcTalkEnd ();
		fadePanel.color = Color.black;
		PC.transform.position = new Vector3 (0.0f, -1.32f, 9.0f); //PC
		if (!GlobalSetScript.joutaiList.Contains ("sukimaTime")) {
			MessageScript.serifu (TextManager.Get (TextManager.KEY.LINE25), "default", 2.5f);
		}
		Invoke ("RTEV_Tutorial_tousenboBack", 2.6f);
	}
	/// <summary>
	/// Moves "Mori_00" to the origin. It gives back control and fades in only when the current
	/// camera isn't EVcam01.
	/// </summary>
	void RTEV_Tutorial_tousenboBack () {
		GameObject Mori_00 = GameObject.Find ("Mori_00"); //Mori_00
		Mori_00.transform.position = new Vector3 (0, 0, 0);
		if (NowCamScript.NowCamera.name != "EVcam01") {
			GlobalSetScript.EVcamfrag = 0;
			FadeScript.gamenFadeStart ("IN", "Black");
		}
	}

	/// <summary>
	/// Public end of the intro. It moves the skip UI, clears the line, sets EVcamfrag to 1, snaps
	/// camOya to the follow target and shows the movement manual one second later.
	/// </summary>
	public void RTEV_Tutorial_End () {
		if (RTskipFrag_Tutorial) {return;}
		fadePanel.color = Color.black;
		skipUIpos = skipUI_Tutorial.transform.position;
		skipUIpos.x = -86.76f;
		skipUIpos.y = -4.96f;
		skipUI_Tutorial.transform.position = skipUIpos;
		MessageScript.serifuKesu ();
		GlobalSetScript.EVcamfrag = 1;
		animatorSI.SetInteger ("siRT_Now", 0);
		camOya.transform.position = target.transform.position;
		Invoke ("RTEV_Tutorial_After", 1.0f);
	}
	/// <summary>
	/// The movement manual has three variants: keyboard, pad, and pad with "soutaiIDOU" ("_ST").
	/// </summary>
	void RTEV_Tutorial_After () {
		EVcam01.fieldOfView = 45.0f;
		eventSE1Script.EventSEstop ();
		Event_SE1.GetComponent<AudioSource> ().volume = 1;
		Vector3 Opos = new Vector3 (-402.5f, 205.000f, 0.000f);
		Vector3 Osize = new Vector3 (560.000f, 350.000f, 1.000f);
		if (!GlobalSetScript.JimaeFrag) {
			switch (GlobalSetScript.LangN) {
			case 0:
				CheckONScript.otherhyouji ("manual_idou", Opos, Osize);
				break;
			case 1:
				CheckONScript.otherhyouji ("manual_idou_E", Opos, Osize);
				break;
			case 2:
				CheckONScript.otherhyouji ("manual_idou_H", Opos, Osize);
				break;
			case 3:
				CheckONScript.otherhyouji ("manual_idou_C", Opos, Osize);
				break;
			}
		} else {
			if (!GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
				switch (GlobalSetScript.LangN) {
				case 0:
					CheckONScript.otherhyouji ("manual_idou_Pad", Opos, Osize);
					break;
				case 1:
					CheckONScript.otherhyouji ("manual_idou_Pad_E", Opos, Osize);
					break;
				case 2:
					CheckONScript.otherhyouji ("manual_idou_Pad_H", Opos, Osize);
					break;
				case 3:
					CheckONScript.otherhyouji ("manual_idou_Pad_C", Opos, Osize);
					break;
				}
			} else {
				switch (GlobalSetScript.LangN) {
				case 0:
					CheckONScript.otherhyouji ("manual_idou_Pad_ST", Opos, Osize);
					break;
				case 1:
					CheckONScript.otherhyouji ("manual_idou_Pad_ST_E", Opos, Osize);
					break;
				case 2:
					CheckONScript.otherhyouji ("manual_idou_Pad_ST_H", Opos, Osize);
					break;
				case 3:
					CheckONScript.otherhyouji ("manual_idou_Pad_ST_C", Opos, Osize);
					break;
				}
			}
		}
		FadeScript.gamenFadeStart ("IN", "Black");
	}



	/// <summary>
	/// Finishes or skips the whole event. It cancels pending Invoke calls first so no timed step
	/// fires after this, sets the skip flag for the coroutines it can't cancel and stops per-frame
	/// work through NowPlayRT 0. It records completion in joutaiList, gives the item if none is
	/// held, clears the text table and loads "Scene_Non".
	/// </summary>
	void Tutorial_Fixed () {
		CancelInvoke ();
		fadePanel.color = Color.black;
		skipUIpos = skipUI_Tutorial.transform.position;
		skipUIpos.x = -86.76f;
		skipUIpos.y = -4.96f;
		skipUI_Tutorial.transform.position = skipUIpos;
		MessageScript.serifuKesu ();
		kaiwaFrag_Tutorial = false;
		RTskipFrag_Tutorial = true;
		CheckONScript.nafudaKesu ();
		CheckONScript.otherKesu ();
		GlobalSetScript.EVcamfrag = 1;
		EVcam01.fieldOfView = 45.0f;
		eventSE1Script.EventSEstop ();
		Event_SE1.GetComponent<AudioSource> ().volume = 1;

		// RemoveClip uses the names the clips were added under. Here they are written out as
		// literals instead of being read from camClipN.name.
		animCam = GetComponent<Animation> ();
		animCam.RemoveClip ("camTemp_Tutorial1");
		animCam.RemoveClip ("camTemp_Tutorial2");
		animCam.RemoveClip ("camTemp_Tutorial3");
		camClip1 = null;
		camClip2 = null;
		camClip3 = null;
		Resources.UnloadAsset (camClip1);
		Resources.UnloadAsset (camClip2);
		Resources.UnloadAsset (camClip3);
		// Releases loaded assets that nothing references any more, which includes the clips once
		// they are removed from the Animation and the fields are cleared.
		Resources.UnloadUnusedAssets ();

		GlobalSetScript.NowPlayRT = 0;

		//前回の出した木簡が見つかってしまわないように
		mato1nearFrag = false;
		siNearFrag = false;
		serifu10bFrag = false;
		animatorSI.SetInteger ("siRT_Now", 0);
		animatorPC.SetInteger ("nowKey", 0);

		//チュートリアルでは風印が発動しないように
		if (GlobalSetScript.joutaiList.Contains ("crickCanNot")) {
			GlobalSetScript.joutaiList.Remove ("crickCanNot");
		}

		//再チュートリアルのフラグ。これが無いと、セーブ不可エリア＝チュートリアルとみなし復活したらチュートリアルを始めようとする
		GlobalSetScript.joutaiList.Add ("Tutorial_Fix");
		GlobalSetScript.joutaiList.Add ("Battle_Boss0");

		//木簡フラグが無ければそれも立てる
		if (GlobalSetScript.itemUDList.Count == 0) {
			// Each entry is a list of strings with one value per slot noted on the Adds.
			// LateUpdate's "mokkan_6" check reads slot 1.
			List<string> aaa;
			aaa = new List<string> ();
			aaa.Add ("item"); //0
			aaa.Add ("mokkan_6"); //1
			aaa.Add ("icon_mokkan"); //2
			aaa.Add ("36"); //3
			aaa.Add ("D"); //4
			aaa.Add ("像の足元に何かが置いてある/Something lies at the statue's foot./石像腳邊有東西。/石像脚边有东西。"); //5
			aaa.Add ("木簡(もっかん)のようだ/It's some kind of wooden memo./是木簡。/是木简。"); //6
			aaa.Add ("記録木簡/wooden memo/紀錄木簡/纪录木简"); //7
			aaa.Add ("mokkan_use"); //8
			GlobalSetScript.itemUDList.Add (aaa);
			GlobalSetScript.joutaiList.Add ("mokkanGet_6");
			CheckONScript.inWindow ();
		}
        TextManager.Clear();
        // Sets EVcamfrag to 62 before the scene load; its meaning depends on code that reads
        // GlobalSet after the load.
        GlobalSetScript.EVcamfrag = 62;
        SceneManager.LoadScene("Scene_Non");
	}


	void TutorialBGMchange () {
		
	}

	// Update is called once per frame
	void Update () {

	}
}
