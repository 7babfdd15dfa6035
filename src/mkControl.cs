/*
 * Runs an enemy that appears when the player comes near, attacks on a timer, and guards or takes
 * damage from hits reported by mkCollide. Most of its routines read and write enActionFrag:
 * Update, the attack timer, the Invoke-driven attack stages and dmColData. Appearing turns on its
 * children, fades its shared materials in with a coroutine and starts mkAttackTimer. A global
 * reset request ("mk" in enResetFrag) takes two Update passes: the first removes the enemy, and
 * the next places it again through mkSet and re-arms it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mkControl : MonoBehaviour
{
	string sceneName;

	GameObject mkModel;
	GameObject meModel;
	GameObject UnderNull;
	Renderer mkRend1;
	Renderer mkRend2;

	CamInOut CamInOutScript;
	GameObject colDM;
	GameObject colATDM;
	/// <summary>
	/// Set to 10 on start and on each reset; every damage amount in dmColData is at least 10, so
	/// any recognized hit that is not guarded is lethal.
	/// </summary>
	int dm_HP;
	/// <summary>
	/// States: 0 idle, 1 player in range and attacks allowed, 2 attacking, 4 hit taken, 5 gone; 4
	/// and above block range updates and attacks.
	/// </summary>
	public int enActionFrag;
	/// <summary>
	/// False only between the two Update passes of a reset; while false the enemy cannot appear.
	/// </summary>
	bool dmSetFrag;

	/// <summary>
	/// These two flags stop a second copy of mkFadeCor or mkAttackTimer from starting while one is
	/// running.
	/// </summary>
	bool dmFadeRunning;

	bool dmAttackRunning;

	float distEP;
	/// <summary>
	/// Seconds between attack attempts, 3 or 4, rolled again on each appearance and after each
	/// attack ends.
	/// </summary>
	int kankaku;

	GameObject Global_Null;
	GlobalSet GlobalSetScript;

	Text messageText;

	GameObject PC;
	PCmotion PCmotionScript;
	PCmove PCmoveScript;
	Image fadePanel;
	Image Btn_Close;
	Animator ENanimator;
	mkSet mkSetScript;
	AudioSource audioS;

	public AudioClip SE_NGhit;
	public AudioClip SE_MThit;
	public AudioClip SE_KGhit;
	public AudioClip SE_syutugen;
	public AudioClip SE_syoshitsu;
	public AudioClip SE_attack_mk;
	public AudioClip SE_guard;
	public GameObject PT_hitEN_prfb;
	public GameObject PT_OnRevEN_prfb;
	public GameObject PT_guardEN_prfb;
	/// <summary>
	/// The live guard effect, if any; FitGuardLight keeps at most one.
	/// </summary>
	GameObject PT_guardEN;
	public GameObject PT_mkAttack_prfb;

	void Awake()
	{
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		// Child order is relied on: child 1 is the body model with mkRend1, child 2 the eye model
		// with mkRend2, child 4 the ground probe; children 0–4 are shown and hidden together.
		mkModel = gameObject.transform.GetChild(1).gameObject;
		meModel = gameObject.transform.GetChild(2).gameObject;
		UnderNull = gameObject.transform.GetChild(4).gameObject;

		sceneName = SceneManager.GetActiveScene().name;
		if (sceneName != "Scene_Dou")
		{
			mkRend1 = gameObject.transform.GetChild(1).gameObject.GetComponent<Renderer>();
			// sharedMaterial edits the material asset itself, so every object using it changes;
			// OnDestroy puts these values back.
			mkRend1.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1));
			mkRend2 = gameObject.transform.GetChild(2).gameObject.GetComponent<Renderer>();
			mkRend2.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1));
		}
		else
		{
			mkRend1 = gameObject.transform.GetChild(1).gameObject.GetComponent<Renderer>();
			mkRend1.sharedMaterial.SetColor("_Color", new Color(0.7f, 0.7f, 0.7f, 1));
			mkRend2 = gameObject.transform.GetChild(2).gameObject.GetComponent<Renderer>();
			mkRend2.sharedMaterial.SetColor("_Color", new Color(0.7f, 0.7f, 0.7f, 1));
		}
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
		{
			mkRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 1f);
			mkRend1.sharedMaterial.SetFloat("_Tweak_transparency", 0f);
			mkRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 1f);
			mkRend2.sharedMaterial.SetFloat("_Tweak_transparency", 0f);
		}
	}

	void Start()
	{
		GameObject camChild = gameObject.transform.GetChild(1).gameObject;
		CamInOutScript = camChild.GetComponent<CamInOut>();
		colDM = transform.Find("col_mk").gameObject;
		if (sceneName == "Scene_Dou")
		{
			colDM.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
		}
		else
		{
			colDM.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		// Both colliders start disabled; the body collider turns on when the enemy appears, and
		// the attack collider also stays at scale zero until an attack grows it.
		colDM.GetComponent<MeshCollider>().enabled = false;
		colATDM = transform.Find("mk_eye/colAT_mk").gameObject;
		colATDM.transform.localScale = new Vector3(0f, 0f, 0f);
		colATDM.GetComponent<MeshCollider>().enabled = false;

		dm_HP = 10;
		enActionFrag = 0;
		dmSetFrag = true;
		dmFadeRunning = false;
		dmAttackRunning = false;

		messageText = GameObject.Find("message").GetComponent<Text>();

		PC = GameObject.Find("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();
		PCmoveScript = PC.GetComponent<PCmove>();
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();
		Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();

		ENanimator = GetComponent<Animator>();

		// Only these two scenes supply an mkSet, which the reset path in Update uses to place the
		// enemy again.
		switch (sceneName)
		{
			case "Scene_IN":
				GameObject IN_World = GameObject.Find("IN_World");
				mkSetScript = IN_World.GetComponent<mkSet>();
				break;
			case "Scene_Dou":
				GameObject Dou_World = GameObject.Find("Dou_World");
				mkSetScript = Dou_World.GetComponent<mkSet>();
				break;
		}
		audioS = GetComponent<AudioSource>();
	}

	void Update()
	{
		// Sound stops whenever EVcamfrag is 1000 or ATfrag is 8 or more; playSE_mk refuses to play
		// in the same case.
		if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
		{
			audioS.Stop();
		}
		// While a message is shown or the close button sits above y = -360, the animation freezes
		// and nothing else runs this frame.
		if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360)
		{
			ENanimator.speed = 0;
			return;
		}
		else
		{
			ENanimator.speed = 1;
		}

		// Any non-zero EVcamfrag also skips the rest, though the animation keeps playing.
		if (GlobalSetScript.EVcamfrag >= 1)
		{
			return;
		}
		if (enActionFrag >= 4)
		{
			if (PT_guardEN != null)
			{
				Destroy(PT_guardEN);
			}
		}

		distEP = Vector3.Distance(transform.position, PC.transform.position);
		// Entering 0.1–8 units moves state 0 to 1; any other distance drops states 0–3 to 0, which
		// stops ENattackStart from firing.
		if (mkModel.activeSelf && enActionFrag < 4)
		{
			if (distEP >= 0.1f && distEP <= 8.0f)
			{
				if (enActionFrag == 0)
				{
					enActionFrag = 1;
					ENanimator.SetInteger("mkNow", 0);
				}
			}
			else
			{
				enActionFrag = 0;
				ENanimator.SetInteger("mkNow", 0);
			}
		}

		// The eye aims 1.4 above the player's origin, then its local angles, which Unity reports
		// as 0–360, are clamped: pitch to ±25 (40 becomes 25, 300 becomes 335) and yaw to ±70 (100
		// becomes 70, 200 becomes 290).
		Vector3 PCpoint = PC.transform.position + new Vector3(0, 1.4f, 0);
		meModel.transform.LookAt(PCpoint);
		Vector3 mEuler = meModel.transform.localEulerAngles;
		if (mEuler.x > 25f && mEuler.x < 180f)
		{
			meModel.transform.localEulerAngles = new Vector3(25f, mEuler.y, mEuler.z);
		}
		if (mEuler.x >= 180f && mEuler.x < 335f)
		{
			meModel.transform.localEulerAngles = new Vector3(335f, mEuler.y, mEuler.z);
		}
		if (mEuler.y > 70f && mEuler.y < 180f)
		{
			meModel.transform.localEulerAngles = new Vector3(mEuler.x, 70f, mEuler.z);
		}
		if (mEuler.y >= 180f && mEuler.y < 290f)
		{
			meModel.transform.localEulerAngles = new Vector3(mEuler.x, 290f, mEuler.z);
		}

		// Appearing needs a hidden model, no reset in progress, a state other than 5 and the
		// player 0.3–10 away; after a death the state stays 5 until a reset clears it.
		if (enActionFrag != 5 && dmSetFrag && distEP >= 0.3f && distEP <= 10.0f && !mkModel.activeSelf)
		{
			for (int i = 0; i <= 4; i++)
			{
				gameObject.transform.GetChild(i).gameObject.SetActive(true);
			}
			transform.localScale = new Vector3(1, 1, 1);
			ENanimator.SetInteger("mkNow", 0);
			enActionFrag = 0;
			colDM.GetComponent<MeshCollider>().enabled = true;
			StartCoroutine("mkFadeCor");
			GameObject OnRevEN = Instantiate(PT_OnRevEN_prfb) as GameObject;
			OnRevEN.name = PT_OnRevEN_prfb.name + transform.name + "On";
			OnRevEN.transform.position = transform.position;
			OnRevEN.transform.parent = transform;
			playSE_mk("NoLayer", SE_syutugen, 0.85f);
			// kankaku is set before the timer starts because its first wait reads it.
			setKankaku();
			StartCoroutine("mkAttackTimer");
		}
		// Second pass of a reset: if the model is still hidden, mkSet places positions 1 and 2,
		// the "mk" request is removed, and state 0 lets the appearance check fire on the next
		// frame.
		if (!dmSetFrag)
		{
			if (GlobalSetScript.enResetFrag.Contains("mk"))
			{
				if (!mkModel.activeSelf)
				{
					for (int i = 1; i <= 2; i++)
					{
						mkSetScript.mkHaichi(i);
					}
				}
				GlobalSetScript.enResetFrag.Remove("mk");
			}
			enActionFrag = 0;
			dmSetFrag = true;
		}
		// First pass of a reset: a visible enemy is removed, HP is restored, and clearing
		// dmSetFrag makes the next Update finish the job.
		if (GlobalSetScript.enResetFrag.Contains("mk") && dmSetFrag)
		{
			if (mkModel.activeSelf)
			{
				ENremove();
			}
			dm_HP = 10;
			dmSetFrag = false;
		}
	}

	/// <summary>
	/// Alpha rises from 0 by 0.025 per fixed update, about 40 steps; with "soutaiIDOU",
	/// _Tweak_transparency follows as -(1 - alpha), so alpha 0.5 gives -0.5.
	/// </summary>
	IEnumerator mkFadeCor()
	{
		if (dmFadeRunning == true)
		{
			yield break;
		}
		dmFadeRunning = true;
		if (sceneName != "Scene_Dou")
		{
			mkRend1.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 0);
			mkRend2.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 0);
		}
		else
		{
			mkRend1.sharedMaterial.color = new Color(0.7f, 0.7f, 0.7f, 0);
			mkRend2.sharedMaterial.color = new Color(0.7f, 0.7f, 0.7f, 0);
		}
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
		{
			mkRend1.sharedMaterial.SetFloat("_Tweak_transparency", -1f);
			mkRend2.sharedMaterial.SetFloat("_Tweak_transparency", -1f);
		}
		while (mkRend1.sharedMaterial.color.a < 1.0f)
		{
			mkRend1.sharedMaterial.color += new Color(0, 0, 0, 0.025f);
			mkRend2.sharedMaterial.color += new Color(0, 0, 0, 0.025f);
			if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
			{
				mkRend1.sharedMaterial.SetFloat("_Tweak_transparency", (1f - mkRend1.sharedMaterial.color.a) * -1f);
				mkRend2.sharedMaterial.SetFloat("_Tweak_transparency", (1f - mkRend2.sharedMaterial.color.a) * -1f);
			}
			yield return new WaitForFixedUpdate();
		}
		// Float steps need not land on exactly 1, so the final colour is written outright.
		if (sceneName != "Scene_Dou")
		{
			mkRend1.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 1);
			mkRend2.sharedMaterial.color = new Color(0.59f, 0.59f, 0.59f, 1);
		}
		else
		{
			mkRend1.sharedMaterial.color = new Color(0.7f, 0.7f, 0.7f, 1);
			mkRend2.sharedMaterial.color = new Color(0.7f, 0.7f, 0.7f, 1);
		}
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
		{
			mkRend1.sharedMaterial.SetFloat("_Tweak_transparency", 0f);
			mkRend2.sharedMaterial.SetFloat("_Tweak_transparency", 0f);
		}
		dmFadeRunning = false;
		yield break;
	}

	void setKankaku()
	{
		// Integer Random.Range excludes its upper bound, giving 3 or 4.
		kankaku = Random.Range(3, 5);
	}

	/// <summary>
	/// The state is checked only after each wait and call, so after a death the loop ends when the
	/// current wait finishes; if a reset has cleared state 5 by then, the same loop carries on.
	/// </summary>
	IEnumerator mkAttackTimer()
	{
		if (dmAttackRunning == true)
		{
			yield break;
		}
		dmAttackRunning = true;
		while (enActionFrag != 5)
		{
			yield return new WaitForSeconds(kankaku);
			ENattackStart();
		}
		dmAttackRunning = false;
		yield break;
	}

	void ENattackStart()
	{
		if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
		{
			return;
		}

		// Casts down from the probe to find the floor under the enemy; an attack needs state 1,
		// CamInOutfrag, the player's floor (bokoName) or Scene_Dou, a floor other than
		// "Dou_yuka5", an enabled body collider and no active attack collider.
		Vector3 pos = UnderNull.transform.position;
		RaycastHit hit;
		hit = new RaycastHit();
		if (Physics.Raycast(pos, Vector3.down, out hit))
		{
			string underName = hit.transform.name;
			if (mkModel.activeSelf == true && enActionFrag == 1)
			{
				if (CamInOutScript.CamInOutfrag == true)
				{
					if (underName == PCmoveScript.bokoName || sceneName == "Scene_Dou")
					{
						if (PCmoveScript.bokoName != "Dou_yuka5")
						{
							if (colDM.GetComponent<MeshCollider>().enabled)
							{
								if (!colATDM.GetComponent<MeshCollider>().enabled)
								{
									if (enActionFrag < 2)
									{
										enActionFrag = 2;
										ENanimator.SetTrigger("mkGoAttack");
										// ENattack2 and ENattack3 only grow the attack collider;
										// enabling it is left to ENattack1.
										Invoke("ENattack2", 1.0f);
										Invoke("ENattack3", 1.3f);
									}
								}
							}
						}
					}
				}
			}
		}
	}

	void ENattack1()
	{
		// Skipped while the fade panel has any alpha.
		if (fadePanel.color.a != 0)
		{
			return;
		}
		if (enActionFrag < 4)
		{
			enActionFrag = 2;
			GameObject mkAttack = Instantiate(PT_mkAttack_prfb) as GameObject;
			mkAttack.name = PT_mkAttack_prfb.name + transform.name;
			mkAttack.transform.position = meModel.transform.position;
			mkAttack.transform.eulerAngles = meModel.transform.eulerAngles;

			colATDM.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
			colATDM.GetComponent<MeshCollider>().enabled = true;

			playSE_mk("NoLayer", SE_attack_mk, 0.85f);
		}
	}
	void ENattack2()
	{
		if (enActionFrag < 4)
		{
			colATDM.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
		}
		// A message or the raised close button during an attack ends it early.
		if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360)
		{
			ENattackEnd();
		}
	}
	void ENattack3()
	{
		if (enActionFrag < 4)
		{
			colATDM.transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
		}
		if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360)
		{
			ENattackEnd();
		}
	}
	/// <summary>
	/// Returns to state 1 only if the enemy is not hit or gone, so a dead enemy is not put back
	/// into the attack cycle.
	/// </summary>
	void ENattackEnd()
	{
		if (enActionFrag < 4)
		{
			enActionFrag = 1;
			colATDM.GetComponent<MeshCollider>().enabled = false;
			colATDM.transform.localScale = new Vector3(0f, 0f, 0f);
		}
		setKankaku();
	}

	/// <summary>
	/// States 0 and 1 guard without damage, and state 4 ignores further hits; any other state moves
	/// to 4 once, even for an unknown name that deals nothing. Example: ef_bomb1 at full HP gives
	/// 10 - 15 = -5, so ENdead runs.
	/// </summary>
	public void dmColData(GameObject WhatB, Vector3 WhereP)
	{
		Vector3 whereEP = transform.position;
		if (enActionFrag <= 1)
		{
			FitGuardLight(WhatB, whereEP);
			return;
		}
		if (enActionFrag == 4)
		{
			return;
		}
		enActionFrag = 4;

		switch (WhatB.name)
		{
			case "ef_slash":
				playSE_mk("OFF", SE_NGhit, 0.85f);
				HP_dm(whereEP, 10);
				break;
			case "ef_slash2":
				playSE_mk("OFF", SE_NGhit, 0.85f);
				HP_dm(whereEP, 10);
				break;
			case "ef_bomb1":
				playSE_mk("OFF", SE_MThit, 0.85f);
				HP_dm(whereEP, 15);
				break;
			case "ef_kagami":
				playSE_mk("OFF", SE_KGhit, 0.85f);
				HP_dm(whereEP, 15);
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Places the guard effect at the enemy's position, pushed 0.15 along its own forward axis;
	/// only the slash hits send jinkiKaifuku "enGuard" to Global_Null.
	/// </summary>
	void FitGuardLight(GameObject WhatB, Vector3 WhereP)
	{
		if (PT_guardEN != null)
		{
			return;
		}
		playSE_mk("OFF", SE_guard, 0.85f);
		PT_guardEN = Instantiate(PT_guardEN_prfb) as GameObject;
		PT_guardEN.name = PT_guardEN_prfb.name + transform.name;
		switch (WhatB.name)
		{
			case "ef_slash":
				PT_guardEN.transform.position = WhereP;
				Global_Null.SendMessage("jinkiKaifuku", "enGuard");
				break;
			case "ef_slash2":
				PT_guardEN.transform.position = WhereP;
				Global_Null.SendMessage("jinkiKaifuku", "enGuard");
				break;
			case "ef_bomb1":
				PT_guardEN.transform.position = WhereP;
				break;
			case "ef_kagami":
				PT_guardEN.transform.position = WhereP;
				break;
			default:
				break;
		}
		PT_guardEN.transform.Translate(0, 0, 0.15f, Space.Self);
	}
	/// <summary>
	/// Both materials are tinted red, and enEmissiveRev restores them 0.1 s later.
	/// </summary>
	void HP_dm(Vector3 WhereP, int Datai)
	{
		dm_HP = dm_HP - Datai;
		mkRend1.sharedMaterial.SetColor("_Color", new Color(1, 0.7f, 0.7f, 1));
		mkRend2.sharedMaterial.SetColor("_Color", new Color(1, 0.7f, 0.7f, 1));
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
		{
			mkRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 2f);
			mkRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 2f);
		}
		GameObject hitEffect = Instantiate(PT_hitEN_prfb) as GameObject;
		hitEffect.name = PT_hitEN_prfb.name + transform.name;
		hitEffect.transform.position = WhereP;
		if (dm_HP <= 0)
		{
			ENdead();
		}
		else
		{
			ENdamage();
		}
		Invoke("enEmissiveRev", 0.1f);
	}
	void enEmissiveRev()
	{
		if (sceneName != "Scene_Dou")
		{
			mkRend1.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1));
			mkRend2.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1));
		}
		else
		{
			mkRend1.sharedMaterial.SetColor("_Color", new Color(0.7f, 0.7f, 0.7f, 1));
			mkRend2.sharedMaterial.SetColor("_Color", new Color(0.7f, 0.7f, 0.7f, 1));
		}
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
		{
			mkRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 1f);
			mkRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 1f);
		}
	}
	void ENdamage()
	{
	}
	void enActionFragRev()
	{
		enActionFrag = 0;
	}
	/// <summary>
	/// The body collider is disabled at once, so no hit lands in the 0.1 s before ENdeadAfter.
	/// </summary>
	void ENdead()
	{
		colDM.GetComponent<MeshCollider>().enabled = false;
		enActionFrag = 5;
		Invoke("ENdeadAfter", 0.1f);
	}
	/// <summary>
	/// Same teardown as ENremove plus a jinkiKaifuku message carrying this object's name; the
	/// hidden model is what Update's appearance check looks for.
	/// </summary>
	public void ENdeadAfter()
	{
		enActionFrag = 5;
		if (PT_guardEN != null)
		{
			Destroy(PT_guardEN);
		}
		colDM.GetComponent<MeshCollider>().enabled = false;
		colATDM.GetComponent<MeshCollider>().enabled = false;
		colATDM.transform.localScale = new Vector3(0f, 0f, 0f);
		GameObject OffRevEN = Instantiate(PT_OnRevEN_prfb) as GameObject;
		OffRevEN.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
		OffRevEN.transform.position = transform.position;
		playSE_mk("NoLayer", SE_syoshitsu, 0.85f);
		Global_Null.SendMessage("jinkiKaifuku", transform.name);
		for (int i = 0; i <= 4; i++)
		{
			gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}
		transform.localScale = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// Reset teardown: unlike ENdeadAfter, it sends nothing to Global_Null.
	/// </summary>
	void ENremove()
	{
		enActionFrag = 5;
		if (PT_guardEN != null)
		{
			Destroy(PT_guardEN);
		}
		colDM.GetComponent<MeshCollider>().enabled = false;
		colATDM.GetComponent<MeshCollider>().enabled = false;
		colATDM.transform.localScale = new Vector3(0f, 0f, 0f);
		GameObject OffRevEN = Instantiate(PT_OnRevEN_prfb) as GameObject;
		OffRevEN.name = PT_OnRevEN_prfb.name + transform.name + "Rev";
		OffRevEN.transform.position = transform.position;
		playSE_mk("NoLayer", SE_syoshitsu, 0.85f);
		for (int i = 0; i <= 4; i++)
		{
			gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}
		transform.localScale = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// "ON" loops the clip, "OFF" plays a one-shot over any current sound, "NoLayer" replaces the
	/// source clip and cuts off what was playing, and "Stop" silences it; other modes do nothing.
	/// </summary>
	public void playSE_mk(string loopOnOff, AudioClip SEname, float onryou)
	{
		if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8)
		{
			audioS.Stop();
			return;
		}
		switch (loopOnOff)
		{
			case "Stop":
				audioS.Stop();
				break;
			case "ON":
				audioS.loop = true;
				audioS.clip = SEname;
				audioS.volume = onryou;
				audioS.Play();
				break;
			case "OFF":
				audioS.loop = false;
				audioS.PlayOneShot(SEname, onryou);
				break;
			case "NoLayer":
				audioS.loop = false;
				audioS.clip = SEname;
				audioS.volume = onryou;
				audioS.Play();
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// Restores the shared materials to the non-Scene_Dou grey and default shader values, whatever
	/// the scene.
	/// </summary>
	void OnDestroy()
	{
		mkRend1.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1));
		mkRend2.sharedMaterial.SetColor("_Color", new Color(0.59f, 0.59f, 0.59f, 1));
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
		{
			mkRend1.sharedMaterial.SetFloat("_Unlit_Intensity", 1f);
			mkRend1.sharedMaterial.SetFloat("_Tweak_transparency", 0f);
			mkRend2.sharedMaterial.SetFloat("_Unlit_Intensity", 1f);
			mkRend2.sharedMaterial.SetFloat("_Tweak_transparency", 0f);
		}
	}
}
