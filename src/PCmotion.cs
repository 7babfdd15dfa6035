/*
 * Turns Rewired input into animator values and three timed weapon attacks for the character this
 * sits on, and plays its sound effects. Each Update first checks event, message, fade and
 * state-list conditions, then handles an attack press, a weapon swap, or sets the "nowKey" integer
 * from the movement axes. An attack sets ATfrag to 1, and Update then ignores movement until
 * Invoke callbacks, or LateUpdate's button-release checks, call ATfragModosu to clear it. Effect
 * objects are shown by moving them onto the character and hidden by moving them to (0,100,0), and
 * several checks compare against that position to tell whether an effect is still active. A
 * coroutine triggers an idle motion after random quiet spells.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;//UIを使う時はこれが必要
using Rewired;

public class PCmotion : MonoBehaviour {

	// モーションのfullPathHash (Animator.StringToHash("Base Layer.名前"))、KG_UpはmzLastControlと同じ値
	public enum Motion {
		KG_m1_05a = -1238762341,
		KG_m2_04a = -393038070,
		KG_m1_05b = 790670625,
		KG_m2_04b = 1906042544,
		KG_m1_05c = 1478991287,
		KG_m2_04c = 110941734,
		KG_Up = -1160630058
	}

	GlobalSet GlobalSetScript;
	Param ParamScript;
	GameObject message;
	Text messageText;
	Image fadePanel;
	Animator animator;
	/// <summary>
	/// Busy state, public so other scripts can read and set it. Here 0 means free, 1 an attack and
	/// 2 the 180 turn; LateUpdate also does nothing on 3 or 7, weapon swap is refused on 3 and 5,
	/// delayed effects are skipped at 7 or above, and Update stops audioS1 at 8 or above.
	/// </summary>
	public int ATfrag;
	public bool gkHaniFlag;
	public bool dbHaniFlag;
	public bool ksHaniFlag;
	public bool hmHaniFlag;
	public bool jtHaniFlag;
	/// <summary>
	/// Set when Attack is pressed again while the first slash is visible with powUP_NG or
	/// shisyou_PC in the state list; efSLModosu1 then starts the second slash and efSL2Modosu2
	/// clears it. While it is true, ATfragModosu returns early.
	/// </summary>
	bool AttackNG2frag;
	/// <summary>
	/// Blocks a new mirror attack until kgModosu clears it, or until another script calls
	/// rendaBoushiModosu.
	/// </summary>
	public bool rendaBoushiFrag;

	GameObject bk_icon_NG;
	GameObject bk_icon_MT;
	GameObject bk_icon_KG;
	public AudioClip SE_bukichen;
	GameObject ef_slash;
	Renderer slashRend;
	MeshCollider slashCollide;
	GameObject ef_slash2;
	Renderer slash2Rend;
	MeshCollider slash2Collide;
	GameObject ef_bomb;
	Animation animBomb;
	/// <summary>
	/// True from the bomb swing until MTfragModosu1 runs at 1.1 s; both attackMotionMT and
	/// LateUpdate return early while it is set.
	/// </summary>
	bool MTfrag;
	Renderer BombsRend;
	public GameObject PT_MTattack_prfb;
	GameObject ef_kagami;
	Material EFkagamiMat;
	/// <summary>
	/// Mirror phase: 0 none, 1 windup or retract (LateUpdate ignores button releases then), 2
	/// mirror out and draining paramList[1].
	/// </summary>
	int KGfrag;
	AudioSource audioS1;
	AudioSource audioS2;
	public AudioClip SE_NG1;
	public AudioClip SE_NG2;
	public AudioClip SE_swing;
	public AudioClip SE_MT;
	public AudioClip SE_KGst;
	public AudioClip SE_KG;

	private Rewired.Player player0; // The Rewired Player

	// Use this for initialization
	void Start () {

		player0 = ReInput.players.GetPlayer(0);

		GameObject GlobalNull=GameObject.Find("Global_Null");
		GlobalSetScript=GlobalNull.GetComponent<GlobalSet>();
		ParamScript=GlobalNull.GetComponent<Param>();
		message=GameObject.Find("message");
		messageText=message.GetComponent<Text>();
		fadePanel=GameObject.Find("fadePanel").GetComponent<Image>();
		animator=GetComponent<Animator>();
		// The two carrying states select idle value 10 instead of 0; this same pair of checks
		// decides between 0/10, 2/12 and the other carrying values throughout Update and
		// LateUpdate.
		if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
			animator.SetInteger("nowKey", 10);
		} else {
			animator.SetInteger("nowKey", 0);
		}
		ATfrag=0;
		AttackNG2frag=false;
		rendaBoushiFrag=false;
		gkHaniFlag=false;
		dbHaniFlag=false;
		ksHaniFlag=false;
		hmHaniFlag=false;
		jtHaniFlag=false;
		bk_icon_NG=GameObject.Find("bk_icon_NG");
		bk_icon_MT=GameObject.Find("bk_icon_MT");
		bk_icon_KG=GameObject.Find("bk_icon_KG");
		ef_slash=GameObject.Find("ef_slash");
		slashRend=ef_slash.GetComponent<Renderer>();
		// Both slash effects start hidden and without collision; the attack callbacks switch them
		// on only for their active window.
		slashRend.enabled=false;
		slashCollide=ef_slash.GetComponent<MeshCollider>();
		slashCollide.enabled=false;
		ef_slash2=GameObject.Find("ef_slash2");
		slash2Rend=ef_slash2.GetComponent<Renderer>();
		slash2Rend.enabled=false;
		slash2Collide=ef_slash2.GetComponent<MeshCollider>();
		slash2Collide.enabled=false;
		ef_bomb=GameObject.Find("ef_bomb");
		animBomb=ef_bomb.GetComponent<Animation>();
		MTfrag=false;
		// Relies on hierarchy order: child 1 of ef_bomb holds the fading renderer, and child 8 of
		// this object holds the AudioSource used as audioS1.
		GameObject Bombs=ef_bomb.gameObject.transform.GetChild(1).gameObject;
		BombsRend=Bombs.GetComponent<Renderer>();
		ef_kagami=GameObject.Find("ef_kagami");
		EFkagamiMat=ef_kagami.GetComponent<Renderer>().material;
		KGfrag=0;
		GameObject AS1=base.gameObject.transform.GetChild(8).gameObject;
		audioS1=AS1.GetComponent<AudioSource>();
		audioS2=GetComponent<AudioSource>();

		StartCoroutine("setTimeOut");
	}
	
	// Update is called once per frame
	void Update () {
		// This runs before the early returns below, so the looping source still stops during
		// events.
		if (GlobalSetScript.EVcamfrag==1000 || ATfrag>=8) {
			audioS1.Stop();
		}

		// Any of these guards skips all input handling, including attacks, and leaves nowKey at
		// its last value.
		if (GlobalSetScript.EVcamfrag>=1) {return;}
		if (messageText.text!=string.Empty) {return;}
		if (GlobalSetScript.joutaiList.Contains("hashigo_Up")) {return;}
		if (fadePanel.color.a!=0) {return;}

		// Holding first-person view or the check button forces the idle value and swallows the
		// rest of this frame's input.
		if (player0.GetButton("FirstPersonViewing")) {
			if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
				animator.SetInteger("nowKey", 10);
			} else {
				animator.SetInteger("nowKey", 0);
			}
			return;
		}

		if (player0.GetButton("CheckObject")) {
			if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
				animator.SetInteger("nowKey", 10);
			} else {
				animator.SetInteger("nowKey", 0);
			}
			return;
		}

		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			if (player0.GetButton("ResetCam")) {
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
					animator.SetInteger("nowKey", 10);
				} else {
					animator.SetInteger("nowKey", 0);
				}
				return;
			}
		}

		// Attacks are ignored while carrying. The selected weapon is whichever icon sits at local
		// x 7.82.
		if (player0.GetButtonDown("Attack") && !GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") && !GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
			if (bk_icon_NG.transform.localPosition.x==7.82f) {
				if (AttackNG2frag) {
					return;
				}
				// The slash renderer is on from 0.033 s to 0.4 s after the first swing, and ATfrag
				// is still 1 then. A press in that window therefore queues the second slash
				// instead of starting a new first one.
				if (slashRend.enabled) {
					if (GlobalSetScript.joutaiList.Contains("powUP_NG") || GlobalSetScript.joutaiList.Contains("shisyou_PC")) {
						AttackNG2frag=true;
						return;
					}
				}
				if (ATfrag>=1) {return;}
				attackMotionNG();
			} else if (bk_icon_MT.transform.localPosition.x==7.82f) {
				if (ATfrag>=1) {return;}
				attackMotionMT();
			} else if (bk_icon_KG.transform.localPosition.x==7.82f) {
				if (ATfrag>=1) {return;}
				if (rendaBoushiFrag) {
					return;
				}
				attackMotionKG();
			}
		}

		// Cycles NG to MT to KG to NG by moving the icons so that the next one takes the 7.82
		// slot. While mato_1 exists the press only resets the idle value, and ATfrag 3 or 5 blocks
		// it, but a swap during an ordinary attack (ATfrag 1) is allowed.
		if (player0.GetButtonDown("changeWeapon")) {
			if (GameObject.Find("mato_1")==null) {
				if (ATfrag!=3 && ATfrag!=5) {
					GlobalSetScript.playSE_system(SE_bukichen, 0.6f);
					if (bk_icon_NG.transform.localPosition.x==7.82f) {
						bk_icon_NG.transform.localPosition=new Vector3(11.33f,-0.375f,0);
						bk_icon_MT.transform.localPosition=new Vector3(7.82f,-0.375f,0);
						bk_icon_KG.transform.localPosition=new Vector3(12.05f,-0.375f,0);
					} else if (bk_icon_MT.transform.localPosition.x==7.82f) {
						bk_icon_NG.transform.localPosition=new Vector3(11.33f,-0.375f,0);
						bk_icon_MT.transform.localPosition=new Vector3(11.69f,-0.375f,0);
						bk_icon_KG.transform.localPosition=new Vector3(7.82f,-0.375f,0);
					} else if (bk_icon_KG.transform.localPosition.x==7.82f) {
						bk_icon_NG.transform.localPosition=new Vector3(7.82f,-0.375f,0);
						bk_icon_MT.transform.localPosition=new Vector3(11.69f,-0.375f,0);
						bk_icon_KG.transform.localPosition=new Vector3(12.05f,-0.375f,0);
					}
				}
			} else {
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
					animator.SetInteger("nowKey", 10);
				} else {
					animator.SetInteger("nowKey", 0);
				}
			}
		}

		// Everything below is movement only, so during an attack or turn nowKey keeps its last
		// value.
		if (ATfrag>=1) {return;}

		// In soutaiIDOU mode, pulling back on the Vertical axis selects backing (2, or 12
		// carrying) before the stick axes are read.
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			if (player0.GetAxis("Vertical")<0) {
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
					animator.SetInteger("nowKey", 12);
				} else {
					animator.SetInteger("nowKey", 2);
				}
				return;
			}
		}

		if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			if (player0.GetAxis("Horizontal")!=0 || player0.GetAxis("Vertical")!=0) {
				// Dead zone: a nonzero input with both components under 0.1 counts as idle. For
				// example (0.05, -0.08) gives 0; input that is exactly zero falls through to the
				// next block, which also yields 0 or 10.
				if (Mathf.Abs(player0.GetAxis("Horizontal"))<0.1f && Mathf.Abs(player0.GetAxis("Vertical"))<0.1f) {
					if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
						animator.SetInteger("nowKey", 10);
					} else {
						animator.SetInteger("nowKey", 0);
					}
					return;
				}
			}
		} else {
			if (player0.GetAxis("Horizontal_stick")!=0 || player0.GetAxis("Vertical_stick")!=0) {
				if (Mathf.Abs(player0.GetAxis("Horizontal_stick"))<0.1f && Mathf.Abs(player0.GetAxis("Vertical_stick"))<0.1f) {
					if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
						animator.SetInteger("nowKey", 10);
					} else {
						animator.SetInteger("nowKey", 0);
					}
					return;
				}
			}
		}

		// Outside soutaiIDOU the values are: 1 walk forward, 5 forward with Run/Turn held, 2 back,
		// 3 and 4 left and right; while carrying they are 10, 11 and 12.
		if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			if (player0.GetAxis("Vertical")==0) {
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
					if (player0.GetAxis("Horizontal")==0) {
						animator.SetInteger("nowKey", 10);
					} else if (player0.GetAxis("Horizontal")<0) {
						animator.SetInteger("nowKey", 11);
					} else if (player0.GetAxis("Horizontal")>0) {
						animator.SetInteger("nowKey", 12);
					}
				} else {
					if (player0.GetAxis("Horizontal")==0) {
						animator.SetInteger("nowKey", 0);
					} else if (player0.GetAxis("Horizontal")<0) {
						animator.SetInteger("nowKey", 3);
					} else if (player0.GetAxis("Horizontal")>0) {
						animator.SetInteger("nowKey", 4);
					}
				}
			} else if (player0.GetAxis("Vertical")>0) {
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
					animator.SetInteger("nowKey", 11);
				} else {
					if (!player0.GetButton("Run/Turn")) {
						animator.SetInteger("nowKey", 1);
					} else {
						animator.SetInteger("nowKey", 5);
					}
				}
			} else if (player0.GetAxis("Vertical")<0) {
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
					animator.SetInteger("nowKey", 12);
				} else {
					// Releasing Run/Turn while backing starts the 180-degree turn instead of
					// setting the backing value.
					if (player0.GetButtonUp("Run/Turn")) {
						turn180motion();
					} else {
						animator.SetInteger("nowKey", 2);
					}
				}
			}
		} else {
			// In soutaiIDOU mode any nonzero stick direction gives walk 1 or run 5 when not
			// carrying, and only 10 or 11 while carrying.
			if (player0.GetAxis("Vertical_stick")==0) {
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
					if (player0.GetAxis("Horizontal_stick")==0) {
						animator.SetInteger("nowKey", 10);
					} else if (player0.GetAxis("Horizontal_stick")<0) {
						animator.SetInteger("nowKey", 11);
					} else if (player0.GetAxis("Horizontal_stick")>0) {
						animator.SetInteger("nowKey", 11);
					}
				} else {
					if (player0.GetAxis("Horizontal_stick")==0) {
						animator.SetInteger("nowKey", 0);
					} else if (player0.GetAxis("Horizontal_stick")<0) {
						if (!player0.GetButton("Run/Turn")) {
							animator.SetInteger("nowKey", 1);
						} else {
							animator.SetInteger("nowKey", 5);
						}
					} else if (player0.GetAxis("Horizontal_stick")>0) {
						if (!player0.GetButton("Run/Turn")) {
							animator.SetInteger("nowKey", 1);
						} else {
							animator.SetInteger("nowKey", 5);
						}
					}
				}
			} else if (player0.GetAxis("Vertical_stick")>0) {
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
					animator.SetInteger("nowKey", 11);
				} else {
					if (!player0.GetButton("Run/Turn")) {
						animator.SetInteger("nowKey", 1);
					} else {
						animator.SetInteger("nowKey", 5);
					}
				}
			} else if (player0.GetAxis("Vertical_stick")<0) {
				if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
					animator.SetInteger("nowKey", 11);
				} else {
					if (!player0.GetButton("Run/Turn")) {
						animator.SetInteger("nowKey", 1);
					} else {
						animator.SetInteger("nowKey", 5);
					}
				}
			}
		}
	}

	/// <summary>
	/// Timeline from the press: at 0.033 s the slash and its collider appear and the UV scroll
	/// starts; at 0.4 s they hide and the second slash may be chained; at 0.8 s the effect is moved
	/// away and ATfrag clearing is attempted. If Attack or changeWeapon is still held then,
	/// LateUpdate clears ATfrag when the button is released.
	/// </summary>
	void attackMotionNG() {
		ATfrag = 1;
		playSE_pc2("OFF", SE_NG1, 0.85f);
		animator.SetTrigger("goAttackNG");
		ef_slash.transform.position = transform.position;
		ef_slash.transform.eulerAngles = transform.eulerAngles + new Vector3(-90f, 0, 0);
		// Resets the scroll so each swing starts its strip from the first frame.
		slashRend.material.mainTextureOffset=Vector2.zero;
		Invoke("efSLYuukou", 0.033f);
		Invoke("efSLModosu1", 0.4f);
		Invoke("efSLModosu2", 0.8f);
		Invoke("ATfragModosu", 0.8f);
	}

	void efSLYuukou() {
		slashRend.enabled=true;
		InvokeRepeating("InvRepSlash", 0.033f, 0.033f);
		slashCollide.enabled=true;
	}

	void InvRepSlash() {
		float UVOffset;
		UVOffset=0.0909f;

		// Adds 0.0909 each 33 ms tick until x reaches 1.0. After 11 ticks x is 0.9999, so a 12th
		// tick takes it to about 1.09, and scrolling then stops.
		if (slashRend.material.mainTextureOffset.x<1.0f) {
			slashRend.material.mainTextureOffset+=new Vector2(UVOffset, 0);
		}
	}

	void efSLModosu1() {
		slashRend.enabled=false;
		slashCollide.enabled=false;
		CancelInvoke("InvRepSlash");

		// The second slash starts here at 0.4 s. The first chain's ATfragModosu at 0.8 s then
		// returns early because the flag is still set, so the second chain's call at 0.866 s after
		// its own start is the one that clears ATfrag.
		if (AttackNG2frag) {
			attackMotionNGSec();
		}
	}

	void efSLModosu2() {
		ef_slash.transform.position = new Vector3(0, 100f, 0);
	}

	/// <summary>
	/// All delays here count from the 0.4 s chain point, so the second slash is hidden at about
	/// 0.766 s and the flag is cleared at about 1.066 s after the first press.
	/// </summary>
	void attackMotionNGSec() {
		ATfrag = 1;
		playSE_pc2("OFF", SE_NG2, 0.85f);
		animator.SetTrigger("goAttackNGsec");
		ef_slash2.transform.position = transform.position;
		ef_slash2.transform.eulerAngles = transform.eulerAngles + new Vector3(-90f, 0, 0);
		slash2Rend.material.mainTextureOffset=Vector2.zero;
		Invoke("efSL2Yuukou", 0.1f);
		Invoke("efSL2Modosu1", 0.366f);
		Invoke("efSL2Modosu2", 0.666f);
		Invoke("ATfragModosu", 0.866f);
	}

	void efSL2Yuukou() {
		slash2Rend.enabled=true;
		InvokeRepeating("InvRepSlash2", 0.033f, 0.033f);
		slash2Collide.enabled=true;
	}

	void InvRepSlash2() {
		float UVOffset;
		// Steps of 1/8: eight ticks reach exactly 1.0, after which the check stops any further
		// steps.
		UVOffset=1.0f/8.0f;

		if (slash2Rend.material.mainTextureOffset.x<1.0f) {
			slash2Rend.material.mainTextureOffset+=new Vector2(UVOffset, 0);
		}
	}

	void efSL2Modosu1() {
		slash2Rend.enabled=false;
		slash2Collide.enabled=false;
		CancelInvoke("InvRepSlash2");
	}

	void efSL2Modosu2() {
		AttackNG2frag=false;
		ef_slash2.transform.position = new Vector3(0, 100f, 0);
	}

	/// <summary>
	/// Energy gate on paramList[1]: it must exceed 8 with powUP_MT or shisyou_PC, otherwise 23. The
	/// later drain is 13 or 25. The attack is also refused while a bomb is still out.
	/// </summary>
	void attackMotionMT() {
		if (GlobalSetScript.joutaiList.Contains("powUP_MT") || GlobalSetScript.joutaiList.Contains("shisyou_PC")) {
			if (GlobalSetScript.paramList[1]<=8) {return;}
		} else {
			if (GlobalSetScript.paramList[1]<=23) {return;}
		}
		if (MTfrag) {return;}
		if (ef_bomb.transform.position!=new Vector3(0, 100f, 0)) {return;}

		// Timeline: the bomb appears at 0.566 s, MTfrag clears at 1.1 s, ATfrag at 1.133 s, and
		// the bomb is moved away at 1.766 s. A new bomb cannot start before then because of the
		// position check above.
		ATfrag = 1;
		playSE_pc2("OFF", SE_swing, 0.85f);
		MTfrag=true;
		animator.SetTrigger("goAttackMT");
		Invoke("efMTstart", 0.566f);
		Invoke("MTfragModosu1", 1.1f);
		Invoke("MTfragModosu2", 1.133f);
		Invoke("efMTModosu", 1.766f);
	}

	void efMTstart() {
		// If ATfrag reached 7 or more during the windup, no bomb, sound or energy cost happens;
		// the later flag resets still run.
		if (ATfrag>=7) {return;}
		playSE_pc2("OFF", SE_MT, 0.85f);
		GameObject MTattack = (GameObject)Instantiate(PT_MTattack_prfb) as GameObject;
		MTattack.name = PT_MTattack_prfb.name;
		MTattack.transform.position = transform.position;
		MTattack.transform.eulerAngles = transform.eulerAngles + new Vector3(-90f, 0f, 0f);
		// Both offsets use world axes: the prefab is moved 0.7 down on world Y, and the bomb below
		// is moved 0.7 along world Z, whatever way the character faces.
		MTattack.transform.Translate(0f, -0.7f, 0f, Space.World);
		// With Rift_ON the prefab instance and the bomb become children of the character and
		// follow it; efMTModosu detaches the bomb only if Rift_ON is still present then.
		if (GlobalSetScript.joutaiList.Contains("Rift_ON")) {
			MTattack.transform.parent=transform;
		}
		ef_bomb.transform.position = transform.position;
		ef_bomb.transform.eulerAngles = transform.eulerAngles;
		ef_bomb.transform.Translate(0f, 0f, 0.7f, Space.World);
		if (GlobalSetScript.joutaiList.Contains("powUP_MT") || GlobalSetScript.joutaiList.Contains("shisyou_PC")) {
			ef_bomb.transform.localScale=new Vector3(1.3f, 1f, 1.3f);
		} else {
			ef_bomb.transform.localScale=new Vector3(1.1f, 1f, 1.1f);
		}
		if (GlobalSetScript.joutaiList.Contains("Rift_ON")) {
			ef_bomb.transform.parent=transform;
		}
		// sharedMaterial is the asset material, so this color and the fade below apply to every
		// renderer that uses it.
		BombsRend.sharedMaterial.color=new Color(0.27f, 0.27f, 0.27f, 1);
		InvokeRepeating("InvRepEffectMT", 0.01f, 0.04f);
		animBomb.Play();
		if (GlobalSetScript.joutaiList.Contains("powUP_MT") || GlobalSetScript.joutaiList.Contains("shisyou_PC")) {
			ParamScript.paraMove(1, -13,"bar_green");
		} else {
			ParamScript.paraMove(1, -25,"bar_green");
		}
	}

	void InvRepEffectMT() {
		if (BombsRend.sharedMaterial.color.a>0) {
			// Each 0.04 s tick lowers alpha by 0.04, so from 1 it reaches 0 after about 25 ticks
			// (about 1 s); the else branch then holds it at 0.
			BombsRend.sharedMaterial.color+=new Color(0.27f, 0.27f, 0.27f, -0.04f);
		} else {
			BombsRend.sharedMaterial.color=new Color(0.27f, 0.27f, 0.27f, 0);
		}
	}

	void MTfragModosu1() {
		MTfrag=false;
	}

	void MTfragModosu2() {
		// Leaves ATfrag alone once it is 7 or more, so that value is not overwritten with 0.
		if (ATfrag>=7) {return;}
		ATfrag=0;
	}

	/// <summary>
	/// Runs 1.766 s after a bomb attack and is public, so other scripts can also hide the bomb
	/// early.
	/// </summary>
	public void efMTModosu() {
		if (GlobalSetScript.joutaiList.Contains("Rift_ON")) {
			ef_bomb.transform.parent=null;
		}
		ef_bomb.transform.position = new Vector3(0, 100f, 0);
		ef_bomb.transform.eulerAngles = new Vector3(0, 0, 0);
		ef_bomb.transform.localScale=new Vector3(1f, 1f, 1f);
		CancelInvoke("InvRepEffectMT");
	}

	void attackMotionKG() {
		// Requires paramList[1] above 0. With powUP_KG or shisyou_PC the mirror appears at 0.266 s
		// and the hold check runs at 0.8 s; otherwise at 0.366 s and 0.9 s.
		if (GlobalSetScript.paramList[1]<=0) {return;}
		rendaBoushiFrag=true;
		ATfrag = 1;
		playSE_pc2("OFF", SE_KGst, 0.85f);
		KGfrag=1;
		if (GlobalSetScript.joutaiList.Contains("powUP_KG") || GlobalSetScript.joutaiList.Contains("shisyou_PC")) {
			animator.SetTrigger("goAttackKG1_fs");
			Invoke("efKGstart", 0.266f);
			Invoke("efKGModosuYN", 0.8f);
		} else {
			animator.SetTrigger("goAttackKG1");
			Invoke("efKGstart", 0.366f);
			Invoke("efKGModosuYN", 0.9f);
		}
	}

	void efKGstart() {
		if (ATfrag>=7) {return;}
		// "ON" loops SE_KG on audioS2 until efKGModosu stops that source.
		playSE_pc2("ON", SE_KG, 0.85f);
		animator.SetTrigger("goAttackKG2");
		ef_kagami.transform.position = transform.position;
		ef_kagami.transform.eulerAngles = transform.eulerAngles + new Vector3(-90f, 0, 0);
		// Parenting keeps the mirror attached to the character while the button is held.
		ef_kagami.transform.parent=transform;
		KGfrag=2;
		EFkagamiMat.mainTextureOffset=Vector2.zero;
		InvokeRepeating("InvRepEffectKG", 0.01f, 0.033f);
		InvokeRepeating("InvRepParamKG", 0.01f, 0.1f);
	}

	void InvRepEffectKG() {
		float UVOffset=0.125f;
		// Scrolls V by 0.125 every 33 ms with no cap, and cancels itself once KGfrag leaves 2 or
		// ATfrag reaches 7.
		if (KGfrag==2 && ATfrag<7) {
			EFkagamiMat.mainTextureOffset+=new Vector2(0, UVOffset);
		} else {
			CancelInvoke("InvRepEffectKG");
		}
	}

	/// <summary>
	/// Every 0.1 s drains 1 with powUP_KG or shisyou_PC, otherwise 2, which is 10 or 20 per second.
	/// Events stop it outright; when paramList[1] is empty it stops and retracts the mirror through
	/// efKGModosuYN.
	/// </summary>
	void InvRepParamKG() {
		if (GlobalSetScript.EVcamfrag>=1) {
			CancelInvoke("InvRepParamKG");
			return;
		}
		if (KGfrag==2 && ATfrag<7) {
			if (GlobalSetScript.paramList[1]>0) {
				if (GlobalSetScript.joutaiList.Contains("powUP_KG") || GlobalSetScript.joutaiList.Contains("shisyou_PC")) {
					ParamScript.paraMove(1,-1,"bar_green");
				} else {
					ParamScript.paraMove(1,-2,"bar_green");
				}
			} else {
				CancelInvoke("InvRepParamKG");
				efKGModosuYN();
			}
		}
	}

	/// <summary>
	/// If the mirror is already away (for example efKGstart was skipped), it only resets. If the
	/// mirror is out and Attack is released or energy is gone, it retracts. Otherwise the mirror
	/// stays, and a later Attack release (through LateUpdate and ATfragModosu) or the drain running
	/// out ends it.
	/// </summary>
	void efKGModosuYN() {
		if (ef_kagami.transform.position==new Vector3(0, 100f, 0)) {
			KGfrag=0;
			ATfragModosu();
		} else {
			if (!player0.GetButton("Attack")) {
				efKGModosu();
			} else {
				if (GlobalSetScript.paramList[1]<=0) {
					efKGModosu();
				}
			}
		}
	}

	/// <summary>
	/// KGfrag 1 marks the 0.333 s retract so LateUpdate ignores releases meanwhile; kgModosu then
	/// clears ATfrag and the repeat-press block.
	/// </summary>
	public void efKGModosu() {
		audioS2.Stop();
		animator.SetTrigger("goAttackKG3");
		ef_kagami.transform.parent=null;
		ef_kagami.transform.position = new Vector3(0, 100f, 0);
		KGfrag=1;
		CancelInvoke("InvRepEffectKG");
		CancelInvoke("InvRepParamKG");
		Invoke("kgModosu", 0.333f);
	}

	void kgModosu() {
		KGfrag=0;
		ATfragModosu();
		rendaBoushiModosu();
	}

	public void rendaBoushiModosu() {
		rendaBoushiFrag=false;
	}

	/// <summary>
	/// Clears ATfrag only when Attack and changeWeapon are both up. If the mirror is still out, it
	/// routes to efKGModosuYN instead, which is how releasing Attack retracts the mirror.
	/// </summary>
	void ATfragModosu() {
		if (AttackNG2frag) {return;}
		if (!player0.GetButton("Attack") && !player0.GetButton("changeWeapon")) {
			if (ef_kagami.transform.position!=new Vector3(0, 100f, 0)) {
				efKGModosuYN();
			} else {
				ATfrag = 0;
			}
		}
	}

	/// <summary>
	/// Button releases count here only when no slash, bomb or mirror retract is active and no
	/// event, turn (2) or state 3 or 7 applies. This is how ATfrag clears after a timed reset found
	/// a button still held.
	/// </summary>
	void LateUpdate () {
		if (ef_slash.transform.position!=new Vector3(0, 100f, 0)) {return;}
		if (ef_slash2.transform.position!=new Vector3(0, 100f, 0)) {return;}
		if (MTfrag) {return;}
		if (ef_bomb.transform.position!=new Vector3(0, 100f, 0)) {return;}
		if (KGfrag==1) {return;}
		if (GlobalSetScript.EVcamfrag>=1) {return;}
		if (ATfrag==2) {return;}
		if (ATfrag==3) {return;}
		if (ATfrag==7) {return;}
		if (GlobalSetScript.joutaiList.Contains("hashigo_Up")) {return;}

		if (player0.GetButtonUp("changeWeapon")) {
			ATfragModosu();
		}

		if (player0.GetButtonUp("Attack")) {
			ATfragModosu();
		}

		if (player0.GetButtonUp("FirstPersonViewing")) {
			ATfragModosu();
		}

		if (player0.GetButtonUp("Vertical")) {
			ATfragModosu();
			if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
				animator.SetInteger("nowKey", 10);
			} else {
				animator.SetInteger("nowKey", 0);
			}
			// SendMessage goes to every component on this GameObject that has a guardModosu2
			// method.
			SendMessage("guardModosu2");
		}

		if (player0.GetButtonUp("Horizontal")) {
			ATfragModosu();
			if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {
				animator.SetInteger("nowKey", 10);
			} else {
				animator.SetInteger("nowKey", 0);
			}
		}
	}

	void turn180motion() {
		// Outside Tutorial_Fix the turn is refused while mato_4 sits at this exact position.
		if (!GlobalSetScript.joutaiList.Contains("Tutorial_Fix")) {
			if (GameObject.Find("mato_4").transform.position==new Vector3(-8.802f, -1.343f, 1.932f)) {
				return;
			}
		}
		// ATfrag 2 makes FixedUpdate rotate at 450 degrees per second for 0.4 s, which is 180
		// degrees; Invoke and the physics step use different timing, so the total can be slightly
		// off.
		ATfrag=2;
		animator.Play("turn180");
		Invoke("turnBackEnd", 0.4f);
	}

	void FixedUpdate () {
		if (ATfrag==2) {
			transform.Rotate(0f, 450f * Time.deltaTime, 0f);
			return;
		}
	}

	void turnBackEnd () {
		ATfrag=0;
		// Under crickCanNot, each turn adds sukimaTime for 1 s and then notifies camTempLegacy.
		// While sukimaTime is present, further turns do not add another timer.
		if (GlobalSetScript.joutaiList.Contains("crickCanNot")) {
			if (GlobalSetScript.joutaiList.Contains("sukimaTime")) {return;}
			GlobalSetScript.joutaiList.Add("sukimaTime");
			Invoke("ToCrikCan", 1f);
		}
	}

	void ToCrikCan () {
		GlobalSetScript.joutaiList.Remove("sukimaTime");
		GameObject.Find("camTempLegacy").SendMessage("RTEV_Tutorial_crickCan");
	}

	IEnumerator setTimeOut() {
		while (true) {
			// Random.Range with int arguments excludes the maximum, so the wait is 10 to 16 whole
			// seconds. The check uses Unity's legacy Input rather than Rewired.
			int kankaku=Random.Range(10,17);
			yield return new WaitForSeconds(kankaku);
			if (!Input.anyKey) {
				machiMotion();
			}
		}
	}

	void machiMotion () {
		if (fadePanel.color.a!=0) {return;}
		if (GlobalSetScript.EVcamfrag>=1) {return;}
		if (ATfrag>=1) {return;}
		if (player0.GetButton("FirstPersonViewing")) {return;}
		if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi")) {return;}

		// Triggers only when the base layer is not already in machi, so an idle motion already
		// playing is not restarted.
		if (animator.GetCurrentAnimatorStateInfo(0).fullPathHash!=Animator.StringToHash("Base Layer.machi")) {
			animator.SetTrigger ("goMachi");
		}
	}

	/// <summary>
	/// Modes: "Stop" stops audioS1; "ON" replaces the clip and loops it; "OFF" plays a one-shot
	/// over whatever is playing without changing the clip; "NoLayer" replaces the clip and plays it
	/// once. Any other string does nothing. playSE_pc2 behaves the same on this object's own
	/// AudioSource.
	/// </summary>
	public void playSE_pc1 (string loopOnOff, AudioClip SEname, float onryou) {
		switch (loopOnOff) {
		case "Stop":
			audioS1.Stop();
			break;
		case "ON":
			audioS1.loop=true;
			audioS1.clip=SEname;
			audioS1.volume=onryou;
			audioS1.Play();
			break;
		case "OFF":
			audioS1.loop=false;
			audioS1.PlayOneShot(SEname, onryou);
			break;
		case "NoLayer":
			audioS1.loop=false;
			audioS1.clip=SEname;
			audioS1.volume=onryou;
			audioS1.Play();
			break;
		}
	}

	public void playSE_pc2 (string loopOnOff, AudioClip SEname, float onryou) {
		switch (loopOnOff) {
		case "Stop":
			audioS2.Stop();
			break;
		case "ON":
			audioS2.loop=true;
			audioS2.clip=SEname;
			audioS2.volume=onryou;
			audioS2.Play();
			break;
		case "OFF":
			audioS2.loop=false;
			audioS2.PlayOneShot(SEname, onryou);
			break;
		case "NoLayer":
			audioS2.loop=false;
			audioS2.clip=SEname;
			audioS2.volume=onryou;
			audioS2.Play();
			break;
		}
	}

	public void SEpc1_fadeOUT (float keisu) {
		StartCoroutine("CorSEpc1_fadeOUT", keisu);
	}

	/// <summary>
	/// Lowers volume by keisu each physics step, then sets it to exactly 0. For example, from 0.85
	/// with keisu 0.05 it takes 17 steps; at 50 steps per second that is about 0.34 s.
	/// </summary>
	IEnumerator CorSEpc1_fadeOUT (float keisu) {
		while (audioS1.volume>0) {
			audioS1.volume-=keisu;
			yield return new WaitForFixedUpdate();
		}
		audioS1.volume=0;
	}
}
