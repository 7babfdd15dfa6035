/*
 * Handles pointer hover and clicks for this scene every frame. The pointer is the OS mouse, or the
 * CursorUI object's position while GlobalSetScript.JimaeFrag is true, and cursor shapes go to
 * Cursor.SetCursor or to CursorJimae.JimaeCursorChange on the same flag. Update raycasts through
 * the child GUI camera into SetPropaty-tagged UI models and handles their hover scaling and
 * "CheckObject" presses from Rewired player 0. LateUpdate then raycasts through NowCam's current
 * camera and picks the cursor shape for world objects, so its choice lands after Update's in the
 * same frame. Awake must run before Start, and the shared `hit` field is rewritten by whichever
 * raycast ran last.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Rewired;
using UnityEngine.UI;

/// <summary>
/// Start needs children named GUI_Camera, skipUI, skipUI_Tutorial, the three bk_icon_ objects and
/// every icon_ object, plus several scene objects found by name. If one is missing, reading
/// .gameObject or GetComponent on null throws and Start stops at that point.
/// </summary>
public class MouseGawari : MonoBehaviour {
	/// <summary>
	/// Read once in Start. LateUpdate compares it with "Title" to turn on the language and exit
	/// button handling.
	/// </summary>
	private string sceneName;

//Global_Nullオブジェクト
	private GameObject Global_Null;
	private GlobalSet GlobalSetScript;
	public AudioClip SE_crick;
	private NowCam NowCamScript;//globalnullにおいたカメラスクリプト
	/// <summary>
	/// LateUpdate stops before any cursor work while this image's alpha is non-zero.
	/// </summary>
	private Image fadePanel;//フェードはInputモーションおいてるし、throwマネージャーも検知してるからInputも検知してるけど、めんどいから

	/// <summary>
	/// Receives the shape names "Yubi", "Hand", "Manu" and "Def" in place of Cursor.SetCursor
	/// whenever JimaeFrag is true.
	/// </summary>
	private CursorJimae CursorJimaeScript;
	private GameObject CursorUI;
	/// <summary>
	/// ray1 is cast through GUIcam in Update. ray2 is cast through the current world camera in
	/// LateUpdate.
	/// </summary>
	private Ray ray1;
	private Ray ray2;
	private Texture2D cursor_Yubi;
	private Texture2D cursor_Hand;
	private Texture2D cursor_Manu;
	/// <summary>
	/// Pixel offsets of the click point inside each texture, counted from its top-left corner.
	/// Start sets them to Yubi (13,0), Hand (13,13) and Manu (10,0).
	/// </summary>
	private Vector2 hotSpotYubi;
	private Vector2 hotSpotHand;
	private Vector2 hotSpotManu;
	/// <summary>
	/// Shared by both raycasts. LateUpdate's Physics.Raycast overwrites whatever Update stored, and
	/// each method reads only what its own raycast just wrote.
	/// </summary>
	private RaycastHit hit;

	/// <summary>
	/// Update's component from the GUI hit. CompSetP below holds LateUpdate's component, so the two
	/// passes never read each other's result.
	/// </summary>
	private SetPropaty SetPropatyScript;
	private SetPropaty CompSetP;
	private Camera GUIcam;

	//タイトル画面オブジェクト
	private GameObject Canvas1;
	private GameObject Btn_Start;
	private GameObject Btn_Continue;
	private GameObject Btn_Back;
	private iroiroTitle iroiroTitleScript;

	//この段落のオブジェクトは復帰しない
	private GameObject BGM_Introer;
	private GameObject BGM_Looper;
	private GameObject ME_Introer;
	private GameObject ME_Looper;
	private GameObject Event_SE1;
	private GameObject Event_SE2;

	//箱スカUI操作
	private GameObject skipUI;
	private GameObject skipUI_Tutorial;
	private GameObject bk_icon_NG;
	private GameObject bk_icon_MT;
	private GameObject bk_icon_KG;

	//アイテム選択UI
	private GameObject icon_10;
	private GameObject icon_11;
	private GameObject icon_12;
	private GameObject icon_13;
	private GameObject icon_14;
	private GameObject icon_15;
	private GameObject icon_16;
	private GameObject icon_17;
	private GameObject icon_18;
	private GameObject icon_19;
	private GameObject icon_20;
	private GameObject icon_21;
	private GameObject icon_22;
	private GameObject icon_23;
	private GameObject icon_24;
	private GameObject icon_25;
	private GameObject icon_26;
	private GameObject icon_27;
	private GameObject icon_28;
	private GameObject icon_29;
	private GameObject icon_36;
	private GameObject icon_37;
	private GameObject icon_38;
	private GameObject icon_39;
	private GameObject icon_40;
	private GameObject icon_41;
	private GameObject icon_42;
	private GameObject icon_43;
	private GameObject icon_44;
	private GameObject icon_45;
	private GameObject icon_46;
	private GameObject icon_59;
	private GameObject icon_60;
	private GameObject icon_61;
	private GameObject icon_62;
	private GameObject icon_63;
	private GameObject icon_64;
	private GameObject icon_65;
	private GameObject icon_66;
	private GameObject icon_67;
	private GameObject icon_68;
	private GameObject icon_69;
	private GameObject icon_70;
	private GameObject icon_71;
	private GameObject icon_72;
	private GameObject icon_73;
	private GameObject icon_74;
	private GameObject icon_75;
	private GameObject icon_76;
	/// <summary>
	/// itemIconMoto clears this text once Btn_Use sits at or below local y -360.
	/// </summary>
	private Text bikouText;
	private Image Btn_Use;
	/// <summary>
	/// LateUpdate treats a null texture here as one of the conditions for the "Manu" cursor over
	/// haruka.
	/// </summary>
	private RawImage objPanel;//HGなんか出てるかチェックに必要

//ユーザデータ取得
	private Kioku KiokuScript;


	//Awake,Start,Updateの順番で動く　Awakeはオブジェクト生成後、Startは動作開始前
	void Awake () {
//Global_Null関係
		Global_Null = GameObject.Find("Global_Null");
		// Start reads Global_Null and Canvas1, so these lookups have to stay in Awake, which runs
		// before any Start. GameObject.Find only returns active objects.
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

//カーソルUI
		Canvas1 = GameObject.Find("Canvas1");
		// transform.Find with a plain name searches direct children only, so CursorUI must sit
		// directly under Canvas1.
		CursorUI = Canvas1.transform.Find("CursorUI").gameObject;
		CursorJimaeScript = CursorUI.GetComponent<CursorJimae>();
	}

	void Start () {
		// Every click test uses this player. GetButtonDown is true only on the press frame, and
		// GetButtonUp only on the release frame.
		player0 = ReInput.players.GetPlayer(0);

		sceneName = SceneManager.GetActiveScene ().name;
		NowCamScript = Global_Null.GetComponent<NowCam>();
		fadePanel = GameObject.Find("fadePanel").GetComponent<Image>();



//GUIカメラ
		CursorTexture CursorTextureScript = Global_Null.GetComponent<CursorTexture>();
		cursor_Yubi = CursorTextureScript.cursor_Yubi;
		cursor_Hand = CursorTextureScript.cursor_Hand;
		cursor_Manu = CursorTextureScript.cursor_Manu;

		hotSpotYubi.x = 13f;
		hotSpotYubi.y = 0f;
		hotSpotHand.x = 13f;
		hotSpotHand.y = 13f;
		hotSpotManu.x = 10f;
		hotSpotManu.y = 0f;

		// Must be a direct child of this object. Every ray1 in Update is cast through it.
		GameObject GUIcamera = transform.Find("GUI_Camera").gameObject;
		GUIcam = GUIcamera.GetComponent<Camera>();


//タイトル画面
		Btn_Start = Canvas1.transform.Find("Btn_Start").gameObject;
		Btn_Continue = Canvas1.transform.Find("Btn_Continue").gameObject;
		Btn_Back = Canvas1.transform.Find("Btn_Back").gameObject;
		GameObject Title_WorldTitle = GameObject.Find("Title_World");
		iroiroTitleScript = Title_WorldTitle.GetComponent<iroiroTitle>();


		BGM_Introer = GameObject.Find("BGM_Introer");
		BGM_Looper = GameObject.Find("BGM_Looper");
		ME_Introer = GameObject.Find("ME_IntroerA");
		ME_Looper = GameObject.Find("ME_LooperA");
		Event_SE1 = GameObject.Find("Event_SE1");
		Event_SE2 = GameObject.Find("Event_SE2");

//箱
		skipUI = transform.Find("skipUI").gameObject;
		skipUI_Tutorial = transform.Find("skipUI_Tutorial").gameObject;
		bk_icon_NG = transform.Find("bk_icon_NG").gameObject;
		bk_icon_MT = transform.Find("bk_icon_MT").gameObject;
		bk_icon_KG = transform.Find("bk_icon_KG").gameObject;

		icon_10 = transform.Find("icon_10").gameObject;
		icon_11 = transform.Find("icon_11").gameObject;
		icon_12 = transform.Find("icon_12").gameObject;
		icon_13 = transform.Find("icon_13").gameObject;
		icon_14 = transform.Find("icon_14").gameObject;
		icon_15 = transform.Find("icon_15").gameObject;
		icon_16 = transform.Find("icon_16").gameObject;
		icon_17 = transform.Find("icon_17").gameObject;
		icon_18 = transform.Find("icon_18").gameObject;
		icon_19 = transform.Find("icon_19").gameObject;
		icon_20 = transform.Find("icon_20").gameObject;
		icon_21 = transform.Find("icon_21").gameObject;
		icon_22 = transform.Find("icon_22").gameObject;
		icon_23 = transform.Find("icon_23").gameObject;
		icon_24 = transform.Find("icon_24").gameObject;
		icon_25 = transform.Find("icon_25").gameObject;
		icon_26 = transform.Find("icon_26").gameObject;
		icon_27 = transform.Find("icon_27").gameObject;
		icon_28 = transform.Find("icon_28").gameObject;
		icon_29 = transform.Find("icon_29").gameObject;
		icon_36 = transform.Find("icon_36").gameObject;
		icon_37 = transform.Find("icon_37").gameObject;
		icon_38 = transform.Find("icon_38").gameObject;
		icon_39 = transform.Find("icon_39").gameObject;
		icon_40 = transform.Find("icon_40").gameObject;
		icon_41 = transform.Find("icon_41").gameObject;
		icon_42 = transform.Find("icon_42").gameObject;
		icon_43 = transform.Find("icon_43").gameObject;
		icon_44 = transform.Find("icon_44").gameObject;
		icon_45 = transform.Find("icon_45").gameObject;
		icon_46 = transform.Find("icon_46").gameObject;
		icon_59 = transform.Find("icon_59").gameObject;
		icon_60 = transform.Find("icon_60").gameObject;
		icon_61 = transform.Find("icon_61").gameObject;
		icon_62 = transform.Find("icon_62").gameObject;
		icon_63 = transform.Find("icon_63").gameObject;
		icon_64 = transform.Find("icon_64").gameObject;
		icon_65 = transform.Find("icon_65").gameObject;
		icon_66 = transform.Find("icon_66").gameObject;
		icon_67 = transform.Find("icon_67").gameObject;
		icon_68 = transform.Find("icon_68").gameObject;
		icon_69 = transform.Find("icon_69").gameObject;
		icon_70 = transform.Find("icon_70").gameObject;
		icon_71 = transform.Find("icon_71").gameObject;
		icon_72 = transform.Find("icon_72").gameObject;
		icon_73 = transform.Find("icon_73").gameObject;
		icon_74 = transform.Find("icon_74").gameObject;
		icon_75 = transform.Find("icon_75").gameObject;
		icon_76 = transform.Find("icon_76").gameObject;

		// Searched scene-wide. The objects must be active when Start runs or GetComponent throws
		// on null.
		bikouText = GameObject.Find("bikou").GetComponent<Text>();
		Btn_Use = GameObject.Find("Btn_Use").GetComponent<Image>();
		objPanel = GameObject.Find("objPanel").GetComponent<RawImage>();


		GameObject NonDelGameObj = GameObject.Find("NonDel");
		// LateUpdate's language buttons write nowGengo here.
		KiokuScript = NonDelGameObj.GetComponent<Kioku>();


	}

	

	//大スカの説明画面とかチュートリアルの会話中とかじゃない限り動く
	//Playerタグつけちゃダメ
	Player player0;

	static Dictionary<string, int> hf;
	
	// Update is called once per frame
	void Update () {
//Input.mousePosition2Dの世界座標
		if (GlobalSetScript.JimaeFrag==false) {
			// In JimaeFrag mode the CursorUI transform position is passed as the screen point in
			// place of Input.mousePosition.
			ray1 = GUIcam.ScreenPointToRay (Input.mousePosition);
		} else {
			ray1 = GUIcam.ScreenPointToRay (CursorUI.transform.position);
		}

		// There are three outcomes: a hit carrying SetPropaty, a hit without it, or no hit. The
		// last two restore every hover scale to rest and call itemIconMoto.
		if (Physics.Raycast (ray1, out hit)) {
			SetPropatyScript = hit.transform.GetComponent <SetPropaty> ();
			if (SetPropatyScript != null) {
//mon1-11以外の物
				if (SetPropatyScript.category == "Btn_model") {
					if (GlobalSetScript.JimaeFrag==false) {
						Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange ("Yubi");
					}
					switch (SetPropatyScript.namae) {
					case "Btn_Start_model":
						Btn_Start.transform.localScale = new Vector3 (1.03f, 1.03f, 1f);


						// The sound and Btn_Start_ON both fire on the press frame itself.
						if (player0.GetButtonDown("CheckObject")) {
							GlobalSetScript.playSE_system (SE_crick, 1f);

							iroiroTitleScript.Btn_Start_ON ();

						}
						break;
					case "Btn_Continue_model":
						Btn_Continue.transform.localScale = new Vector3 (1.03f, 1.03f, 1f);


						if (player0.GetButtonDown("CheckObject")) {
							GlobalSetScript.playSE_system (SE_crick, 1f);

							iroiroTitleScript.Btn_Continue_ON ();
						}
						break;

					case "Btn_Back_model":
						Btn_Back.transform.localScale = new Vector3 (1.03f, 1.03f, 1f);

						// On Back, the sound plays on press, but teardown waits for release. The
						// release is seen only if the pointer is still over this model, because
						// the check lives inside this case.
						if (player0.GetButtonDown("CheckObject")) {
							GlobalSetScript.playSE_system (SE_crick, 1f);
						}
						if (player0.GetButtonUp("CheckObject")) {
							// Runs the same teardown sequence as TitleReturn.
							NowCamScript.CamFalse();

							GetComponent<ButtonDes>().Shiiteki_Destroy();
							Canvas1.GetComponent<ButtonDes>().Shiiteki_Destroy();
							Global_Null.GetComponent<ButtonDes>().Shiiteki_Destroy();
							BGM_Introer.GetComponent<ButtonDes>().Shiiteki_Destroy();
							BGM_Looper.GetComponent<ButtonDes>().Shiiteki_Destroy();
							ME_Introer.GetComponent<ButtonDes>().Shiiteki_Destroy();
							ME_Looper.GetComponent<ButtonDes>().Shiiteki_Destroy();
							Event_SE1.GetComponent<ButtonDes>().Shiiteki_Destroy();
							Event_SE2.GetComponent<ButtonDes>().Shiiteki_Destroy();

							Global_Null.GetComponent<basyoIdou>().Btn_Back_ON();

						}
						break;
					}
				} else {
					// The cursor is reset to default first. A matching category check below can
					// set Yubi again in the same frame, so the last call wins.
					if (GlobalSetScript.JimaeFrag==false) {
						Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange ("Def");
					}
					Btn_Start.transform.localScale = new Vector3 (1f, 1f, 1f);
					Btn_Continue.transform.localScale = new Vector3 (1f, 1f, 1f);
					Btn_Back.transform.localScale = new Vector3 (1f, 1f, 1f);

					// While hovered, skipUI grows from 10.5×2.8 to 10.7×3, which is +0.2 on each
					// axis. The return skips the later resets and itemIconMoto, so bk and item
					// icons keep their scale from earlier frames.
					if (SetPropatyScript.category == "skip_Icon") {
						if (GlobalSetScript.JimaeFrag==false) {
							Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange ("Yubi");
						}
						skipUI.transform.localScale = new Vector3 (10.7f, 3f, 1f);
						if (player0.GetButtonDown("CheckObject")) {
							skipUI.GetComponent<RTskip> ().OnMouseGawari ();
						}
						return;
					} else {
						skipUI.transform.localScale = new Vector3 (10.5f, 2.8f, 1f);
					}

					// This is reached only when the hit is not a skip_Icon, so skipUI has already
					// been restored above.
					if (SetPropatyScript.category == "skipTutorial_Icon") {
						if (GlobalSetScript.JimaeFrag==false) {
							Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange ("Yubi");
						}
						skipUI_Tutorial.transform.localScale = new Vector3 (18.4f, 3f, 1f);
						if (player0.GetButtonDown("CheckObject")) {
							skipUI_Tutorial.GetComponent<RTskip> ().OnMouseGawari ();
						}
						return;
					} else {
						skipUI_Tutorial.transform.localScale = new Vector3 (18.2f, 2.8f, 1f);
					}

					// Each icon receives OnMouseGawari with its own name as the argument. If namae
					// matches none of the cases, the cursor still becomes Yubi but nothing is
					// scaled. The return skips the item icon reset.
					if (SetPropatyScript.category == "bk_Icon") {
						if (GlobalSetScript.JimaeFrag==false) {
							Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange ("Yubi");
						}
						switch (SetPropatyScript.namae) {
						case "bk_icon_NG":
							bk_icon_NG.transform.localScale = new Vector3 (3.3f, 3f, 1f);
							if (player0.GetButtonDown("CheckObject")) {
								bk_icon_NG.SendMessage ("OnMouseGawari", "bk_icon_NG");
							}
							break;
						case "bk_icon_MT":
							bk_icon_MT.transform.localScale = new Vector3 (3.3f, 3f, 1f);
							if (player0.GetButtonDown("CheckObject")) {
								bk_icon_MT.SendMessage ("OnMouseGawari", "bk_icon_MT");
							}
							break;
						case "bk_icon_KG":
							bk_icon_KG.transform.localScale = new Vector3 (3.3f, 3f, 1f);
							if (player0.GetButtonDown("CheckObject")) {
								bk_icon_KG.SendMessage ("OnMouseGawari", "bk_icon_KG");
							}
							break;
						}
						return;
					} else {
						bk_icon_NG.transform.localScale = new Vector3(3.1f, 2.8f, 1f);
						bk_icon_MT.transform.localScale = new Vector3(3.1f, 2.8f, 1f);
						bk_icon_KG.transform.localScale = new Vector3 (3.1f, 2.8f, 1f);
					}

					// The hovered icon receives OnMouseEnterGawari every frame it stays under the
					// pointer, not just on entry. The other icons get no exit message in this
					// branch. When NowPlayRT is 24, nothing here runs and the default cursor set
					// above remains.
					if (SetPropatyScript.category == "item_Icon") {
						if (GlobalSetScript.NowPlayRT != 24) {
							if (GlobalSetScript.JimaeFrag==false) {
								Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
							} else {
								CursorJimaeScript.JimaeCursorChange ("Yubi");
							}

							GameObject obj = hit.transform.gameObject;
							obj.SendMessage ("OnMouseEnterGawari", obj);

							if (player0.GetButtonDown("CheckObject")) {
								obj.SendMessage ("OnMouseDownGawari", obj);
							}
						}
					} else {
						// Any other SetPropaty category clears all item icon hover states.
						itemIconMoto ();
					}
				}
				//SetPropatyがついたオブジェクトが検知されてない
			} else {
				// The hit has no SetPropaty. Everything is restored to the same rest values used
				// in the earlier else branches, and those values must stay identical in all three
				// places.
				if (GlobalSetScript.JimaeFrag==false) {
					Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
				} else {
					CursorJimaeScript.JimaeCursorChange ("Def");
				}

				Btn_Start.transform.localScale = new Vector3 (1f, 1f, 1f);
				Btn_Continue.transform.localScale = new Vector3 (1f, 1f, 1f);
				Btn_Back.transform.localScale = new Vector3 (1f, 1f, 1f);
				skipUI.transform.localScale = new Vector3 (10.5f, 2.8f, 1f);
				skipUI_Tutorial.transform.localScale = new Vector3 (18.2f, 2.8f, 1f);
				bk_icon_NG.transform.localScale = new Vector3 (3.1f, 2.8f, 1f);
				bk_icon_MT.transform.localScale = new Vector3 (3.1f, 2.8f, 1f);
				bk_icon_KG.transform.localScale = new Vector3 (3.1f, 2.8f, 1f);

				itemIconMoto ();
			}
			//レイを飛ばしたけど、何もObjectがない場合
		} else {
			// The ray hit nothing. Same restore as the branch above.
			if (GlobalSetScript.JimaeFrag==false) {
				Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
			} else {
				CursorJimaeScript.JimaeCursorChange ("Def");
			}

			Btn_Start.transform.localScale = new Vector3 (1f, 1f, 1f);
			Btn_Continue.transform.localScale = new Vector3 (1f, 1f, 1f);
			Btn_Back.transform.localScale = new Vector3 (1f, 1f, 1f);
			skipUI.transform.localScale = new Vector3 (10.5f, 2.8f, 1f);
			skipUI_Tutorial.transform.localScale = new Vector3 (18.2f, 2.8f, 1f);
			bk_icon_NG.transform.localScale = new Vector3 (3.1f, 2.8f, 1f);
			bk_icon_MT.transform.localScale = new Vector3 (3.1f, 2.8f, 1f);
			bk_icon_KG.transform.localScale = new Vector3 (3.1f, 2.8f, 1f);

			itemIconMoto ();
		}
	}

	/// <summary>
	/// Resets the cursor and sends OnMouseExitGawari to all 49 icons, which is 49 SendMessage calls
	/// on every frame the pointer is off an item icon. SendMessage with no options requires a
	/// receiver, so an icon lacking the method logs an error.
	/// </summary>
	void itemIconMoto () {
		if (GlobalSetScript.JimaeFrag==false) {
			Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
		} else {
			CursorJimaeScript.JimaeCursorChange ("Def");
		}
		icon_10.SendMessage("OnMouseExitGawari");
		icon_11.SendMessage("OnMouseExitGawari");
		icon_12.SendMessage("OnMouseExitGawari");
		icon_13.SendMessage("OnMouseExitGawari");
		icon_14.SendMessage("OnMouseExitGawari");
		icon_15.SendMessage("OnMouseExitGawari");
		icon_16.SendMessage("OnMouseExitGawari");
		icon_17.SendMessage("OnMouseExitGawari");
		icon_18.SendMessage("OnMouseExitGawari");
		icon_19.SendMessage("OnMouseExitGawari");
		icon_20.SendMessage("OnMouseExitGawari");
		icon_21.SendMessage("OnMouseExitGawari");
		icon_22.SendMessage("OnMouseExitGawari");
		icon_23.SendMessage("OnMouseExitGawari");
		icon_24.SendMessage("OnMouseExitGawari");
		icon_25.SendMessage("OnMouseExitGawari");
		icon_26.SendMessage("OnMouseExitGawari");
		icon_27.SendMessage("OnMouseExitGawari");
		icon_28.SendMessage("OnMouseExitGawari");
		icon_29.SendMessage("OnMouseExitGawari");
		icon_36.SendMessage("OnMouseExitGawari");
		icon_37.SendMessage("OnMouseExitGawari");
		icon_38.SendMessage("OnMouseExitGawari");
		icon_39.SendMessage("OnMouseExitGawari");
		icon_40.SendMessage("OnMouseExitGawari");
		icon_41.SendMessage("OnMouseExitGawari");
		icon_42.SendMessage("OnMouseExitGawari");
		icon_43.SendMessage("OnMouseExitGawari");
		icon_44.SendMessage("OnMouseExitGawari");
		icon_45.SendMessage("OnMouseExitGawari");
		icon_46.SendMessage("OnMouseExitGawari");
		icon_59.SendMessage("OnMouseExitGawari");
		icon_60.SendMessage("OnMouseExitGawari");
		icon_61.SendMessage("OnMouseExitGawari");
		icon_62.SendMessage("OnMouseExitGawari");
		icon_63.SendMessage("OnMouseExitGawari");
		icon_64.SendMessage("OnMouseExitGawari");
		icon_65.SendMessage("OnMouseExitGawari");
		icon_66.SendMessage("OnMouseExitGawari");
		icon_67.SendMessage("OnMouseExitGawari");
		icon_68.SendMessage("OnMouseExitGawari");
		icon_69.SendMessage("OnMouseExitGawari");
		icon_70.SendMessage("OnMouseExitGawari");
		icon_71.SendMessage("OnMouseExitGawari");
		icon_72.SendMessage("OnMouseExitGawari");
		icon_73.SendMessage("OnMouseExitGawari");
		icon_74.SendMessage("OnMouseExitGawari");
		icon_75.SendMessage("OnMouseExitGawari");
		icon_76.SendMessage("OnMouseExitGawari");

		// Above y -360 the text is left as it is.
		if (Btn_Use.rectTransform.localPosition.y <= -360f) {
			bikouText.text = null;
		}
	}
//---------------ここより上は専用のiconがない時


	void LateUpdate () {
		// The pointer must lie strictly inside a fixed fraction of the screen, otherwise
		// LateUpdate stops and the cursor stays as Update set it. At 1280×720, x must fall between
		// 92 and 934 and y between about 70 and 704, with y measured from the bottom.
		if (GlobalSetScript.JimaeFrag==false) {
			if ((Input.mousePosition.x <= Screen.width * 0.071875f || Input.mousePosition.x >= Screen.width * 0.7296875f)
				|| (Input.mousePosition.y <= Screen.height * 0.0972f || Input.mousePosition.y >= Screen.height * 0.9777f)) {
				return;
			}
		} else {
			if ((CursorUI.transform.position.x <= Screen.width * 0.071875f || CursorUI.transform.position.x >= Screen.width * 0.7296875f)
				|| (CursorUI.transform.position.y <= Screen.height * 0.0972f || CursorUI.transform.position.y >= Screen.height * 0.9777f)) {
				return;
			}
		}

		// This is an exact comparison, so any non-zero alpha, even a tiny one partway through a
		// fade, skips the whole pass.
		if (fadePanel.color.a != 0) {
			return;//フェード中はSE鳴らない
		}
//クリック音出さない判定
		if (GlobalSetScript.joutaiList.Contains("crickCanNot") == true) {
			return;
		}
//カメラのnullチェック(セーブ地点ロードの際に使う)
		if (NowCamScript.NowCamera == null) {
			return;
		}

		if (GlobalSetScript.JimaeFrag==false) {
			// GetComponent<Camera> runs on every frame, so a camera swapped by NowCam takes effect
			// at once.
			ray2 = NowCamScript.NowCamera.GetComponent<Camera>().ScreenPointToRay (Input.mousePosition);
		} else {
			ray2 = NowCamScript.NowCamera.GetComponent<Camera>().ScreenPointToRay (CursorUI.transform.position);
		}

		if (Physics.Raycast (ray2, out hit)) {
			CompSetP = hit.transform.GetComponent <SetPropaty> ();
			if (CompSetP != null) {

				if (GlobalSetScript.joutaiList.Contains("crickCanNot") == true) {
					return;
				}

				// Either EVcamfrag value forces the default cursor and skips every check below.
				if (GlobalSetScript.EVcamfrag == 200 || GlobalSetScript.EVcamfrag == 1000) {

					if (GlobalSetScript.JimaeFrag==false) {
						Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange ("Def");
					}
					return;
				}
//タイトル画面処理
				if (sceneName == "Title" && CompSetP.category == "tsuika_Button") {
					if (GlobalSetScript.JimaeFrag==false) {
						Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange ("Yubi");
					}

					if (player0.GetButtonDown("CheckObject")) {
						GlobalSetScript.playSE_system (SE_crick, 1f);
					}

					if (CompSetP.namae == "exit_Model") {
						hit.transform.localScale = new Vector3 (1.1f, 1.1f, 1f);

						if (player0.GetButtonUp("CheckObject")) {
							Application.Quit ();
						}
					} else {
						hit.transform.localScale = new Vector3 (2.5f, 1.1f, 1f);

						if (player0.GetButtonUp("CheckObject")) {
							switch (CompSetP.namae) {
							case "japan_Model":
								// nowGengo is written before either follow-up call. Japanese goes
								// through TitleReturn, while the other three languages call
								// gengoChangeing.
								KiokuScript.nowGengo = "Japanese";
								//Continueのときに出すタイトル画面やり直すため　英語⇄日本語相互接続
								TitleReturn ();

								break;

							case "english_Model":
								KiokuScript.nowGengo = "English";

								GlobalSetScript.gengoChangeing ();

								break;

							case "hantai_Model":
								
								KiokuScript.nowGengo = "ChineseTraditional";

								GlobalSetScript.gengoChangeing ();
								break;

							case "china_Model":
								KiokuScript.nowGengo = "Chinese";

								GlobalSetScript.gengoChangeing ();
								break;

							}
						}
					}
					return;
				}
//KNよりも高い優先度
				if (CompSetP.namae == "shikiba") {
					if (GlobalSetScript.JimaeFrag==false) {
						Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange ("Yubi");
					}
					return;
				}

				if (CompSetP.namae == "kageonna") {
					if (GlobalSetScript.JimaeFrag==false) {
						Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange ("Yubi");
					}
					return;
				}

				// All three conditions must hold, otherwise haruka falls through to the category
				// switch. Under cam_syukan the method returns without any cursor call, leaving
				// what Update set this frame.
				if (CompSetP.namae == "haruka" && GlobalSetScript.joutaiList.Contains ("Tutorial_Fix") == true && objPanel.texture == null) {
					if (NowCamScript.NowCamera.name != "cam_syukan") {
						if (GlobalSetScript.JimaeFrag==false) {
							Cursor.SetCursor (cursor_Manu, hotSpotManu, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange ("Manu");
						}
					}
					return;
				}
				switch (CompSetP.category) {
				case "map":
					if (GlobalSetScript.JimaeFrag==false) {
						Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange ("Def");
					}
					break;

				case "yuka":
					// Yubi needs all of the following: bun1 is not "nashi", it is at least four
					// characters long, it starts with the given four-character text, the camera is
					// cam_Mori_yuka01, and Ita_Used is absent from joutaiList. Every other path
					// gives the default cursor. The Length check keeps Substring(0,4) from
					// throwing on shorter strings.
					if (CompSetP.bun1 != "nashi") {
						if (CompSetP.bun1.Length >= 4 && CompSetP.bun1.Substring (0, 4) == "吊り橋だ") {
							if (NowCamScript.NowCamera.transform.name == "cam_Mori_yuka01" && !(GlobalSetScript.joutaiList.Contains ("Ita_Used"))) {
								if (GlobalSetScript.JimaeFrag==false) {
									Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
								} else {
									CursorJimaeScript.JimaeCursorChange ("Yubi");
								}
							} else {
								if (GlobalSetScript.JimaeFrag==false) {
									Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
								} else {
									CursorJimaeScript.JimaeCursorChange ("Def");
								}
							}
						} else {
							if (GlobalSetScript.JimaeFrag==false) {
								Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
							} else {
								CursorJimaeScript.JimaeCursorChange ("Def");
							}
						}
					} else {
						if (GlobalSetScript.JimaeFrag==false) {
							Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange ("Def");
						}
					}
					break;

				case "obj":
					// Only these two names get the Hand cursor. Every other obj gets Yubi.
					if (CompSetP.namae != "db_hander" && CompSetP.namae != "db_omamori") {
						if (GlobalSetScript.JimaeFrag==false) {
							Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange ("Yubi");
						}
					} else {
						if (GlobalSetScript.JimaeFrag==false) {
							Cursor.SetCursor (cursor_Hand, hotSpotHand, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange ("Hand");
						}
					}
					break;

				// These empty labels fall into the jikuura body, so all eight categories get Yubi.
				case "harifuda":
				case "square":
				case "door":
				case "hashigo":
				case "hashigo_col":
				case "deguchi":
				case "iriguchi":


				case "jikuura":
					if (GlobalSetScript.JimaeFrag==false) {
						Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange ("Yubi");
					}
					break;

				case "npc":
					// Only temochi_handle gets Hand among npc hits.
					if (CompSetP.namae != "temochi_handle") {
						if (GlobalSetScript.JimaeFrag==false) {
							Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange ("Yubi");
						}
					} else {
						if (GlobalSetScript.JimaeFrag==false) {
							Cursor.SetCursor (cursor_Hand, hotSpotHand, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange ("Hand");
						}
					}
					break;

				case "item":
					if (GlobalSetScript.JimaeFrag==false) {
						Cursor.SetCursor (cursor_Hand, hotSpotHand, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange ("Hand");
					}
					break;

				// An unknown category gets the default cursor.
				default:
					if (GlobalSetScript.JimaeFrag==false) {
						Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange ("Def");
					}
					break;
				}


				//ここまで

			} else {
				if (GlobalSetScript.JimaeFrag==false) {
					Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
				} else {
					CursorJimaeScript.JimaeCursorChange ("Def");
				}
			}

		}

	}

	/// <summary>
	/// Public. It is also called from the Japanese language button. Each of the nine objects must
	/// carry ButtonDes, because a null GetComponent throws and stops the remaining steps, including
	/// the final Btn_Back_ON call.
	/// </summary>
	public void TitleReturn()
	{
		NowCamScript.CamFalse();
		//ここでScriptをDestroyする

		GetComponent<ButtonDes>().Shiiteki_Destroy();
		Canvas1.GetComponent<ButtonDes>().Shiiteki_Destroy();
		Global_Null.GetComponent<ButtonDes>().Shiiteki_Destroy();
		BGM_Introer.GetComponent<ButtonDes>().Shiiteki_Destroy();
		BGM_Looper.GetComponent<ButtonDes>().Shiiteki_Destroy();
		ME_Introer.GetComponent<ButtonDes>().Shiiteki_Destroy();
		ME_Looper.GetComponent<ButtonDes>().Shiiteki_Destroy();
		Event_SE1.GetComponent<ButtonDes>().Shiiteki_Destroy();
		Event_SE2.GetComponent<ButtonDes>().Shiiteki_Destroy();

		Global_Null.GetComponent<basyoIdou>().Btn_Back_ON();
	}
}
