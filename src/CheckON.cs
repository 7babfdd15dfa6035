using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using Rewired;

public class CheckON : MonoBehaviour
{
	/// <summary>
	/// Holds the namae of the object from the last successful close check, or nothing. itemhyouji,
	/// panelhyouji and panelKesu return early while it is empty, so it gates the icon and panel
	/// follow-ups.
	/// </summary>
	public List<string> crickMDList;

	/// <summary>
	/// Shared game state on this same GameObject (joutaiList string flags, EVcamfrag, LangN,
	/// JimaeFrag, itemUDList, itemFrag), read and written throughout this class.
	/// </summary>
	private GlobalSet GlobalSetScript;
	private NowCam NowCamScript;
	private Fade FadeScript;

	private GameObject message;
	private Text messageText;
	private GameObject PC;
	private PCmotion PCmotionScript;
	private PCmove PCmoveScript;
	/// <summary>
	/// Copied from PCmove on each check; compared with a square's yuka field and with "Mori_yuka01"
	/// for the bridge text.
	/// </summary>
	private string bokoName;
	/// <summary>
	/// Result of the latest raycast. YesNo, clea, openYN and kk_PreJudge read it later, which holds
	/// because LateUpdate stops raycasting while EVcamfrag is 1.
	/// </summary>
	private RaycastHit hit;
	/// <summary>
	/// Distance from the PC to the checked object, measured at check time; panelhyouji reuses it
	/// for the 5-unit board rule.
	/// </summary>
	private float distPH;

	/// <summary>
	/// Properties of the last checked object. Every follow-up method reads its category, namae,
	/// bun1, bun2, panelName and other fields, so it must stay the same object between the check
	/// and the reply.
	/// </summary>
	private SetPropaty SetPropatyScript;
	private Animator animator;
	private List<string> scenarios;
	private string sceneName;
	private RawImage icnPanel;
	/// <summary>
	/// Texture most recently loaded into icnPanel; iconKesu and iconKesuOther pass it to
	/// Resources.UnloadAsset.
	/// </summary>
	private Texture nowIconTex;
	private RawImage objPanel;
	/// <summary>
	/// Texture most recently loaded into objPanel, unloaded by panelKesu and nafudaKesu;
	/// PanelFadeIN also reads its name to pick the panel size.
	/// </summary>
	private Texture nowPanelTex;
	private RawImage otherPanel;
	/// <summary>
	/// Texture most recently loaded into otherPanel; otherKesu reads its name to choose the
	/// follow-up image before unloading it.
	/// </summary>
	public Texture nowOtherTex;
	/// <summary>
	/// Its alpha is tested in LateUpdate, and any value other than 0 blocks checking.
	/// </summary>
	private Image fadePanel;

	private Obj_kouka Obj_koukaScript;

	private Image Btn_Yes;
	private Image Btn_No;
	private Image Btn_Close;
	private GameObject bar_boss;
	private Vector3 barBossPos;

	private GameObject BGM_Looper;
	private GameObject Event_SE2;
	private eventSE eventSE2Script;
	public AudioClip SE_crick;
	public AudioClip SE_Ppanel;
	public AudioClip SE_manual;
	public AudioClip SE_pageNext;
	public AudioClip SE_doorGata;
	/// <summary>
	/// Method name taken from kouka for the movement categories; GoToBasyoIdou calls it on this
	/// GameObject through SendMessage after the player confirms.
	/// </summary>
	string doorKouka;
	/// <summary>
	/// Language-specific piece of setsumei picked by LangN for the door and ladder text.
	/// </summary>
	string doorSetsu;
	string hashigoSetsu;
	string hashigoColSetsu;

	/// <summary>
	/// Used instead of the mouse position when GlobalSet.JimaeFrag is true, both for the bounds
	/// test and for the ray.
	/// </summary>
	GameObject CursorUI;
	Ray ray;
	/// <summary>
	/// Rewired player 0; the CheckObject and FirstPersonViewing actions are read from it.
	/// </summary>
	Rewired.Player player0;




	/// <summary>
	/// Caches scene objects by name. GameObject.Find returns only active objects, so each named
	/// object must exist and be active when this runs or the GetComponent calls that follow fail.
	/// </summary>
	void Start()
	{
		player0 = ReInput.players.GetPlayer(0);

		crickMDList = new List<string> { };
		GlobalSetScript = GetComponent<GlobalSet>();
		NowCamScript = GetComponent<NowCam>();
		FadeScript = GetComponent<Fade>();

		message = GameObject.Find("message");
		messageText = message.GetComponent<Text>();
		PC = GameObject.Find("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();
		PCmoveScript = PC.GetComponent<PCmove>();
		animator = PC.GetComponent<Animator>();
		// The Message component's scenarios list, kept by reference so that iconKesu can clear it.
		scenarios = message.GetComponent<Message>().scenarios;
		sceneName = SceneManager.GetActiveScene().name;

		icnPanel = GameObject.Find("icnPanel").GetComponent<RawImage>();
		// All three panels start fully transparent; the fade coroutines raise alpha from here.
		icnPanel.color = new Color(1f, 1f, 1f, 0f);
		objPanel = GameObject.Find("objPanel").GetComponent<RawImage>();
		objPanel.color = new Color(1f, 1f, 1f, 0f);
		otherPanel = GameObject.Find("otherPanel").GetComponent<RawImage>();
		otherPanel.color = new Color(1f, 1f, 1f, 0f);

		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();

		Obj_koukaScript = GetComponent<Obj_kouka>();

		Btn_Yes = GameObject.Find("Btn_Yes").GetComponent<Image>();
		Btn_No = GameObject.Find("Btn_No").GetComponent<Image>();
		Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();
		bar_boss = GameObject.Find("bar_boss");
		barBossPos = bar_boss.transform.position;
		// bar_boss starts at y -6.1. YesNo and ManualClose raise it to -5.45 and opening a manual
		// lowers it back, each switching only from the exact other value.
		barBossPos.y = -6.1f;
		bar_boss.transform.position = barBossPos;

		BGM_Looper = GameObject.Find("BGM_Looper");
		Event_SE2 = GameObject.Find("Event_SE2");
		eventSE2Script = Event_SE2.GetComponent<eventSE>();

		GameObject Canvas1 = GameObject.Find("Canvas1");
		// Transform.Find also returns inactive children, unlike GameObject.Find, so CursorUI is
		// reachable even while hidden.
		CursorUI = Canvas1.transform.Find("CursorUI").gameObject;
	}



	/// <summary>
	/// Runs the check once per frame after Update. The guards come first, so a press outside the
	/// allowed area, during a camera event, with text on screen, during a fade or under the
	/// crickCanNot flag does nothing.
	/// </summary>
	void LateUpdate()
	{
		if (!GlobalSetScript.JimaeFrag)
		{
			// The pointer must lie strictly inside fixed fractions of the screen: on a 1280 by 720
			// screen x must be between 92 and 934 pixels and y between about 70 and 704; a point
			// on or beyond an edge returns.
			if (Input.mousePosition.x <= Screen.width * 0.071875f || Input.mousePosition.x >= Screen.width * 0.7296875f)
			{ return; }
			if (Input.mousePosition.y <= Screen.height * 0.0972f || Input.mousePosition.y >= Screen.height * 0.9777f)
			{ return; }
		}
		else
		{
			// Same rectangle tested against CursorUI's position, which is treated as screen pixels
			// here and by ScreenPointToRay below.
			if (CursorUI.transform.position.x <= Screen.width * 0.071875f || CursorUI.transform.position.x >= Screen.width * 0.7296875f)
			{ return; }
			if (CursorUI.transform.position.y <= Screen.height * 0.0972f || CursorUI.transform.position.y >= Screen.height * 0.9777f)
			{ return; }
		}

		// EVcamfrag at 1 or more means a check or event is still in progress; returning here also
		// keeps hit and SetPropatyScript unchanged until that flow ends.
		if (GlobalSetScript.EVcamfrag >= 1) { return; }
		// Any text still in the message box blocks a new check.
		if (messageText.text != string.Empty) { return; }
		if (fadePanel.color.a != 0) { return; }

		if (GlobalSetScript.joutaiList.Contains("crickCanNot")) { return; }





		if (player0.GetButtonDown("CheckObject"))
		{
			// The scene name and the PC references are looked up again on each press, so they
			// follow whatever object named PC is active at that moment.
			sceneName = SceneManager.GetActiveScene().name;
			PC = GameObject.Find("PC");
			PCmotionScript = PC.GetComponent<PCmotion>();
			PCmoveScript = PC.GetComponent<PCmove>();
			animator = PC.GetComponent<Animator>();

			// An ATfrag of 1 or more blocks checking.
			if (PCmotionScript.ATfrag >= 1) { return; }


			if (!GlobalSetScript.JimaeFrag)
			{
				ray = NowCamScript.NowCamera.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
			}
			else
			{
				ray = NowCamScript.NowCamera.GetComponent<Camera>().ScreenPointToRay(CursorUI.transform.position);
			}


			// The raycast has no distance or layer limit. hit is overwritten by whatever is struck
			// first, even an object without SetPropaty, in which case nothing else happens.
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform.GetComponent<SetPropaty>() != null)
				{
					// The lock is taken before any branch. Paths that queue nothing reset it
					// below; the rest leave it at 1 for a later step in this class or elsewhere to
					// reset.
					GlobalSetScript.EVcamfrag = 1;
					GlobalSetScript.playSE_system(SE_crick, 0.6f);

					// Unless the ladder is being climbed, the PC animator is switched: nowKey 10
					// while carrying something, otherwise 0. A carried NPC or ladder gets state 10
					// on its own animator too.
					if (!GlobalSetScript.joutaiList.Contains("hashigo_Up"))
					{
						if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
						{
							animator.SetInteger("nowKey", 10);

							if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi"))
							{
								// Which carried NPC to animate depends on the scene; other scenes
								// animate none.
								switch (sceneName)
								{
									case "Scene_IN":
										GameObject jc = GameObject.Find("jc");
										Animator janim = jc.GetComponent<Animator>();
										janim.SetInteger("jc_Now", 10);
										break;

									case "Scene_Dou":
										GameObject mn = GameObject.Find("mn");
										Animator manim = mn.GetComponent<Animator>();
										manim.SetInteger("mn_Now", 10);
										break;
								}
							}

							if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
							{
								GameObject hsgSkin = GameObject.Find("hsgSkin");
								Animator hsgAnim = hsgSkin.GetComponent<Animator>();
								hsgAnim.SetInteger("hsg_Now", 10);
							}
						}
						else
						{
							animator.SetInteger("nowKey", 0);
						}
					}



					// During a boss bar the check only refuses, and it returns silently while the
					// close button sits above y -360.
					if (GlobalSetScript.joutaiList.Contains("BossBar_ON"))
					{
						if (Btn_Close.rectTransform.localPosition.y > -360f) { return; }

						message.SendMessage("mssr", "今は調べものをしている場合ではない！/This is no time to be playing detective!" + "/現在不是調查的時候！" + "/现在不是调查的时候！");
						return;
					}



					// Distance uses the two transform positions, so it is measured between object
					// origins, not surfaces.
					bokoName = PCmoveScript.bokoName;
					Vector3 playerPos = PC.transform.position;
					Vector3 luggPos = hit.transform.position;
					distPH = Vector3.Distance(playerPos, luggPos);



					SetPropatyScript = hit.transform.GetComponent<SetPropaty>();

					// Dispatch on category. The branches queue text through mssr and, when the
					// target is in range, turn the PC toward it; the answer to any question asked
					// comes later through YesNo.
					switch (SetPropatyScript.category)
					{
						#region アイテムをチェック
						case "item":
							// Cleared before any early message, so a refused or out-of-range item
							// leaves no stale target for itemhyouji.
							crickMDList.Clear();
							// jocyu_Himei or jocyu_Taore blocks checking items, objects, boards,
							// maps and floors alike.
							if (GlobalSetScript.joutaiList.Contains("jocyu_Himei") || GlobalSetScript.joutaiList.Contains("jocyu_Taore"))
							{
								message.SendMessage("mssr", "今は調べものをしている場合ではない！/This is no time to be playing detective!" + "/現在不是調查的時候！" + "/现在不是调查的时候！");
							}
							else if (sceneName == "Scene_Hnr" && !GlobalSetScript.HnrAkari && SetPropatyScript.namae != "key_B")
							{
								message.SendMessage("mssr", "暗すぎてよく見えない…" + "/It's too dark to see anything." + "/太暗了，什麼也看不到…。" + "/太暗了，什麽也看不到…。");
							}
							else
							{
								// Clicking one of the glows ef_hikari1 to ef_hikari6 measures
								// distance to the object its namae names instead of to the glow
								// itself.
								for (int i = 1; i <= 6; i++)
								{
									if (hit.transform.name == "ef_hikari" + i)
									{
										luggPos = GameObject.Find(SetPropatyScript.namae).transform.position;
										distPH = Vector3.Distance(playerPos, luggPos);
									}
								}

								// Reach bands: up to 1.2 can be taken, over 1.2 and under 8 is out
								// of reach, 8 or more is too far. For example 3.0 gives the
								// can't-reach line, and exactly 8 gives the too-far line.
								if (distPH <= 1.2f)
								{
									PC.SendMessage("turnPC", hit.transform.gameObject);
									string temochiName = SetPropatyScript.namae;
									// Recording namae here is what lets itemhyouji show the icon
									// for this target.
									crickMDList.Add(temochiName);

									// bun1 and bun2 equal to "nashi" are skipped, so that value
									// marks an empty line; the take prompt is always queued last.
									if (SetPropatyScript.bun1 != "nashi")
									{
										message.SendMessage("mssr", SetPropatyScript.bun1);
									}
									if (SetPropatyScript.bun2 != "nashi")
									{
										message.SendMessage("mssr", SetPropatyScript.bun2);
									}
									message.SendMessage("mssr", "取りますか？/Take it?" + "/要拾取嗎？" + "/要拾取吗？");
								}
								else if (distPH > 1.2f && distPH < 8)
								{
									message.SendMessage("mssr", "ここからでは手が届かない" + "/I can't reach it from here." + "/從這個位置碰不到。" + "/从这个位置碰不到。");
								}
								else
								{
									message.SendMessage("mssr", "遠くてよく見えない" + "/It's too far away to see clearly." + "/太遠了，看不清楚。" + "/太远了，看不清楚。");
								}
							}
							break;
						#endregion


						#region オブジェクトをチェック
						case "obj":
							crickMDList.Clear();
							if (GlobalSetScript.joutaiList.Contains("jocyu_Himei") || GlobalSetScript.joutaiList.Contains("jocyu_Taore"))
							{
								// These two doors stay checkable during the jocyu_Himei and
								// jocyu_Taore states; every other object stops here.
								if (hit.transform.name != "db_door_1F" && hit.transform.name != "db_door_kia1")
								{
									message.SendMessage("mssr", "今は調べものをしている場合ではない！/This is no time to be playing detective!" + "/現在不是調查的時候！" + "/现在不是调查的时候！");
									break;
								}
							}
							// A separate if rather than else-if, so the two allowed doors still
							// get the darkness test.
							if (sceneName == "Scene_Hnr" && !GlobalSetScript.HnrAkari)
							{
								message.SendMessage("mssr", "暗すぎてよく見えない…" + "/It's too dark to see anything." + "/太暗了，什麼也看不到…。" + "/太暗了，什麽也看不到…。");
							}
							else
							{
								// The ef_hikari3 glow is measured to db_omamori instead.
								if (hit.transform.name == "ef_hikari3")
								{
									luggPos = GameObject.Find("db_omamori").transform.position;
									distPH = Vector3.Distance(playerPos, luggPos);
								}

								if (distPH <= 1.2f)
								{
									PC.SendMessage("turnPC", hit.transform.gameObject);
									string obujectName = SetPropatyScript.namae;
									crickMDList.Add(obujectName);

									if (SetPropatyScript.bun1 != "nashi")
									{
										message.SendMessage("mssr", SetPropatyScript.bun1);
									}
									if (SetPropatyScript.bun2 != "nashi")
									{
										// For the dial panel, bun2 is only shown until
										// kinko_Opened is set.
										if (SetPropatyScript.panelName != "panel_dial")
										{
											message.SendMessage("mssr", SetPropatyScript.bun2);
										}
										else
										{
											if (!GlobalSetScript.joutaiList.Contains("kinko_Opened"))
											{
												message.SendMessage("mssr", SetPropatyScript.bun2);
											}
										}
									}

									// A kouka other than "nashi" runs at once through
									// Obj_kouka.objKouka while the text is still queued.
									if (SetPropatyScript.kouka != "nashi")
									{
										Obj_koukaScript.objKouka(SetPropatyScript.kouka);
									}


									// With no text queued the lock is released here; a kouka alone
									// does not keep it held.
									if (SetPropatyScript.bun1 == "nashi" && SetPropatyScript.bun2 == "nashi")
									{ GlobalSetScript.EVcamfrag = 0; }
								}
								else if (distPH > 1.2f && distPH < 8)
								{
									message.SendMessage("mssr", "ここからでは届かない" + "/I can't reach it from here." + "/這裡碰不到。" + "/这里碰不到。");
								}
								else
								{
									message.SendMessage("mssr", "遠くてよく見えない" + "/It's too far away to see clearly." + "/太遠了，看不清楚。" + "/太远了，看不清楚。");
								}
							}
							break;
						#endregion


						#region 張り札をチェック
						case "harifuda":
							crickMDList.Clear();
							if (GlobalSetScript.joutaiList.Contains("jocyu_Himei") || GlobalSetScript.joutaiList.Contains("jocyu_Taore"))
							{
								message.SendMessage("mssr", "今は調べものをしている場合ではない！/This is no time to be playing detective!" + "/現在不是調查的時候！" + "/现在不是调查的时候！");
							}
							else if (sceneName == "Scene_Hnr" && !GlobalSetScript.HnrAkari)
							{
								message.SendMessage("mssr", "暗すぎてよく見えない…" + "/It's too dark to see anything." + "/太暗了，什麼也看不到…。" + "/太暗了，什麽也看不到…。");
							}
							else
							{
								// Boards use a 5-unit reading range, and panelhyouji repeats the
								// same 5-unit test before showing their panel.
								if (distPH <= 5f)
								{
									PC.SendMessage("turnPC", hit.transform.gameObject);
									string harifudaName = SetPropatyScript.namae;
									crickMDList.Add(harifudaName);

									if (SetPropatyScript.bun1 != "nashi")
									{
										message.SendMessage("mssr", SetPropatyScript.bun1);
									}
									if (SetPropatyScript.bun2 != "nashi")
									{
										message.SendMessage("mssr", SetPropatyScript.bun2);
									}
									

									if (SetPropatyScript.bun1 == "nashi" && SetPropatyScript.bun2 == "nashi")
									{ GlobalSetScript.EVcamfrag = 0; }
								}
								else if (distPH > 5f && distPH < 8)
								{
									message.SendMessage("mssr", "ここからではよく見えない" + "/I can't make it out from here." + "/這裡看不清楚。" + "/这里看不清楚。");
									// Once syukan_OK is set, the far message gets an extra hint to
									// come closer.
									if (GlobalSetScript.joutaiList.Contains("syukan_OK"))
									{
										message.SendMessage("mssr", "もう少し近づいてみよう" + "/Let's get a little closer." + "/再靠近點吧。" + "/再靠近点吧。");
									}
								}
								else
								{
									message.SendMessage("mssr", "遠くてよく見えない" + "/It's too far away to see clearly." + "/太遠了，看不清楚。" + "/太远了，看不清楚。");
								}
							}
							break;
						#endregion


						#region 地図、ジオラマをチェック
						case "map":
							// Map objects other than haruka get text only, with no distance test;
							// haruka instead records namae so panelhyouji can open its panel.
							if (SetPropatyScript.namae != "haruka")
							{
								if (GlobalSetScript.joutaiList.Contains("jocyu_Himei") || GlobalSetScript.joutaiList.Contains("jocyu_Taore"))
								{
									message.SendMessage("mssr", "今は調べものをしている場合ではない！/This is no time to be playing detective!" + "/現在不是調查的時候！" + "/现在不是调查的时候！");
									break;
								}

								if (sceneName == "Scene_Hnr" && !GlobalSetScript.HnrAkari)
								{
									message.SendMessage("mssr", "暗すぎてよく見えない…" + "/It's too dark to see anything." + "/太暗了，什麼也看不到…。" + "/太暗了，什麽也看不到…。");
									break;
								}

								if (SetPropatyScript.bun1 != "nashi")
								{
									// A bun1 beginning with the four characters 吊り橋だ is replaced
									// by fixed bridge text: the two-line version while the PC
									// stands on Mori_yuka01 without Ita_Used, otherwise a short
									// line. The Length test keeps Substring from throwing on
									// shorter text.
									if (SetPropatyScript.bun1.Length >= 4 && SetPropatyScript.bun1.Substring(0, 4) == "吊り橋だ")
									{
										if (bokoName == "Mori_yuka01" && !GlobalSetScript.joutaiList.Contains("Ita_Used"))
										{
											message.SendMessage("mssr", "吊り橋だ。床板が抜けてしまっている…" + "/A suspension bridge. The floorboards are missing." + "/有吊橋，但中間斷掉了…。" + "/有吊桥，但中间断掉了…。");
											message.SendMessage("mssr", "何か、足場代りになりそうな物はないだろうか。" + "/I wonder if there's anything else I could stand on?" + "/不知道有沒有東西能拿來踩。" + "/不知道有没有东西能拿来踩。");
										}
										else
										{
											message.SendMessage("mssr", "吊り橋だ" + "/It's a suspension bridge." + "/有吊橋。" + "/有吊桥。");
										}
									}
									else
									{
										message.SendMessage("mssr", SetPropatyScript.bun1);
									}
								}
								if (SetPropatyScript.bun2 != "nashi")
								{
									message.SendMessage("mssr", SetPropatyScript.bun2);
								}
								
								if (SetPropatyScript.bun1 == "nashi" && SetPropatyScript.bun2 == "nashi")
								{ GlobalSetScript.EVcamfrag = 0; }
							}
							else
							{
								crickMDList.Clear();
								string temochiName = SetPropatyScript.namae;
								crickMDList.Add(temochiName);

								if (SetPropatyScript.bun1 != "nashi")
								{
									message.SendMessage("mssr", SetPropatyScript.bun1);
								}
								if (SetPropatyScript.bun2 != "nashi")
								{
									message.SendMessage("mssr", SetPropatyScript.bun2);
								}
								
								if (SetPropatyScript.bun1 == "nashi" && SetPropatyScript.bun2 == "nashi")
								{ GlobalSetScript.EVcamfrag = 0; }
							}
							break;
						#endregion


						#region 床、柵、障壁、箱をチェック
						// Floor, fence, barrier and box categories share the map logic except the
						// haruka case, and never record a target.
						case "yuka":
						case "kabe_col":
						case "enSetCol":
						case "hakokai":
							if (GlobalSetScript.joutaiList.Contains("jocyu_Himei") || GlobalSetScript.joutaiList.Contains("jocyu_Taore"))
							{
								message.SendMessage("mssr", "今は調べものをしている場合ではない！/This is no time to be playing detective!" + "/現在不是調查的時候！" + "/现在不是调查的时候！");
							}
							else if (sceneName == "Scene_Hnr" && !GlobalSetScript.HnrAkari)
							{
								message.SendMessage("mssr", "暗すぎてよく見えない…" + "/It's too dark to see anything." + "/太暗了，什麼也看不到…。" + "/太暗了，什麽也看不到…。");
							}
							else
							{
								if (SetPropatyScript.bun1 != "nashi")
								{
									if (SetPropatyScript.bun1.Length >= 4 && SetPropatyScript.bun1.Substring(0, 4) == "吊り橋だ")
									{
										if (bokoName == "Mori_yuka01" && !GlobalSetScript.joutaiList.Contains("Ita_Used"))
										{
											message.SendMessage("mssr", "吊り橋だ。床板が抜けてしまっている…" + "/A suspension bridge. The floorboards are missing." + "/有吊橋，但中間斷掉了…。" + "/有吊桥，但中间断掉了…。");
											message.SendMessage("mssr", "何か、足場代りになりそうな物はないだろうか。" + "/I wonder if there's anything else I could stand on?" + "/不知道有沒有東西能拿來踩。" + "/不知道有没有东西能拿来踩。");
										}
										else
										{
											message.SendMessage("mssr", "吊り橋だ" + "/It's a suspension bridge." + "/有吊橋。" + "/有吊桥。");
										}
									}
									else
									{
										message.SendMessage("mssr", SetPropatyScript.bun1);
									}
								}
								if (SetPropatyScript.bun2 != "nashi")
								{
									message.SendMessage("mssr", SetPropatyScript.bun2);
								}
								

								if (SetPropatyScript.bun1 == "nashi" && SetPropatyScript.bun2 == "nashi") { GlobalSetScript.EVcamfrag = 0; }
							}
							break;
						#endregion


						#region 敵势、敵の死体をチェック
						// Enemies and their bodies only show text; no distance, state or darkness
						// test applies.
						case "enemy":
						case "enemyBody":
						case "enemyGB":
						case "enemyGBbody":
							if (SetPropatyScript.bun1 != "nashi")
							{
								message.SendMessage("mssr", SetPropatyScript.bun1);
							}
							if (SetPropatyScript.bun2 != "nashi")
							{
								message.SendMessage("mssr", SetPropatyScript.bun2);
							}

							if (SetPropatyScript.bun1 == "nashi" && SetPropatyScript.bun2 == "nashi")
							{ GlobalSetScript.EVcamfrag = 0; }
							break;
						#endregion


						#region ヒト（NPC）をチェック
						case "npc":
							// NPCs need a distance of 2 or less.
							if (distPH <= 2f)
							{
								GameObject NPCname = hit.transform.gameObject;
								GameObject NPCrootName = NPCname.transform.root.gameObject;
								Transform NPCparent = NPCrootName.transform.parent;

								// The PC only turns when the hit object's topmost ancestor is not
								// the PC itself.
								if (NPCrootName != PC)
								{
									if (NPCparent == null)
									{ PC.SendMessage("turnPC", hit.transform.gameObject); }
									else if (NPCparent.transform.name == sceneName)
									{ PC.SendMessage("turnPC", hit.transform.gameObject); }
								}


								if (SetPropatyScript.bun1 != "nashi")
								{
									message.SendMessage("mssr", SetPropatyScript.bun1);
								}
								if (SetPropatyScript.bun2 != "nashi")
								{
									message.SendMessage("mssr", SetPropatyScript.bun2);
								}

								if (SetPropatyScript.kouka != "nashi")
								{
									Obj_koukaScript.objKouka(SetPropatyScript.kouka);
								}


								// Here kouka also counts, so an NPC with only a kouka keeps the
								// lock held.
								if (SetPropatyScript.bun1 == "nashi" && SetPropatyScript.bun2 == "nashi" && SetPropatyScript.kouka == "nashi")
								{ GlobalSetScript.EVcamfrag = 0; }
							}
							else
							{
								message.SendMessage("mssr", "ここからでは届かない" + "/I can't reach it from here." + "/這裡碰不到。" + "/这里碰不到。");
							}
							break;
						#endregion


						#region 地面をチェック
						case "square":
							crickMDList.Clear();
							// A square only responds while the PC stands on the floor its yuka
							// field names.
							if (bokoName == SetPropatyScript.yuka)
							{
								GameObject NPCname = hit.transform.gameObject;
								GameObject NPCrootName = NPCname.transform.root.gameObject;
								// Turn target: the hit object when its root is named after the
								// active scene, otherwise the root itself, since a root has no
								// parent.
								if (NPCrootName == null)
								{ PC.SendMessage("turnPC", hit.transform.gameObject); }
								else if (NPCrootName.transform.name == sceneName)
								{ PC.SendMessage("turnPC", hit.transform.gameObject); }
								else
								{
									Transform NPCparent = NPCrootName.transform.parent;

									if (NPCparent == null)
									{ PC.SendMessage("turnPC", NPCrootName.transform.gameObject); }
									else if (SetPropatyScript.bun2.Length >= 15 && SetPropatyScript.bun2.Substring(0, 15) == "何故か真横を向いてしまっている")
									{ PC.SendMessage("turnPC", NPCparent.transform.gameObject); }
								}


								string squareName = SetPropatyScript.namae;
								crickMDList.Add(squareName);

								if (SetPropatyScript.bun1 != "nashi")
								{
									message.SendMessage("mssr", SetPropatyScript.bun1);
								}
								if (SetPropatyScript.bun2 != "nashi")
								{
									message.SendMessage("mssr", SetPropatyScript.bun2);
								}

								if (SetPropatyScript.kouka != "nashi")
								{
									Obj_koukaScript.objKouka(SetPropatyScript.kouka);
								}


								if (SetPropatyScript.bun1 == "nashi" && SetPropatyScript.bun2 == "nashi" && SetPropatyScript.kouka == "nashi")
								{ GlobalSetScript.EVcamfrag = 0; }
							}
							else
							{
								message.SendMessage("mssr", "ここからでは届かない" + "/I can't reach it from here." + "/這裡碰不到。" + "/这里碰不到。");
							}
							break;
						#endregion


						#region 扉、ハシゴ、出口、入口をチェック
						case "door":
							crickMDList.Clear();
							// kouka is kept in doorKouka for GoToBasyoIdou.
							doorKouka = SetPropatyScript.kouka;

							string doorSetsuAll = SetPropatyScript.setsumei;
							string[] doorSetsuSP = doorSetsuAll.Split('/');
							// A setsumei holding a slash is split and indexed by LangN, so
							// "A/B/C/D" with LangN 2 gives "C"; without a slash the whole string
							// is used for every language.
							if (SetPropatyScript.setsumei.IndexOf('/') == -1)
							{ doorSetsu = SetPropatyScript.setsumei; }
							else
							{ doorSetsu = doorSetsuSP[GlobalSetScript.LangN]; }

							// Japanese puts the name in a sentence, English builds "There's a X.",
							// and LangN 2 and 3 share one pattern; any other value queues nothing.
							switch (GlobalSetScript.LangN)
							{
								case 0:
									message.SendMessage("mssr", doorSetsu + "がある");
									break;

								case 1:
									message.SendMessage("mssr", "There's a " + doorSetsu + ".");
									break;

								case 2: case 3:
									message.SendMessage("mssr", "有" + doorSetsu + "。");
									break;
							}

							// Doors need 1.2 or less. Among the movement categories, only door
							// records namae in crickMDList.
							if (distPH <= 1.2f)
							{
								string eventName = SetPropatyScript.namae;
								crickMDList.Add(eventName);
								PC.SendMessage("turnPC", hit.transform.gameObject);
								message.SendMessage("mssr", "開きますか？/Open it?" + "/要打開嗎？" + "/要打开吗？");
							}
							else
							{
								message.SendMessage("mssr", "ここからでは届かない" + "/I can't reach it from here." + "/這裡碰不到。" + "/这里碰不到。");
							}
							break;

						// Ladder checks leave crickMDList as it is and use setsumei only for
						// Japanese text; reach is 1.0 here and 0.8 for hashigo_col.
						case "hashigo":
							doorKouka = SetPropatyScript.kouka;

							string hashigoSetsuAll = SetPropatyScript.setsumei;
							string[] hashigoSetsuSP = hashigoSetsuAll.Split('/');
							if (SetPropatyScript.setsumei.IndexOf('/') == -1)
							{ hashigoSetsu = SetPropatyScript.setsumei; }
							else
							{ hashigoSetsu = hashigoSetsuSP[GlobalSetScript.LangN]; }

							switch (GlobalSetScript.LangN)
							{
								case 0:
									message.SendMessage("mssr", hashigoSetsu + "がある");
									break;

								case 1:
									message.SendMessage("mssr", "There's a ladder.");
									break;

								case 2: case 3:
									message.SendMessage("mssr", "有梯子。");
									break;
							}

							if (distPH <= 1f)
							{
								PC.SendMessage("turnPC", hit.transform.gameObject);
								message.SendMessage("mssr", "昇りますか？/Climb up?" + "/要上去嗎？" + "/要上去吗？");
							}
							else
							{
								message.SendMessage("mssr", "ここからでは届かない" + "/I can't reach it from here." + "/這裡碰不到。" + "/这里碰不到。");
							}
							break;

						case "hashigo_col":
							doorKouka = SetPropatyScript.kouka;

							string hashigoColSetsuAll = SetPropatyScript.setsumei;
							string[] hashigoColSetsuSP = hashigoColSetsuAll.Split('/');
							if (SetPropatyScript.setsumei.IndexOf('/') == -1)
							{ hashigoColSetsu = SetPropatyScript.setsumei; }
							else
							{ hashigoColSetsu = hashigoColSetsuSP[GlobalSetScript.LangN]; }

							switch (GlobalSetScript.LangN)
							{
								case 0:
									message.SendMessage("mssr", hashigoColSetsu + "がある");
									break;

								case 1:
									message.SendMessage("mssr", "There's a ladder.");
									break;

								case 2:
								case 3:
									message.SendMessage("mssr", "有梯子。");
									break;
							}

							if (distPH <= 0.8f)
							{
								PC.SendMessage("turnPC", hit.transform.gameObject);
								message.SendMessage("mssr", "降りますか？/Climb down?" + "/要下去嗎？" + "/要下去吗？");
							}
							else
							{
								message.SendMessage("mssr", "ここからでは届かない" + "/I can't reach it from here." + "/這裡碰不到。" + "/这里碰不到。");
							}
							break;


						// Exits are reachable at 1.6 or less.
						case "deguchi":
							doorKouka = SetPropatyScript.kouka;
							message.SendMessage("mssr", SetPropatyScript.setsumei);

							if (distPH <= 1.6f)
							{
								PC.SendMessage("turnPC", hit.transform.gameObject);
								message.SendMessage("mssr", "出ますか？/Exit?" + "/要出去嗎？" + "/要出去吗？");
							}
							else
							{
								message.SendMessage("mssr", "ここからでは届かない" + "/I can't reach it from here." + "/這裡碰不到。" + "/这里碰不到。");
							}
							break;

						// Entrances need 0.9 or less; from farther away the line says it leads
						// back inside rather than refusing.
						case "iriguchi":
							doorKouka = SetPropatyScript.kouka;
							message.SendMessage("mssr", SetPropatyScript.setsumei);

							if (distPH <= 0.9f)
							{
								PC.SendMessage("turnPC", hit.transform.gameObject);
								message.SendMessage("mssr", "中に入りますか？/Go inside?" + "/要進去嗎 ？" + "/要进去吗 ？");
							}
							else
							{
								message.SendMessage("mssr", "ここから中に戻れるようだ" + "/This should take me back inside." + "/看來可以從這裡回去。" + "/看来可以从这里回去。");
							}
							break;

						// Within its 1.6 reach, jikuura queues the bun lines before its enter
						// prompt.
						case "jikuura":
							doorKouka = SetPropatyScript.kouka;
							message.SendMessage("mssr", SetPropatyScript.setsumei);

							if (distPH <= 1.6f)
							{
								PC.SendMessage("turnPC", hit.transform.gameObject);
								if (SetPropatyScript.bun1 != "nashi")
								{
									message.SendMessage("mssr", SetPropatyScript.bun1);
								}
								if (SetPropatyScript.bun2 != "nashi")
								{
									message.SendMessage("mssr", SetPropatyScript.bun2);
								}
								message.SendMessage("mssr", "入りますか？/Enter?" + "/要進去嗎？" + "/要进去吗？");
							}
							else
							{
								message.SendMessage("mssr", "ここからでは届かない" + "/I can't reach it from here." + "/這裡碰不到。" + "/这里碰不到。");
							}
							break;
						#endregion


						// Unknown categories release the lock at once.
						default:
							GlobalSetScript.EVcamfrag = 0;
							break;
					}
				}

			}

		}//checkCursor
	}//LateUpdate



	#region アイテムチェック共通部分
	/// <summary>
	/// Shows the icon of the item just checked. It needs a recorded target and the item category,
	/// or for temochi_handle the jocyu_Katsugi flag; an icon already on screen is left alone so a
	/// texture is not loaded twice.
	/// </summary>
	public void itemhyouji()
	{
		if (crickMDList.Count == 0) { return; }

		if (SetPropatyScript.namae != "temochi_handle")
		{
			if (SetPropatyScript.category != "item") { return; }
		}
		else
		{
			if (!GlobalSetScript.joutaiList.Contains("jocyu_Katsugi")) { return; }
		}



		if (icnPanel.texture != null) { return; }

		// Loaded from Resources under 2D/icon by iconName; nowIconTex keeps it for unloading in
		// iconKesu.
		nowIconTex = Resources.Load("2D/icon/" + SetPropatyScript.iconName) as Texture;
		icnPanel.texture = nowIconTex;
		StartCoroutine("ItemFadeIN");
	}//hyouji

	/// <summary>
	/// Shows any icon by name without the target checks; iconKesuOther clears it.
	/// </summary>
	public void itemhyoujijiOther(string thisIconName)
	{
		nowIconTex = Resources.Load("2D/icon/" + thisIconName) as Texture;
		icnPanel.texture = nowIconTex;
		StartCoroutine("ItemFadeIN");
	}//hyoujijiOther

	/// <summary>
	/// Raises icnPanel alpha by 0.08 per physics step: 13 steps reach 1.04, after which alpha is
	/// set to exactly 1. At a 0.02 s fixed step that takes about a quarter second.
	/// </summary>
	IEnumerator ItemFadeIN()
	{
		GlobalSetScript.playSE_system(SE_Ppanel, 0.6f);

		icnPanel.color = new Color(1f, 1f, 1f, 0f);
		while (icnPanel.color.a < 1f)
		{
			icnPanel.color += new Color(1f, 1f, 1f, 0.08f);
			yield return new WaitForFixedUpdate();
		}
		icnPanel.color = new Color(1f, 1f, 1f, 1f);
	}//ItemFadeIN
	#endregion



	#region 調べるはいいえ
	/// <summary>
	/// Applies the player's answer to the pending check; for items and moves, csr 1 takes or
	/// confirms and 2 declines. Items and movement categories are routed by category, everything
	/// else by namae.
	/// </summary>
	public void YesNo(int csr)
	{
		// Raises the boss bar back to -5.45 if a manual had lowered it to -6.1.
		if (GlobalSetScript.joutaiList.Contains("BossBar_ON"))
		{
			Vector3 BossBarPos = bar_boss.transform.position;
			if (BossBarPos.y == -6.1f)
			{
				BossBarPos.y = -5.45f;
				bar_boss.transform.position = BossBarPos;
			}
		}

		// Unless NowPlayRT is 11 or the first-person button is held, the renderers of the PC's
		// first seven children are set: with kamen_ON children 0 to 5 show and 6 hides, otherwise
		// 0 hides and 1 to 6 show. PC must have at least seven children.
		if (GlobalSetScript.NowPlayRT != 11 && !player0.GetButton("FirstPersonViewing"))
		{
			if (GlobalSetScript.joutaiList.Contains("kamen_ON"))
			{
				for (int i = 0; i <= 5; i++)
				{
					GameObject PCkamen = PC.gameObject.transform.GetChild(i).gameObject;
					PCkamen.GetComponent<Renderer>().enabled = true;
				}//for
				GameObject PCkamen6 = PC.gameObject.transform.GetChild(6).gameObject;
				PCkamen6.GetComponent<Renderer>().enabled = false;
			}
			else
			{
				GameObject PCkamen0 = PC.gameObject.transform.GetChild(0).gameObject;
				PCkamen0.GetComponent<Renderer>().enabled = false;
				for (int i = 1; i <= 6; i++)
				{
					GameObject PCkamen = PC.gameObject.transform.GetChild(i).gameObject;
					PCkamen.GetComponent<Renderer>().enabled = true;
				}//for
			}
		}//if

		switch (SetPropatyScript.category)
		{
			#region アイテムボックスへ
			case "item":
				listIn(csr);
				return;
			#endregion


			#region 移動先へ
			case "door":
			case "hashigo":
			case "hashigo_col":
			case "deguchi":
			case "iriguchi":
			case "jikuura":
				openYN(csr);
				return;
			#endregion
		}


		// Named objects each pass csr to their own handler; a name not listed does nothing and
		// leaves EVcamfrag as it is.
		switch (SetPropatyScript.namae)
		{
			case "db_door_mon":
				Obj_koukaScript.mon_move(csr);
				break;

			case "temochi_handle":
				Obj_koukaScript.temoHanUse(csr);
				break;

			case "db_hander":
				Obj_koukaScript.rollYN(csr);
				break;

			case "db_lever1F":
				Obj_koukaScript.lever1F_move(csr);
				break;

			case "lever_hnrS":
				Obj_koukaScript.leverhnrS_move(csr);
				break;

			case "ocha_1": case "ocha_2":
				Obj_koukaScript.ocha_Drink(csr);
				break;

			case "db_okama1": case "db_okama2":
				Obj_koukaScript.meshi_Eat(csr);
				break;

			case "db_lever2F":
				Obj_koukaScript.lever2F_move(csr);
				break;

			case "pomp":
				Obj_koukaScript.pompLever_move(csr);
				break;

			// hashigo_1 only answers once hashigo_Seting is set.
			case "hashigo_1":
				if (GlobalSetScript.joutaiList.Contains("hashigo_Seting"))
				{
					Obj_koukaScript.hashigo_UpDown(csr);
				}
				break;

			case "db_rope":
				Obj_koukaScript.rope_move(csr);
				break;

			// db_kinko switches between the dial and the contents on kinko_Opened; sabuta and
			// sabutaDai switch the same way on sabuta_Opened.
			case "db_kinko":
				if (!GlobalSetScript.joutaiList.Contains("kinko_Opened"))
				{
					Obj_koukaScript.dial_sousa(csr);
				}
				else
				{
					Obj_koukaScript.kinkoNakami(csr);
				}
				break;

			// suidou passes the checked object along with csr to the kk object's kkControl.
			case "suidou":
				GameObject kk = GameObject.Find("kk");
				kkControl kkScript = kk.GetComponent<kkControl>();
				kkScript.jaguchi_hineru(csr, hit.transform.gameObject);
				break;

			case "db_omamori":
				GameObject camTemp = GameObject.Find("camTempLegacy");
				keyGet keyGetScript = camTemp.GetComponent<keyGet>();
				keyGetScript.OmamoriNakami(csr);
				break;

			case "sabuta": case "sabutaDai":
				if (!GlobalSetScript.joutaiList.Contains("sabuta_Opened"))
				{
					Obj_koukaScript.sabuta_ageru(csr);
				}
				else
				{
					Obj_koukaScript.sabuta_orosu(csr);
				}
				break;

			case "db_leverDou":
				Obj_koukaScript.leverDou_move(csr);
				break;


			case "gondora1": case "gondora2":
				// The gondola's object name is passed along with csr.
				Obj_koukaScript.rift_norikomu(csr, hit.transform.name);
				break;
			case "rift_oriba":
				Obj_koukaScript.rift_orimasu(csr);
				break;
			
			case "tatamibashigo":
				Obj_koukaScript.nawaOrosu(csr);
				break;

			case "nawabashigo":
				Obj_koukaScript.nawabashigoUse(csr);
				break;
		}
	}
	#endregion



	#region アイテム欄へ
	/// <summary>
	/// Item answer: 1 stores the item, 2 hides the icon and releases the lock.
	/// </summary>
	void listIn(int csr)
	{
		switch (csr)
		{
			case 1:
				// Each stored entry is a nine-string list in fixed order: category, namae,
				// iconName, aicon, ichi, bun1, bun2, setsumei, kouka. inWindow reads index 3 and
				// the duplicate test reads index 1.
				int itemUDListcount = GlobalSetScript.itemUDList.Count;
				List<string> itemList;

				// An empty list has nothing to compare against, so the entry is added directly.
				if (itemUDListcount == 0)
				{
					itemList = new List<string> { SetPropatyScript.category, SetPropatyScript.namae, SetPropatyScript.iconName, SetPropatyScript.aicon, SetPropatyScript.ichi, SetPropatyScript.bun1, SetPropatyScript.bun2, SetPropatyScript.setsumei, SetPropatyScript.kouka };
					GlobalSetScript.itemUDList.Add(itemList);
					getitem();
				}
				else
				{
					// A namae already stored is refused with the already-have line and nothing is
					// added.
					for (int i = 0; i < itemUDListcount; i++)
					{
						if (SetPropatyScript.namae == GlobalSetScript.itemUDList[i][1])
						{
							iconKesu();
							message.SendMessage("mssr", "これは既に持っている/I already have this." + "/身上已經有此道具。" + "/身上已经有此道具。");
							return;
						}
					}

					itemList = new List<string> { SetPropatyScript.category, SetPropatyScript.namae, SetPropatyScript.iconName, SetPropatyScript.aicon, SetPropatyScript.ichi, SetPropatyScript.bun1, SetPropatyScript.bun2, SetPropatyScript.setsumei, SetPropatyScript.kouka };
					// The entry is added before getitem, which checks capacity and removes it
					// again when the pickup is refused.
					GlobalSetScript.itemUDList.Add(itemList);
					getitem();
				}
				break;

			case 2:
				iconKesu();
				GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}
	#endregion


	/// <summary>
	/// Clears the icon and the message area. Returns early when no icon is shown or iconName is
	/// empty; with iconName "nashi" the texture stays, but the text, scenarios and the Yes and No
	/// buttons are still reset.
	/// </summary>
	public void iconKesu()
	{
		if (icnPanel.texture == null) { return; }
		if (SetPropatyScript.iconName == string.Empty) { return; }

		if (SetPropatyScript.iconName != "nashi")
		{
			icnPanel.color = new Color(1f, 1f, 1f, 0f);
			icnPanel.texture = null;
			Resources.UnloadAsset(nowIconTex);
			Resources.UnloadUnusedAssets();
		}

		messageText.text = string.Empty;
		scenarios.Clear();
		Vector3 BtnYesPos = Btn_Yes.rectTransform.localPosition;
		// y -410 parks the Yes and No buttons; getitem and openYN use the same value.
		Btn_Yes.rectTransform.localPosition = new Vector3(BtnYesPos.x, -410f, BtnYesPos.z);
		Vector3 BtnNoPos = Btn_No.rectTransform.localPosition;
		Btn_No.rectTransform.localPosition = new Vector3(BtnNoPos.x, -410f, BtnNoPos.z);
	}//iconKesu

	/// <summary>
	/// Hides and unloads the current icon without the checks iconKesu makes.
	/// </summary>
	public void iconKesuOther(string thisIconName)
	{
		icnPanel.color = new Color(1f, 1f, 1f, 0f);
		icnPanel.texture = null;
		Resources.UnloadAsset(nowIconTex);
		Resources.UnloadUnusedAssets();
	}//iconKesuOther




	/// <summary>
	/// Completes a pickup whose entry listIn has just appended, so the count includes it. Up to 8
	/// entries succeed and a ninth is removed again with the full-bag line: holding 8, the new
	/// entry makes 9, which fails the test and is removed.
	/// </summary>
	public void getitem()
	{
		int itemUDListcount = GlobalSetScript.itemUDList.Count;

		if (itemUDListcount <= 8)
		{
			// Carrying the NPC or the ladder refuses the pickup and drops the just-added last
			// entry.
			if (GlobalSetScript.joutaiList.Contains("jocyu_Katsugi") || GlobalSetScript.joutaiList.Contains("hashigo_Katsugi"))
			{
				iconKesu();
				message.SendMessage("mssr", "今は手が塞がっている/My hands are full now." + "/現在空不出手。" + "/现在空不出手。");
				GlobalSetScript.itemUDList.RemoveAt(itemUDListcount - 1);
				return;
			}


			// hashigo_1 starts a black fade and calls hashigoKatsugu after 1 s; it also skips the
			// pickup animation below.
			if (SetPropatyScript.namae == "hashigo_1")
			{
				FadeScript.gamenFadeStart("OUT", "Black");
				Invoke("hashigoKatsugu", 1f);
			}


			// Items named kusuri or mokkan plus two characters record a flag with those
			// characters, so "kusuri03" adds "kusuriGet03".
			if (SetPropatyScript.namae.Length >= 6 && SetPropatyScript.namae.Substring(0, 6) == "kusuri")
			{
				string KanjaNo = SetPropatyScript.namae.Substring(6, 2);
				GlobalSetScript.joutaiList.Add("kusuriGet" + KanjaNo);
			}//if

			if (SetPropatyScript.namae.Length >= 6 && SetPropatyScript.namae.Substring(0, 6) == "mokkan")
			{
				string KanjaNo = SetPropatyScript.namae.Substring(6, 2);
				GlobalSetScript.joutaiList.Add("mokkanGet" + KanjaNo);
			}//if

			if (SetPropatyScript.namae == "hishi_pleat")
			{
				GlobalSetScript.joutaiList.Add("Battle_Boss2");
			}




			if (SetPropatyScript.namae != "hashigo_1")
			{
				// ichi "M" or "D" picks the pickup animation trigger; any other value plays none.
				switch (SetPropatyScript.ichi)
				{
					case "M":
						animator.SetTrigger("goGetM");
						break;
					case "D":
						animator.SetTrigger("goGetD");
						break;
				}
			}

			// mssr gets an empty string and the Yes and No buttons are parked while the pickup
			// plays.
			message.SendMessage("mssr", string.Empty);
			Vector3 BtnYesPos = Btn_Yes.rectTransform.localPosition;
			Btn_Yes.rectTransform.localPosition = new Vector3(BtnYesPos.x, -410f, BtnYesPos.z);
			Vector3 BtnNoPos = Btn_No.rectTransform.localPosition;
			Btn_No.rectTransform.localPosition = new Vector3(BtnNoPos.x, -410f, BtnNoPos.z);
			// clea runs 1.33 s later to hide the picked object and refresh the item grid.
			Invoke("clea", 1.33f);
		}
		else
		{
			iconKesu();
			message.SendMessage("mssr", "荷物がいっぱいで、これ以上は持てない/I can't carry any more." + "/身上沒有多餘空間，無法取得。" + "/身上没有多余空间，无法取得。");
			GlobalSetScript.itemUDList.RemoveAt(itemUDListcount - 1);
		}
	}//getitem




	/// <summary>
	/// Finishes a pickup after the animation delay. It still reads hit and SetPropatyScript from
	/// the check, which stay fixed because LateUpdate does nothing while EVcamfrag is 1, and it
	/// releases that lock last.
	/// </summary>
	void clea()
	{
		iconKesu();

		
		// Taking oke sends db_okePropatyChange to db_oke, db_oke1 and db_oke2, sends
		// db_okePropatyChangeRev to the taken object and flags its first child's name with
		// "_Used". GameObject.Find only sees active objects, so this runs before the hit object is
		// deactivated.
		if (SetPropatyScript.namae == "oke")
		{
			GameObject db_oke = GameObject.Find("db_oke");
			db_oke.SendMessage("db_okePropatyChange");
			GameObject db_oke1 = GameObject.Find("db_oke1");
			db_oke1.SendMessage("db_okePropatyChange");
			GameObject db_oke2 = GameObject.Find("db_oke2");
			db_oke2.SendMessage("db_okePropatyChange");

			GameObject okekie = GameObject.Find(hit.transform.name);
			okekie.SendMessage("db_okePropatyChangeRev");
			GameObject ReAkari = okekie.gameObject.transform.GetChild(0).gameObject;
			string okedoriName = ReAkari.transform.name;
			GlobalSetScript.joutaiList.Add(okedoriName + "_Used");
		}



		// Hiding a key also hides its glow, and taking through a glow hides the object it stands
		// for, so the pair vanishes together.
		hit.transform.gameObject.SetActive(false);
		switch (hit.transform.name)
		{
			case "key_R":
				GameObject ef_hikari1 = GameObject.Find("ef_hikari1");
				ef_hikari1.SetActive(false);
				break;

			case "key_B":
				GameObject ef_hikari2 = GameObject.Find("ef_hikari2");
				ef_hikari2.SetActive(false);
				break;

			case "hishi_pleat":
				GameObject ef_hikari3 = GameObject.Find("ef_hikari3");
				ef_hikari3.SetActive(false);
				break;

			case "key_G":
				GameObject ef_hikari4 = GameObject.Find("ef_hikari4");
				ef_hikari4.SetActive(false);
				break;

			case "key_S":
				GameObject ef_hikari5 = GameObject.Find("ef_hikari5");
				ef_hikari5.SetActive(false);
				break;

			case "key_Y":
				GameObject ef_hikari6 = GameObject.Find("ef_hikari6");
				ef_hikari6.SetActive(false);
				break;

			case "ef_hikari1": case "ef_hikari2": case "ef_hikari3": case "ef_hikari4": case "ef_hikari5": case "ef_hikari6":
				GameObject hikari = GameObject.Find(SetPropatyScript.namae);
				hikari.SetActive(false);
				break;
		}



		// Lays out the grid again so the new entry's icon takes its slot.
		inWindow();

		GlobalSetScript.EVcamfrag = 0;
	}//clea



	/// <summary>
	/// Places the icons of stored entries in a two-column grid of up to eight slots: even indices
	/// at x -91.97, odd at -90.97, rows at y -1.14, -2.14, -3.15 and -4.15, scale 8.2. Each icon
	/// object is found as "icon_" plus the entry's aicon, and layout stops at the end of the list.
	/// </summary>
	public void inWindow()
	{
		// Fetched again here, so the method also works when called before Start has run.
		GlobalSetScript = GetComponent<GlobalSet>();

		if (GlobalSetScript.itemUDList.Count == 0) { return; }
		string itemName = GlobalSetScript.itemUDList[0][3];
		GameObject item = GameObject.Find("icon_" + itemName);
		item.transform.position = new Vector3(-91.97f, -1.14f, 0);
		item.transform.localScale = new Vector3(8.2f, 8.2f, 1);

		if (GlobalSetScript.itemUDList.Count <= 1) { return; }
		string itemName1 = GlobalSetScript.itemUDList[1][3];
		GameObject item1 = GameObject.Find("icon_" + itemName1);
		item1.transform.position = new Vector3(-90.97f, -1.14f, 0);
		item1.transform.localScale = new Vector3(8.2f, 8.2f, 1);

		if (GlobalSetScript.itemUDList.Count <= 2) { return; }
		string itemName2 = GlobalSetScript.itemUDList[2][3];
		GameObject item2 = GameObject.Find("icon_" + itemName2);
		item2.transform.position = new Vector3(-91.97f, -2.14f, 0);
		item2.transform.localScale = new Vector3(8.2f, 8.2f, 1);

		if (GlobalSetScript.itemUDList.Count <= 3) { return; }
		string itemName3 = GlobalSetScript.itemUDList[3][3];
		GameObject item3 = GameObject.Find("icon_" + itemName3);
		item3.transform.position = new Vector3(-90.97f, -2.14f, 0);
		item3.transform.localScale = new Vector3(8.2f, 8.2f, 1);

		if (GlobalSetScript.itemUDList.Count <= 4) { return; }
		string itemName4 = GlobalSetScript.itemUDList[4][3];
		GameObject item4 = GameObject.Find("icon_" + itemName4);
		item4.transform.position = new Vector3(-91.97f, -3.15f, 0);
		item4.transform.localScale = new Vector3(8.2f, 8.2f, 1);

		if (GlobalSetScript.itemUDList.Count <= 5) { return; }
		string itemName5 = GlobalSetScript.itemUDList[5][3];
		GameObject item5 = GameObject.Find("icon_" + itemName5);
		item5.transform.position = new Vector3(-90.97f, -3.15f, 0);
		item5.transform.localScale = new Vector3(8.2f, 8.2f, 1);

		if (GlobalSetScript.itemUDList.Count <= 6) { return; }
		string itemName6 = GlobalSetScript.itemUDList[6][3];
		GameObject item6 = GameObject.Find("icon_" + itemName6);
		item6.transform.position = new Vector3(-91.97f, -4.15f, 0);
		item6.transform.localScale = new Vector3(8.2f, 8.2f, 1);

		if (GlobalSetScript.itemUDList.Count <= 7) { return; }
		string itemName7 = GlobalSetScript.itemUDList[7][3];
		GameObject item7 = GameObject.Find("icon_" + itemName7);
		item7.transform.position = new Vector3(-90.97f, -4.15f, 0);
		item7.transform.localScale = new Vector3(8.2f, 8.2f, 1);
	}//inWindow



	/// <summary>
	/// Takes one icon out of the grid. itemFrag 10 to 17 names slot 0 to 7; that icon moves to x
	/// -79 or -78 on its row at scale 8.8 and its entry is removed, so itemFrag 13 moves slot 3 and
	/// removes itemUDList[3].
	/// </summary>
	public void outWindow()  //ボックスから出す
	{
		GlobalSetScript = GetComponent<GlobalSet>();

		if (GlobalSetScript.itemUDList.Count == 0) { return; }
		// itemFrag 0 means nothing is selected.
		if (GlobalSetScript.itemFrag == 0) { return; }

		switch (GlobalSetScript.itemFrag)
		{
			case 10:
				string itemName0 = GlobalSetScript.itemUDList[0][3];
				GameObject item0 = GameObject.Find("icon_" + itemName0);
				item0.transform.position = new Vector3(-79f, -1.14f, 0);
				item0.transform.localScale = new Vector3(8.8f, 8.8f, 1);
				break;
			case 11:
				string itemName1 = GlobalSetScript.itemUDList[1][3];
				GameObject item1 = GameObject.Find("icon_" + itemName1);
				item1.transform.position = new Vector3(-78f, -1.14f, 0);
				item1.transform.localScale = new Vector3(8.8f, 8.8f, 1);
				break;
			case 12:
				string itemName2 = GlobalSetScript.itemUDList[2][3];
				GameObject item2 = GameObject.Find("icon_" + itemName2);
				item2.transform.position = new Vector3(-79f, -2.14f, 0);
				item2.transform.localScale = new Vector3(8.8f, 8.8f, 1);
				break;
			case 13:
				string itemName3 = GlobalSetScript.itemUDList[3][3];
				GameObject item3 = GameObject.Find("icon_" + itemName3);
				item3.transform.position = new Vector3(-78f, -2.14f, 0);
				item3.transform.localScale = new Vector3(8.8f, 8.8f, 1);
				break;
			case 14:
				string itemName4 = GlobalSetScript.itemUDList[4][3];
				GameObject item4 = GameObject.Find("icon_" + itemName4);
				item4.transform.position = new Vector3(-79f, -3.15f, 0);
				item4.transform.localScale = new Vector3(8.8f, 8.8f, 1);
				break;
			case 15:
				string itemName5 = GlobalSetScript.itemUDList[5][3];
				GameObject item5 = GameObject.Find("icon_" + itemName5);
				item5.transform.position = new Vector3(-78f, -3.15f, 0);
				item5.transform.localScale = new Vector3(8.8f, 8.8f, 1);
				break;
			case 16:
				string itemName6 = GlobalSetScript.itemUDList[6][3];
				GameObject item6 = GameObject.Find("icon_" + itemName6);
				item6.transform.position = new Vector3(-79f, -4.15f, 0);
				item6.transform.localScale = new Vector3(8.8f, 8.8f, 1);
				break;
			case 17:
				string itemName7 = GlobalSetScript.itemUDList[7][3];
				GameObject item7 = GameObject.Find("icon_" + itemName7);
				item7.transform.position = new Vector3(-78f, -4.15f, 0);
				item7.transform.localScale = new Vector3(8.8f, 8.8f, 1);
				break;
		}
		// The index itemFrag - 10 is the same slot the switch moved.
		GlobalSetScript.itemUDList.Remove(GlobalSetScript.itemUDList[GlobalSetScript.itemFrag - 10]);



		// The selection is cleared and the remaining entries re-laid out, so later entries shift
		// up one slot.
		GlobalSetScript.itemFrag = 0;
		if (GlobalSetScript.itemUDList.Count != 0) { inWindow(); }
	}//outWindow


	
	/// <summary>
	/// Opens the object panel for the last check when a target was recorded and no panel is shown.
	/// The texture name comes from panelName, with a language suffix for some groups.
	/// </summary>
	public void panelhyouji()
	{
		if (crickMDList.Count == 0) { return; }
		if (objPanel.texture != null) { return; }

		switch (SetPropatyScript.category)
		{
			case "obj":
				if (SetPropatyScript.panelName != "nashi")
				{
					if (SetPropatyScript.panelName != "panel_dial")
					{
						// Characters 6 to 9 of panelName pick the group: "panel_kake..." gives
						// "kake", which loads the _E, _H or _C version for LangN 1 to 3; other
						// groups load the base name. panelName must be at least ten characters
						// here.
						switch (SetPropatyScript.panelName.Substring(6, 4))
						{
							case "kake": case "kaki": case "mito": case "nori": case "monj":
								switch (GlobalSetScript.LangN)
								{
									case 0:
										nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName) as Texture;
										break;
									case 1:
										nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_E") as Texture;
										break;
									case 2:
										nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_H") as Texture;
										break;
									case 3:
										nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_C") as Texture;
										break;
								}
								break;
							default:
								nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName) as Texture;
								break;
						}

						objPanel.texture = nowPanelTex;
						StartCoroutine("PanelFadeIN");
					}
					else
					{
						// The dial panel only opens before kinko_Opened is set.
						if (!GlobalSetScript.joutaiList.Contains("kinko_Opened"))
						{
							nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName) as Texture;
							objPanel.texture = nowPanelTex;
							StartCoroutine("PanelFadeIN");
						}
					}

				}
				break;

			case "harifuda":
				// Boards repeat the 5-unit reading range from the check and group by characters 6
				// and 7, where "hf" and "an" have language versions.
				if (distPH <= 5f && SetPropatyScript.panelName != "nashi")
				{
					switch (SetPropatyScript.panelName.Substring(6, 2))
					{
						case "hf": case "an":
							switch (GlobalSetScript.LangN)
							{
								case 0:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName) as Texture;
									break;
								case 1:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_E") as Texture;
									break;
								case 2:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_H") as Texture;
									break;
								case 3:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_C") as Texture;
									break;
							}
							break;
						default:
							nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName) as Texture;
							break;
					}

					objPanel.texture = nowPanelTex;
					StartCoroutine("PanelFadeIN");
				}
				break;

			case "square":
				if (SetPropatyScript.panelName != "nashi")
				{
					nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName) as Texture;
					objPanel.texture = nowPanelTex;
					StartCoroutine("PanelFadeIN");
				}
				break;

			case "map":
				// A name card already on otherPanel blocks the map panel.
				if (otherPanel.texture != null && otherPanel.texture.name.Substring(0, 6) == "nafuda")
				{ break; }

				// Only haruka opens a map panel, and only after Tutorial_Fix. The suffix is _KM
				// without JimaeFrag, otherwise _OR, or _MD under soutaiIDOU, each followed by the
				// language suffix.
				if (SetPropatyScript.namae == "haruka" && SetPropatyScript.panelName != "nashi" && GlobalSetScript.joutaiList.Contains("Tutorial_Fix"))
				{
					if (!GlobalSetScript.JimaeFrag)
					{
						switch (GlobalSetScript.LangN)
						{
							case 0:
								nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_KM") as Texture;
								break;
							case 1:
								nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_KM_E") as Texture;
								break;
							case 2:
								nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_KM_H") as Texture;
								break;
							case 3:
								nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_KM_C") as Texture;
								break;

						}
					}
					else
					{
						if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
						{
							switch (GlobalSetScript.LangN)
							{
								case 0:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_OR") as Texture;
									break;
								case 1:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_OR_E") as Texture;
									break;
								case 2:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_OR_H") as Texture;
									break;
								case 3:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_OR_C") as Texture;
									break;
							}
						}
						else
						{
							switch (GlobalSetScript.LangN)
							{
								case 0:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_MD") as Texture;
									break;
								case 1:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_MD_E") as Texture;
									break;
								case 2:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_MD_H") as Texture;
									break;
								case 3:
									nowPanelTex = Resources.Load("2D/panel/" + SetPropatyScript.panelName + "_MD_C") as Texture;
									break;
							}
						}
					}

					objPanel.texture = nowPanelTex;
					StartCoroutine("PanelFadeIN");
				}
				break;
		}
	}//hyouji

	/// <summary>
	/// Shows the rhombus panel and its line only when bun2 starts with the same 15-character prefix
	/// tested in the square branch and in panelKesu.
	/// </summary>
	public void PompPanelhyouji()
	{
		if (SetPropatyScript.bun2.Length >= 15 && SetPropatyScript.bun2.Substring(0, 15) == "何故か真横を向いてしまっている")
		{
			nowPanelTex = Resources.Load("2D/panel/panel_hishi") as Texture;
			objPanel.texture = nowPanelTex;
			StartCoroutine("PanelFadeIN");
			message.SendMessage("mssr", "台座の部分に菱形の窪みがある/There's a rhombus-shaped dent on the pedestal." + "/台座上有菱形的凹槽。" + "/台座上有菱形的凹槽。");
		}
	}//PompPanelhyouji

	/// <summary>
	/// Shows the safe panel without any target or state checks.
	/// </summary>
	public void kinkoPanelhyouji()
	{
		nowPanelTex = Resources.Load("2D/panel/panel_kinko") as Texture;
		objPanel.texture = nowPanelTex;
		StartCoroutine("PanelFadeIN");
	}//kinkoPanelhyouji


	/// <summary>
	/// Shows a name card in objPanel and schedules nafudaKesu: 12 s for names starting nafuda_05, 4
	/// s for the rest. The name needs at least nine characters for that test.
	/// </summary>
	public void nafudahyouji(string nafudaMei)
	{
		nowPanelTex = Resources.Load("2D/nafuda/" + nafudaMei) as Texture;
		objPanel.texture = nowPanelTex;
		StartCoroutine("PanelFadeIN");

		if (nafudaMei.Substring(0, 9) != "nafuda_05")
		{ Invoke("nafudaKesu", 4f); }
		else
		{ Invoke("nafudaKesu", 12f); }
	}


	/// <summary>
	/// Sizes objPanel before fading. A panel_ texture whose panel number is 60 gets 840 by 632,
	/// other numbers of 41 and up get 560 by 350, and anything else 420 by 262.5. Because
	/// &amp;&amp; short-circuits, the number is parsed only for panel_ textures and must then be an
	/// integer string.
	/// </summary>
	IEnumerator PanelFadeIN()
	{
		if (nowPanelTex.name.Substring(0, 6) == "panel_" && int.Parse(SetPropatyScript.panel) >= 41)
		{
			if (int.Parse(SetPropatyScript.panel) == 60)
			{ objPanel.rectTransform.localScale = new Vector3(840f, 632f, 1f); }
			else
			{ objPanel.rectTransform.localScale = new Vector3(560f, 350f, 1f); }
		}
		else
		{ objPanel.rectTransform.localScale = new Vector3(420f, 262.5f, 1f); }

		// Name cards fade in without the panel sound.
		if (nowPanelTex.name.Substring(0, 6) != "nafuda")
		{ GlobalSetScript.playSE_system(SE_Ppanel, 0.6f); }

		objPanel.color = new Color(1f, 1f, 1f, 0f);
		// Same fade as the icon: 0.08 alpha per physics step, then set to exactly 1.
		while (objPanel.color.a < 1f)
		{
			objPanel.color += new Color(1f, 1f, 1f, 0.08f);
			yield return new WaitForFixedUpdate();
		}
		objPanel.color = new Color(1f, 1f, 1f, 1f);
	}//PanelFadeIN



	/// <summary>
	/// Closes the object panel after a check. The dial panel closes only when the message area is
	/// empty or shows the dial question in one of the four languages; a "nashi" panelName is
	/// cleared only for pomp with the 15-character bun2 prefix, matching PompPanelhyouji.
	/// </summary>
	public void panelKesu()
	{
		if (crickMDList.Count == 0) { return; }
		if (SetPropatyScript.category == "obj" && crickMDList.Count == 0) { return; }
		if (objPanel.texture == null) { return; }
		if (SetPropatyScript.panelName == string.Empty) { return; }

		if (SetPropatyScript.panelName != "nashi")
		{
			if (SetPropatyScript.panelName != "panel_dial")
			{
				objPanel.color = new Color(1f, 1f, 1f, 0f);
				objPanel.texture = null;
				Resources.UnloadAsset(nowPanelTex);
				Resources.UnloadUnusedAssets();
			}
			else
			{
				if (messageText.text == string.Empty ||
					messageText.text == "ダイヤルを回しますか？" ||
					messageText.text == "Turn the dial?" ||
					messageText.text == "要輸入號碼嗎？" ||
					messageText.text == "要输入号码吗？")
				{
					objPanel.color = new Color(1f, 1f, 1f, 0f);
					objPanel.texture = null;
					Resources.UnloadAsset(nowPanelTex);
					Resources.UnloadUnusedAssets();
				}
			}
		}
		else
		{
			if (SetPropatyScript.namae == "pomp")
				if (SetPropatyScript.bun2.Length >= 15 && SetPropatyScript.bun2.Substring(0, 15) == "何故か真横を向いてしまっている")
			{
				objPanel.color = new Color(1f, 1f, 1f, 0f);
				objPanel.texture = null;
				Resources.UnloadAsset(nowPanelTex);
				Resources.UnloadUnusedAssets();
			}
		}
		// The scale is reset on every path that gets here, even when the dial panel stays open.
		objPanel.rectTransform.localScale = new Vector3(420f, 262.5f, 1f);
	}//panelKesu

	/// <summary>
	/// Clears whatever texture objPanel holds; a call after the panel was already cleared returns
	/// at once.
	/// </summary>
	public void nafudaKesu()
	{
		if (objPanel.texture == null) { return; }
		objPanel.color = new Color(1f, 1f, 1f, 0f);
		objPanel.texture = null;
		Resources.UnloadAsset(nowPanelTex);
		Resources.UnloadUnusedAssets();
	}



	/// <summary>
	/// Shows a texture on otherPanel at the given local position and scale, with the folder chosen
	/// by the first six characters of otherMei, so names must be at least six long. flashB, sakuGu,
	/// kyokuT and boices appear at once at full alpha; the rest fade in through otherFadeIN.
	/// </summary>
	public void otherhyouji(string otherMei, Vector3 ichi, Vector3 size)
	{
		switch (otherMei.Substring(0, 6))
		{
			case "nafuda":
				nowOtherTex = Resources.Load("2D/nafuda/" + otherMei) as Texture;
				break;

			case "manual":
				// A manual lowers the boss bar back to -6.1 and, while the close button is parked
				// below -360, tells it to change colour.
				if (GlobalSetScript.joutaiList.Contains("BossBar_ON"))
				{
					Vector3 BossBarPos = bar_boss.transform.position;
					if (BossBarPos.y == -5.45f)
					{
						BossBarPos.y = -6.1f;
						bar_boss.transform.position = BossBarPos;
					}
				}

				if (Btn_Close.rectTransform.localPosition.y < -360)
				{ Btn_Close.SendMessage("PreChangeBtnColor"); }
				
				nowOtherTex = Resources.Load("2D/manual/" + otherMei) as Texture;
				break;

			case "sashiz":
				nowOtherTex = Resources.Load("2D/sashizu/" + otherMei) as Texture;
				break;

			case "syuki_":
				nowOtherTex = Resources.Load("2D/syuki/" + otherMei) as Texture;
				break;

			case "staffr": case "ENDmar":
				nowOtherTex = Resources.Load("2D/forEnding/" + otherMei) as Texture;
				break;

			case "flashB":
				nowOtherTex = Resources.Load("2D/forEnding/" + otherMei) as Texture;
				otherPanel.texture = nowOtherTex;
				otherPanel.rectTransform.localPosition = ichi;
				otherPanel.rectTransform.localScale = size;
				otherPanel.color = new Color(1f, 1f, 1f, 1f);
				return;

			case "syucyu": case "Tokiwa": case "korewa":
				nowOtherTex = Resources.Load("2D/" + otherMei) as Texture;
				break;

			case "sakuGu": case "kyokuT": case "boices":
				nowOtherTex = Resources.Load("2D/" + otherMei) as Texture;
				otherPanel.texture = nowOtherTex;
				otherPanel.rectTransform.localPosition = ichi;
				otherPanel.rectTransform.localScale = size;
				otherPanel.color = new Color(1f, 1f, 1f, 1f);
				return;
		}//switchTujo

		otherPanel.texture = nowOtherTex;
		otherPanel.rectTransform.localPosition = ichi;
		otherPanel.rectTransform.localScale = size;

		StartCoroutine("otherFadeIN");
	}//hyouji

	/// <summary>
	/// For manuals the close button is raised after 1 s, the manual sound plays and EVcamfrag is
	/// set to 1, so checks stop while it is open.
	/// </summary>
	IEnumerator otherFadeIN()
	{
		if (nowOtherTex.name.Substring(0, 6) == "manual")
		{
			Invoke("Btn_Close_Dasu", 1f);
			GlobalSetScript.playSE_system(SE_manual, 0.6f);
			GlobalSetScript.EVcamfrag = 1;
		}

		otherPanel.color = new Color(1f, 1f, 1f, 0f);
		while (otherPanel.color.a < 1f)
		{
			otherPanel.color += new Color(1f, 1f, 1f, 0.08f);
			yield return new WaitForFixedUpdate();
		}
		otherPanel.color = new Color(1f, 1f, 1f, 1f);
		// otherKesu may clear the texture during the fade; the alpha is then dropped back to 0 so
		// an empty panel is not left opaque.
		if (otherPanel.texture == null)
		{ otherPanel.color = new Color(1f, 1f, 1f, 0f); }
	}//PanelFadeIN

	/// <summary>
	/// y -337 shows the close button; ManualClose parks it at -560.
	/// </summary>
	private void Btn_Close_Dasu()
	{
		Vector3 BtnClosePos = Btn_Close.rectTransform.localPosition;
		Btn_Close.rectTransform.localPosition = new Vector3(BtnClosePos.x, -337, BtnClosePos.z);
	}



	/// <summary>
	/// Clears otherPanel, unloads its texture, restores the default position -549, 341 and scale
	/// 844 by 632, then may open a follow-up image chosen by the name that was showing. The name is
	/// read first because otherhyouji replaces nowOtherTex.
	/// </summary>
	public void otherKesu()
	{
		if (otherPanel.texture == null) { return; }
		string nowManual = nowOtherTex.name;

		otherPanel.color = new Color(1f, 1f, 1f, 0f);
		otherPanel.texture = null;
		Resources.UnloadAsset(nowOtherTex);
		Resources.UnloadUnusedAssets();
		otherPanel.rectTransform.localPosition = new Vector3(-549f, 341f, 0);
		otherPanel.rectTransform.localScale = new Vector3(844f, 632f, 1f);
		Btn_Close.SendMessage("modosuBtnColor");

		Vector3 sashizuIchi = new Vector3(-546.25f, 340f, 0);

		// Manual names map to sashizu images with the input and language parts carried over, so
		// manual_idou_Pad_E opens sashizu1_OR_E; the scale is 840 by 630 or 840 by 102 depending
		// on the image.
		switch (nowManual)
		{
			case "manual_idou":
				otherhyouji("sashizu1_KM", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_idou_Pad":
				otherhyouji("sashizu1_OR", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_idou_Pad_ST":
				otherhyouji("sashizu1_MD", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "manual_attack":
				otherhyouji("sashizu2_KM", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_attack_Pad":
				otherhyouji("sashizu2_Pad", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;

			case "manual_jingi":
				otherhyouji("sashizu3_KM", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_jingi_Pad":
				otherhyouji("sashizu3_Pad", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			// Guard manuals pick sashizu4 when neither Gmato_2 nor Gmato_3 is active in the scene,
			// otherwise sashizu5.
			case "manual_guard":
				if (GameObject.Find("Gmato_2") == null && GameObject.Find("Gmato_3") == null)
				{
					otherhyouji("sashizu4_KM", sashizuIchi, new Vector3(840f, 102f, 1f));
				}
				else
				{
					otherhyouji("sashizu5_KM", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				break;
			case "manual_guard_Pad": case "manual_guard_Pad_ST":
				if (GameObject.Find("Gmato_2") == null && GameObject.Find("Gmato_3") == null)
				{
					otherhyouji("sashizu4_Pad", sashizuIchi, new Vector3(840f, 102f, 1f));
				}
				else
				{
					otherhyouji("sashizu5_Pad", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				break;

			case "manual_turn":
				otherhyouji("sashizu6_KM", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_turn_Pad":
				otherhyouji("sashizu6_OR", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;

			case "manual_check":
				otherhyouji("sashizu7_KM", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_check_Pad":
				otherhyouji("sashizu7_Pad", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			// The item manual opens no image and sends Tutorial_Fixed to camTempLegacy instead.
			case "manual_item":
				GameObject camTemp = GameObject.Find("camTempLegacy");
				camTemp.SendMessage("Tutorial_Fixed");
				break;


			// The name-card case picks _KM, _OR or _MD by the same rule as the haruka map panel.
			case "nafuda_mz":
				if (!GlobalSetScript.JimaeFrag)
				{
					otherhyouji("sashizu8_KM", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				else
				{
					if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
					{
						otherhyouji("sashizu8_OR", sashizuIchi, new Vector3(840f, 630f, 1f));
					}
					else
					{
						otherhyouji("sashizu8_MD", sashizuIchi, new Vector3(840f, 630f, 1f));
					}
				}
				break;



			// The _E block, then the _H and _C blocks, repeat the same mapping with the language
			// suffix kept.
			case "manual_idou_E":
				otherhyouji("sashizu1_KM_E", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_idou_Pad_E":
				otherhyouji("sashizu1_OR_E", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_idou_Pad_ST_E":
				otherhyouji("sashizu1_MD_E", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "manual_attack_E":
				otherhyouji("sashizu2_KM_E", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_attack_Pad_E":
				otherhyouji("sashizu2_Pad_E", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;

			case "manual_jingi_E":
				otherhyouji("sashizu3_KM_E", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_jingi_Pad_E":
				otherhyouji("sashizu3_Pad_E", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "manual_guard_E":
				if (GameObject.Find("Gmato_2") == null && GameObject.Find("Gmato_3") == null)
				{
					otherhyouji("sashizu4_KM_E", sashizuIchi, new Vector3(840f, 102f, 1f));
				}
				else
				{
					otherhyouji("sashizu5_KM_E", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				break;
			case "manual_guard_Pad_E": case "manual_guard_Pad_ST_E":
				if (GameObject.Find("Gmato_2") == null && GameObject.Find("Gmato_3") == null)
				{
					otherhyouji("sashizu4_Pad_E", sashizuIchi, new Vector3(840f, 102f, 1f));
				}
				else
				{
					otherhyouji("sashizu5_Pad_E", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				break;

			case "manual_turn_E":
				otherhyouji("sashizu6_KM_E", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_turn_Pad_E":
				otherhyouji("sashizu6_OR_E", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;

			case "manual_check_E":
				otherhyouji("sashizu7_KM_E", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_check_Pad_E":
				otherhyouji("sashizu7_Pad_E", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "manual_item_E":
				GameObject camTemp_E = GameObject.Find("camTempLegacy");
				camTemp_E.SendMessage("Tutorial_Fixed");
				break;


			case "nafuda_mz_E":
				if (!GlobalSetScript.JimaeFrag)
				{
					otherhyouji("sashizu8_KM_E", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				else
				{
					if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
					{
						otherhyouji("sashizu8_OR_E", sashizuIchi, new Vector3(840f, 630f, 1f));
					}
					else
					{
						otherhyouji("sashizu8_MD_E", sashizuIchi, new Vector3(840f, 630f, 1f));
					}
				}
				break;



			case "manual_idou_H":
				otherhyouji("sashizu1_KM_H", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_idou_Pad_H":
				otherhyouji("sashizu1_OR_H", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_idou_Pad_ST_H":
				otherhyouji("sashizu1_MD_H", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "manual_attack_H":
				otherhyouji("sashizu2_KM_H", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_attack_Pad_H":
				otherhyouji("sashizu2_Pad_H", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;

			case "manual_jingi_H":
				otherhyouji("sashizu3_KM_H", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_jingi_Pad_H":
				otherhyouji("sashizu3_Pad_H", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "manual_guard_H":
				if (GameObject.Find("Gmato_2") == null && GameObject.Find("Gmato_3") == null)
				{
					otherhyouji("sashizu4_KM_H", sashizuIchi, new Vector3(840f, 102f, 1f));
				}
				else
				{
					otherhyouji("sashizu5_KM_H", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				break;
			case "manual_guard_Pad_H": case "manual_guard_Pad_ST_H":
				if (GameObject.Find("Gmato_2") == null && GameObject.Find("Gmato_3") == null)
				{
					otherhyouji("sashizu4_Pad_H", sashizuIchi, new Vector3(840f, 102f, 1f));
				}
				else
				{
					otherhyouji("sashizu5_Pad_H", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				break;

			case "manual_turn_H":
				otherhyouji("sashizu6_KM_H", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_turn_Pad_H":
				otherhyouji("sashizu6_OR_H", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;

			case "manual_check_H":
				otherhyouji("sashizu7_KM_H", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_check_Pad_H":
				otherhyouji("sashizu7_Pad_H", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "manual_item_H":
				GameObject camTemp_H = GameObject.Find("camTempLegacy");
				camTemp_H.SendMessage("Tutorial_Fixed");
				break;


			case "nafuda_mz_H":
				if (!GlobalSetScript.JimaeFrag)
				{
					otherhyouji("sashizu8_KM_H", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				else
				{
					if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
					{
						otherhyouji("sashizu8_OR_H", sashizuIchi, new Vector3(840f, 630f, 1f));
					}
					else
					{
						otherhyouji("sashizu8_MD_H", sashizuIchi, new Vector3(840f, 630f, 1f));
					}
				}
				break;



			case "manual_idou_C":
				otherhyouji("sashizu1_KM_C", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_idou_Pad_C":
				otherhyouji("sashizu1_OR_C", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_idou_Pad_ST_C":
				otherhyouji("sashizu1_MD_C", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "manual_attack_C":
				otherhyouji("sashizu2_KM_C", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_attack_Pad_C":
				otherhyouji("sashizu2_Pad_C", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;

			case "manual_jingi_C":
				otherhyouji("sashizu3_KM_C", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
			case "manual_jingi_Pad_C":
				otherhyouji("sashizu3_Pad_C", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "manual_guard_C":
				if (GameObject.Find("Gmato_2") == null && GameObject.Find("Gmato_3") == null)
				{
					otherhyouji("sashizu4_KM_C", sashizuIchi, new Vector3(840f, 102f, 1f));
				}
				else
				{
					otherhyouji("sashizu5_KM_C", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				break;
			case "manual_guard_Pad_C": case "manual_guard_Pad_ST_C":
				if (GameObject.Find("Gmato_2") == null && GameObject.Find("Gmato_3") == null)
				{
					otherhyouji("sashizu4_Pad_C", sashizuIchi, new Vector3(840f, 102f, 1f));
				}
				else
				{
					otherhyouji("sashizu5_Pad_C", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				break;

			case "manual_turn_C":
				otherhyouji("sashizu6_KM_C", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_turn_Pad_C":
				otherhyouji("sashizu6_OR_C", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;

			case "manual_check_C":
				otherhyouji("sashizu7_KM_C", sashizuIchi, new Vector3(840f, 102f, 1f));
				break;
			case "manual_check_Pad_C":
				otherhyouji("sashizu7_Pad_C", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "manual_item_C":
				GameObject camTemp_C = GameObject.Find("camTempLegacy");
				camTemp_C.SendMessage("Tutorial_Fixed");
				break;


			case "nafuda_mz_C":
				if (!GlobalSetScript.JimaeFrag)
				{
					otherhyouji("sashizu8_KM_C", sashizuIchi, new Vector3(840f, 630f, 1f));
				}
				else
				{
					if (!GlobalSetScript.joutaiList.Contains("soutaiIDOU"))
					{
						otherhyouji("sashizu8_OR_C", sashizuIchi, new Vector3(840f, 630f, 1f));
					}
					else
					{
						otherhyouji("sashizu8_MD_C", sashizuIchi, new Vector3(840f, 630f, 1f));
					}
				}
				break;
		}//switchKouka
	}//Kesu

	/// <summary>
	/// Same close as otherKesu, but only the pad sashizu7 images chain on, each reopening as its
	/// Pad2 form; a Pad2 image reopens itself.
	/// </summary>
	public void otherKesu_sashizu7()  //ボスモードに戻すため
	{
		if (otherPanel.texture == null) { return; }
		string nowManual = nowOtherTex.name;

		otherPanel.color = new Color(1f, 1f, 1f, 0f);
		otherPanel.texture = null;
		Resources.UnloadAsset(nowOtherTex);
		Resources.UnloadUnusedAssets();
		otherPanel.rectTransform.localPosition = new Vector3(-549f, 341f, 0);
		otherPanel.rectTransform.localScale = new Vector3(844f, 632f, 1f);
		Btn_Close.SendMessage("modosuBtnColor");

		Vector3 sashizuIchi = new Vector3(-546.25f, 340f, 0);

		switch (nowManual)
		{
			case "sashizu7_Pad": case "sashizu7_Pad2":
				otherhyouji("sashizu7_Pad2", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "sashizu7_Pad_E": case "sashizu7_Pad2_E":
				otherhyouji("sashizu7_Pad2_E", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "sashizu7_Pad_H": case "sashizu7_Pad2_H":
				otherhyouji("sashizu7_Pad2_H", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;

			case "sashizu7_Pad_C": case "sashizu7_Pad2_C":
				otherhyouji("sashizu7_Pad2_C", sashizuIchi, new Vector3(840f, 630f, 1f));
				break;
		}//switchKouka
	}//Kesu

	/// <summary>
	/// Closes otherPanel only when a sashizu9 image is showing; it chains nothing and leaves the
	/// close button alone.
	/// </summary>
	public void otherKesu_sashizu9()  //ボスモードに戻すため
	{
		if (otherPanel.texture == null) { return; }
		if (nowOtherTex.name.Substring(0,6) != "sashiz") { return; }
		if (nowOtherTex.name.Substring(0, 8) != "sashizu9") { return; }

		string nowManual = nowOtherTex.name;

		otherPanel.color = new Color(1f, 1f, 1f, 0f);
		otherPanel.texture = null;
		Resources.UnloadAsset(nowOtherTex);
		Resources.UnloadUnusedAssets();
		otherPanel.rectTransform.localPosition = new Vector3(-549f, 341f, 0);
		otherPanel.rectTransform.localScale = new Vector3(844f, 632f, 1f);
	}//Kesu



	/// <summary>
	/// Close-button action: restores the boss bar, parks the button at y -560 and resets its
	/// colour, then either releases the lock and clears the panel or, under syukan_Manual, hands
	/// over to syukanManualClose.
	/// </summary>
	public void ManualClose()
	{
		if (GlobalSetScript.joutaiList.Contains("BossBar_ON"))
		{
			Vector3 BossBarPos = bar_boss.transform.position;
			if (BossBarPos.y == -6.1f)
			{
				BossBarPos.y = -5.45f;
				bar_boss.transform.position = BossBarPos;
			}
		}

		Vector3 BtnClosePos = Btn_Close.rectTransform.localPosition;
		Btn_Close.rectTransform.localPosition = new Vector3(BtnClosePos.x, -560, BtnClosePos.z);
		Btn_Close.SendMessage("modosuBtnColor");

		if (!GlobalSetScript.joutaiList.Contains("syukan_Manual"))
		{
			GlobalSetScript.EVcamfrag = 0;
			otherKesu();
		}
		else
		{
			syukanManualClose();
		}
	}//ManualClose



	/// <summary>
	/// Under syukan_Manual shows the keyboard or pad version of that manual in the current language
	/// at a fixed position and size; in other states it shows nothing.
	/// </summary>
	public void syukanManualHyouji()
	{
		if (GlobalSetScript.joutaiList.Contains("syukan_Manual"))  //宿題の時
		{
			Vector3 manualIchi = new Vector3(-402.5f, 205, 0);
			Vector3 manualSize = new Vector3(560f, 350f, 1f);

			if (!GlobalSetScript.JimaeFrag)
			{
				switch (GlobalSetScript.LangN)
				{
					case 0:
						otherhyouji("manual_syukan", manualIchi, manualSize);
						break;
					case 1:
						otherhyouji("manual_syukan_E", manualIchi, manualSize);
						break;
					case 2:
						otherhyouji("manual_syukan_H", manualIchi, manualSize);
						break;
					case 3:
						otherhyouji("manual_syukan_C", manualIchi, manualSize);
						break;
				}
			}
			else
			{
				switch (GlobalSetScript.LangN)
				{
					case 0:
						otherhyouji("manual_syukan_Pad", manualIchi, manualSize);
						break;
					case 1:
						otherhyouji("manual_syukan_Pad_E", manualIchi, manualSize);
						break;
					case 2:
						otherhyouji("manual_syukan_Pad_H", manualIchi, manualSize);
						break;
					case 3:
						otherhyouji("manual_syukan_Pad_C", manualIchi, manualSize);
						break;
				}
			}
		}
	}//syukanManualHyouji



	/// <summary>
	/// Clears the manual, swaps the syukan_Manual flag for syukan_OK, adding it only once, and
	/// releases the lock.
	/// </summary>
	void syukanManualClose()
	{
		otherKesu();
		GlobalSetScript.joutaiList.Remove("syukan_Manual");
		if (!GlobalSetScript.joutaiList.Contains("syukan_OK"))
		{ GlobalSetScript.joutaiList.Add("syukan_OK"); }


		GlobalSetScript.EVcamfrag = 0;
	}//syukanManualClose



	#region  扉、ハシゴ、床、出入口の移動先へいく、いかないはい・いいえ
	/// <summary>
	/// Answer for doors, ladders, exits, entrances and jikuura. mssr gets an empty string and the
	/// Yes and No buttons are parked first, whatever the answer.
	/// </summary>
	void openYN(int csr)
	{
		message.SendMessage("mssr", string.Empty);
		Vector3 BtnYesPos = Btn_Yes.rectTransform.localPosition;
		Btn_Yes.rectTransform.localPosition = new Vector3(BtnYesPos.x, -410f, BtnYesPos.z);
		Vector3 BtnNoPos = Btn_No.rectTransform.localPosition;
		Btn_No.rectTransform.localPosition = new Vector3(BtnNoPos.x, -410f, BtnNoPos.z);

		switch (csr)
		{
			case 1:
				// While 2Fb_Counting runs, confirming door_2Fb ends the count, stops its sound and
				// idles boxK, then carries on to the move; in Scene any other confirmed target
				// calls kusabi_modoru and stops here with no fade.
				if (GlobalSetScript.joutaiList.Contains("2Fb_Counting"))
				{
					if (hit.transform.name == "door_2Fb")
					{
						GameObject boxK = GameObject.Find("boxK");
						Animator boxKanim = boxK.GetComponent<Animator>();
						boxKanim.SetTrigger("boxK_Idl_Go");

						GlobalSetScript.joutaiList.Remove("2Fb_Counting");
						eventSE2Script.EventSEstop();
					}
					else if(sceneName == "Scene")
                    {
						crickMDList.Clear();
						GameObject camTemp = GameObject.Find("camTempLegacy");
						kusabiOpen kusabiOpenScript = camTemp.GetComponent<kusabiOpen>();
						kusabiOpenScript.kusabi_modoru();
						break;
					}
				}
				// A ladder carrier cannot pass jikuura. Otherwise the screen fades to black, the
				// listed doors fade out the music (deguchi_3F and iriguchi_3F only after
				// yayoi_Looked), and the move runs 1 s later.
				if (GlobalSetScript.joutaiList.Contains("hashigo_Katsugi") && SetPropatyScript.category == "jikuura")
				{
					message.SendMessage("mssr", "ハシゴ抱えたままここを通るのは難しいようだ…/I can't get through here while holding a ladder." + "/拿著梯子要穿越這裡有點困難…。" + "/拿着梯子要穿越这里有点困难…。");
				}
				else
				{
					FadeScript.gamenFadeStart("OUT", "Black");
					switch (SetPropatyScript.namae)
					{
						case "door_1F": case "door_2F": case "door_2Fa": case "door_2Fb": case "door_tetsu": case "door_hnrS": case "door_hnrW":
							BGM_Looper.SendMessage("BGMfadeOUT", 0.005f);
							break;
						case "deguchi_3F": case "iriguchi_3F":
							if (GlobalSetScript.joutaiList.Contains("yayoi_Looked"))
							{ BGM_Looper.SendMessage("BGMfadeOUT", 0.005f); }
							break;
					}
					Invoke("GoToBasyoIdou", 1f);
				}
				break;
			case 2:
				// Declining door_2Fb during the count calls kusabi_modoru and stops; any other
				// decline during the count restarts Event_SE2, and every decline that gets this
				// far releases the lock.
				if (GlobalSetScript.joutaiList.Contains("2Fb_Counting"))
				{
					if (hit.transform.name == "door_2Fb")
					{
						crickMDList.Clear();
						GameObject camTemp = GameObject.Find("camTempLegacy");
						kusabiOpen kusabiOpenScript = camTemp.GetComponent<kusabiOpen>();
						kusabiOpenScript.kusabi_modoru();
						break;
					}
				}
				if (GlobalSetScript.joutaiList.Contains("2Fb_Counting"))
				{
					Event_SE2.SendMessage("ReStartPlay");
				}
				GlobalSetScript.EVcamfrag = 0;
				break;
		}
	}//openYN

	/// <summary>
	/// Calls the method named by doorKouka on this GameObject through SendMessage; the name was
	/// stored at check time, so it belongs to the target the player confirmed.
	/// </summary>
	void GoToBasyoIdou()
	{
		SendMessage(doorKouka);
	}
	#endregion



	#region ハシゴを担ぐ
	/// <summary>
	/// Runs 1 s into the black fade started by getitem for hashigo_1: sets hashigo_Katsugi, puts
	/// the PC and ladder animators in carry state 10, sets up the walls, resets eight enemy codes
	/// and their positions, restores the mask renderers under kamen_ON, then fades back in.
	/// </summary>
	void hashigoKatsugu()
	{
		GameObject IN_World = GameObject.Find("IN_World");
		hsgSetUp hsgSetUpScript = IN_World.GetComponent<hsgSetUp>();
		iroiroIN iroiroINScript = IN_World.GetComponent<iroiroIN>();

		GlobalSetScript.joutaiList.Add("hashigo_Katsugi");
		hsgSetUpScript.hsg_katsugiSetUp();
		animator.SetInteger("nowKey", 10);
		GameObject hsgSkin = GameObject.Find("hsgSkin");
		Animator hsgAnim = hsgSkin.GetComponent<Animator>();
		hsgAnim.SetInteger("hsg_Now", 10);
		iroiroINScript.kabeKatsugiK12_SetUp();
		// enResetFrag is replaced with these eight codes before SetENposList is sent.
		GlobalSetScript.enResetFrag = new List<string> { "gk", "kt", "db", "ks", "mk", "nr", "hm", "jt" };
		IN_World.SendMessage("SetENposList", "INhashigoKatsugi");

		if (GlobalSetScript.joutaiList.Contains("kamen_ON"))
		{
			for (int i = 0; i <= 5; i++)
			{
				GameObject PCkamen = PC.gameObject.transform.GetChild(i).gameObject;
				PCkamen.GetComponent<Renderer>().enabled = true;
			}//for
			GameObject PCkamen6 = PC.gameObject.transform.GetChild(6).gameObject;
			PCkamen6.GetComponent<Renderer>().enabled = false;
		}

		FadeScript.gamenFadeStart("IN", "Black");
	}//hashigoKatsugu
	#endregion



	#region 蛇口
	/// <summary>
	/// Passes the last checked object to the kk object's kk_Judge.
	/// </summary>
	public void kk_PreJudge()  //蛇口または水道起動ボタン
	{
		GameObject kk = GameObject.Find("kk");
		kkControl kkScript = kk.GetComponent<kkControl>();
		kkScript.kk_Judge(hit.transform.gameObject);
	}//kk
	#endregion

}//class
