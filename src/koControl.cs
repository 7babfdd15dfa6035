/*
 * Drives a shadow enemy that shows only between the "kaidan2_Down" and "fusuma3F_Opened" entries
 * in GlobalSet.joutaiList, and only while PCmove.bokoName is "IN_yk3F". Update reads the player's
 * yaw: facing it arms and then fades it in, and turning away fades it out. Attack contacts arrive
 * through the public dmColData. They show a guard effect while it is hidden, and they deal damage
 * while it is visible. Death moves the fusuma children, then ENdeadAfter removes the enemy, adds
 * "fusuma3F_Opened" and changes the BGM. Visibility is the alpha of the renderer's shared
 * material, which every object using that material also sees.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class koControl : MonoBehaviour
{
	/// <summary>
	/// koModel is child index 1. Its sharedMaterial is edited directly, so Awake and OnDestroy both
	/// reset it to opaque black with no emission.
	/// </summary>
	GameObject koModel;
	Renderer  koRend;

	CamInOut  CamInOutScript;
	GameObject  colDM;

	GameObject ko_fusuma;
	GameObject ko_fusuma_b;

	/// <summary>
	/// Starts at 10 in Start. A slash removes 10 and a mirror hit removes 15, so either one kills
	/// it.
	/// </summary>
	int   dm_HP;
	/// <summary>
	/// States: 0 waiting, 1 armed, 2 fully visible, 3 fading after PC ATfrag was 2, 4 struck
	/// (blocks fades and further hits), 5 dead.
	/// </summary>
	int   enActionFrag = 0;
	/// <summary>
	/// These stop repeated StartCoroutine calls from Update running several fades at once.
	/// </summary>
	bool  dmFadeINRunning;
	bool  dmFadeOutRunning;

	GameObject Global_Null;
	GlobalSet GlobalSetScript;
    Text messageText;
    GameObject PC;
	PCmotion PCmotionScript;
	PCmove PCmoveScript;
    Image Btn_Close;
    GameObject BGM_Introer;
	BGMplay BGMplayScript;

	Animator ENanimator;
	AudioSource audioS;
	public AudioClip SE_NGhit;
	public AudioClip SE_MThit;
	public AudioClip SE_KGhit;
	public AudioClip SE_syoshitsu;
	public AudioClip SE_Ufufu_ko;
	public AudioClip SE_dead_ko;
	public AudioClip SE_guard;

	public GameObject PT_hitEN_prfb;
	public GameObject PT_OnRevEN_prfb;
	public GameObject PT_guardEN_prfb;
	GameObject PT_guardEN;

	Vector3 thisP;

	void Awake ()
	{
		koModel = this.gameObject.transform.GetChild (1).gameObject;
        koRend = koModel.GetComponent<Renderer>();
		koRend.sharedMaterial.SetColor ("_Color", new Color (0, 0, 0, 1));
		koRend.sharedMaterial.SetColor ("_EmissionColor", new Color (0, 0, 0));
	}

	void Start ()
	{
		colDM = this.transform.Find ("kageOnna/root/col_ko").gameObject;
		// Hidden at start: material.color writes _Color, and alpha 0 makes it invisible.
		koRend.sharedMaterial.color = new Color (0, 0, 0, 0);
		dm_HP = 10;
		enActionFrag = 0;
		dmFadeINRunning = false;
		dmFadeOutRunning = false;
		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		messageText = GameObject.Find ("message").GetComponent<Text> ();
		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();
		PCmoveScript = PC.GetComponent<PCmove> ();
		Btn_Close = GameObject.Find ("Btn_Close").GetComponent<Image> ();
		BGM_Introer = GameObject.Find ("BGM_Introer");
		BGMplayScript = BGM_Introer.GetComponent<BGMplay> ();

		ENanimator = this.GetComponent<Animator> ();
		audioS = this.GetComponent<AudioSource>();
	}





	void Update ()
	{
		//出現条件----
		if (GlobalSetScript.joutaiList.Contains ("kaidan2_Down") == false) {
			return;
		}
		// The check is skipped once ENdeadAfter has added "fusuma3F_Opened".
		if (GlobalSetScript.joutaiList.Contains ("fusuma3F_Opened") == true) {
			return;
		}
        if (PCmoveScript.bokoName != "IN_yk3F") return;//ここで反応中は除外しとく
        // While a message is shown or Btn_Close is raised above y -360, the animation freezes and
        // all action logic waits.
        if ((messageText.text != string.Empty) || 
            (Btn_Close.rectTransform.localPosition.y > -360f))
        {
            ENanimator.speed = 0;
        }
        else
        {
            ENanimator.speed = 1;
            //アクション----
            if (enActionFrag >= 4)
            {
                // A hit (state 4 or above) removes any guard effect left over.
                if (PT_guardEN != null) Destroy(PT_guardEN);
            }

            if (enActionFrag <= 3)
            {
                // eulerAngles.y lies in [0,360), so this accepts yaw within 40 degrees of zero on
                // either side: 350 passes, 45 fails.
                float tpY = PC.transform.eulerAngles.y;
                if ((tpY >= 0f && tpY <= 40f) || (tpY >= 320f && tpY <= 360f))
                {
                    switch (enActionFrag)
                    {
                        // The first facing frame only arms it, and the fade-in starts on a later
                        // facing frame.
                        case 0:
                            enActionFrag = 1;
                            break;

                        case 1:
                            // This is started on every facing frame in state 1, but
                            // dmFadeINRunning makes the extra starts exit at once.
                            StartCoroutine("koFadeINCor");
                            break;
                    }
                }
                else
                {
                    //フェードアウト判定
                    if (enActionFrag == 2)
                    {
                        // If PC ATfrag is 2 when the player turns away, state 3 slows the fade and
                        // delays the reset.
                        if (PCmotionScript.ATfrag == 2) enActionFrag = 3;
                        StartCoroutine("koFadeOutCor");
                    }
                }
            }
            else
            {
                // In states 4 and 5 it stays fully opaque.
                koRend.sharedMaterial.color = new Color(0, 0, 0, 1);
            }
        }

    }




	//現れて
	IEnumerator koFadeINCor ()
	{
		if (dmFadeINRunning == true) yield break;
		dmFadeINRunning = true;
		playSE_ko ("OFF", SE_Ufufu_ko, 1.0f);
			koRend.sharedMaterial.color = new Color (0, 0, 0, 0);
			// Alpha rises by 0.04 per physics step, so it takes 25 steps from 0 to 1. The fade
			// stops early if a hit sets state 4 or above.
			while (koRend.sharedMaterial.color.a < 1) {
				koRend.sharedMaterial.color += new Color (0, 0, 0, 0.04f);
				yield return new WaitForFixedUpdate ();
				if (enActionFrag >= 4) {
					dmFadeINRunning = false;
					yield break;
				}
			}

		koRend.sharedMaterial.color = new Color (0, 0, 0, 1);
		enActionFrag = 2;
		// koFadeOutCor sends koPropatyChangeRev to undo this.
		colDM.SendMessage ("koPropatyChange");
		dmFadeINRunning = false;

	}
	//きえる
	IEnumerator koFadeOutCor ()
	{
		if (dmFadeOutRunning == true) yield break;
		dmFadeOutRunning = true;

		koRend.sharedMaterial.color = new Color (0, 0, 0, 1);
			// Alpha drops by 0.08 per step, which takes 13 steps from 1. It drops by 0.04 (25
			// steps) in state 3 or while "soutaiIDOU" is listed.
			while (koRend.sharedMaterial.color.a > 0) {
				if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU") == false) {
					if (enActionFrag == 3) {
						koRend.sharedMaterial.color -= new Color (0, 0, 0, 0.04f);
					} else {
						koRend.sharedMaterial.color -= new Color (0, 0, 0, 0.08f);
					}
				} else {
					koRend.sharedMaterial.color -= new Color (0, 0, 0, 0.04f);
				}
				yield return new WaitForFixedUpdate ();
			}

		// State 3 returns to 0 after 0.1 s without sending koPropatyChangeRev. States 4 and 5
		// leave everything as it is.
		if (enActionFrag == 3)
			Invoke ("enActionFragRev", 0.1f);
		else if (enActionFrag < 4) {	
			koRend.sharedMaterial.color = new Color (0, 0, 0, 0);
			colDM.SendMessage ("koPropatyChangeRev");
			// Back at 0, the player must face it again to arm it and then fade it in.
			enActionFrag = 0;
		}

		dmFadeOutRunning = false;
	}

	void enActionFragRev ()
	{
		enActionFrag = 0;
	}

	public void dmColData (GameObject WhatB, Vector3 WhereP)
	{
		// State 4 ignores every contact. In state 0 it only guards. Otherwise it locks state 4 and
		// then reacts to the effect's name.
		if (enActionFrag == 4) return;

		if (enActionFrag == 0) {
			FitGuardLight (WhatB, WhereP);
			return;
		}
		enActionFrag = 4;
			switch (WhatB.name) {
			//斬撃攻撃//
			case "ef_slash":
			case "ef_slash2":
				playSE_ko ("OFF", SE_NGhit, 0.85f);
				thisP = colDM.transform.position + new Vector3 (0, 0.1f, 0);
				HP_dm (thisP, 10);
				break;
				//爆発//
			case "ef_bomb1":
				// A bomb does no damage and puts it straight back to visible.
				enActionFrag = 2;
				break;
			case "ef_kagami":
				playSE_ko ("OFF", SE_KGhit, 0.85f);
				thisP = colDM.transform.position + new Vector3 (0, 1f, 0);
				HP_dm (thisP, 15);
				break;
			}
	}

	//まもり
	void FitGuardLight (GameObject WhatB, Vector3 WhereP)
	{
		// Only one guard effect exists at a time.
		if (PT_guardEN != null) return;
		playSE_ko ("OFF", SE_guard, 0.85f);
		PT_guardEN = Instantiate (PT_guardEN_prfb);
		PT_guardEN.name = PT_guardEN_prfb.name + transform.name;

		switch (WhatB.name) {
		//斬撃攻撃//
		case "ef_slash":
		case "ef_slash2":
			thisP = colDM.transform.position + new Vector3 (0, 0.1f, 0);
			// Guarding a slash sends "enGuard" to jinkiKaifuku on Global_Null.
			Global_Null.SendMessage ("jinkiKaifuku", "enGuard");
			break;
			//爆発//
		case "ef_bomb1":
			thisP = colDM.transform.position + new Vector3 (0, -0.5f, 0);
			break;
		case "ef_kagami":
			thisP = colDM.transform.position + new Vector3 (0, 1.0f, 0);
			break;
		}
		PT_guardEN.transform.position = thisP;
		PT_guardEN.transform.eulerAngles = transform.eulerAngles;
		// The effect is set 0.15 units along the enemy's facing.
		PT_guardEN.transform.Translate (0, 0, 0.15f, Space.Self);

	}

	//ひっと
	void HP_dm (Vector3 WhereP, int Datai)
	{
		dm_HP -= Datai;
		// A brief reddish glow that enEmissiveRev clears after 0.1 s.
		koRend.sharedMaterial.SetColor ("_EmissionColor", (new Color (0.2f, 0.05f, 0.05f)));
		GameObject heat = Instantiate (PT_hitEN_prfb);
		heat.name = PT_hitEN_prfb.name + transform.name;
		heat.transform.position = WhereP;

		if (dm_HP <= 0)
			ENdead ();
		else
			ENdamage ();

		Invoke ("enEmissiveRev", 0.1f);
	}

	void enEmissiveRev ()
	{
		koRend.sharedMaterial.SetColor ("_EmissionColor", (new Color (0, 0, 0)));
	}

	void ENdamage ()
	{
		// If it survives, it returns to state 0 after 0.666 s.
		Invoke ("enActionFragRev", 0.666f);
	}


	void ENdead ()
	{
		// The collider is disabled so no more hits register. The fusuma children are detached and
		// placed at fixed world positions before the death animation.
		colDM.GetComponent<BoxCollider>().enabled = false;
		koRend.sharedMaterial.color = new Color (0, 0, 0, 1);
		ko_fusuma = this.transform.Find ("ko_fusuma").gameObject;
		ko_fusuma_b = this.transform.Find ("ko_fusuma_b").gameObject;
		ko_fusuma.transform.parent = null;
		ko_fusuma_b.transform.parent = null;
		ko_fusuma.transform.position = new Vector3 (12.92f, 11.48566f, -23.137f);
		ko_fusuma_b.transform.position = new Vector3 (12.92f, 11.48566f, -23.82684f);
		GameObject kageOnna = this.transform.Find ("kageOnna/root").gameObject;
		this.transform.position = new Vector3 (kageOnna.transform.position.x, 11.70754f, -23.62789f);
		enActionFrag = 5;
		ENanimator.SetTrigger ("koGoDead");
		playSE_ko ("OFF", SE_dead_ko, 1f);
	}

	/// <summary>
	/// Public cleanup after death: it hides the first four children, scales to zero, destroys both
	/// fusuma objects and records "fusuma3F_Opened".
	/// </summary>
	public void ENdeadAfter ()
	{
		GameObject revor = Instantiate (PT_OnRevEN_prfb);
		revor.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
		revor.transform.position = new Vector3 (12.908f, 11.86f, -23.63f);
		revor.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
		playSE_ko ("OFF", SE_syoshitsu, 0.85f);
		Global_Null.SendMessage ("jinkiKaifuku", transform.name);
		// This needs at least four children, or GetChild throws.
		for (int i = 0; i <= 3; i++) {
			this.gameObject.transform.GetChild (i).gameObject.SetActive (false);
		}
		transform.localScale = new Vector3 (0f, 0f, 0f);
		Destroy (ko_fusuma);
		Destroy (ko_fusuma_b);
		GlobalSetScript.joutaiList.Add ("fusuma3F_Opened");
		// The BGM switches one second later.
		Invoke ("ko_BGMchange", 1);
	}

	void ko_BGMchange ()
	{
		BGMplayScript.BGMintro ("BGM_yozora1", "BGM_yozora2", 0, 0.43f);
	}





	public void playSE_ko (string loopOnOff, AudioClip SEname, float onryou)
	{
		// All sound stops and nothing plays while EVcamfrag is 1000 or ATfrag is 8 or more.
		if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8) {
			audioS.Stop ();
			return;
		}
		// "ON" loops the clip, "OFF" layers a one-shot over the current clip, "NoLayer" replaces
		// the clip without looping, and any other string except "Stop" does nothing.
		switch (loopOnOff) {
		case "Stop":
			audioS.Stop ();
			break;
		case "ON":
			audioS.loop = true;
			audioS.clip = SEname;
			audioS.volume = onryou;
			audioS.Play ();
			break;
		case "OFF":
			audioS.loop = false;
			audioS.PlayOneShot (SEname, onryou);
			break;
		case "NoLayer":
			audioS.loop = false;
			audioS.clip = SEname;
			audioS.volume = onryou;
			audioS.Play ();
			break;
		}

	}






	void OnDestroy ()
	{
		koRend.sharedMaterial.SetColor ("_Color", new Color (0, 0, 0, 1));
		koRend.sharedMaterial.SetColor ("_EmissionColor", new Color (0, 0, 0));
	}
}
