/*
 * When the pointer enters this object's collider, OnMouseEnter picks a cursor shape: default,
 * Yubi, Hand or Manu. The choice comes from the object's SetPropaty category and name and from
 * flags and lists in GlobalSet. If JimaeFrag is false, the shape is applied as the system cursor
 * through Cursor.SetCursor. If it is true, the shape name is passed to CursorJimae, which swaps
 * the sprite of an on-screen UI cursor. OnMouseExit resets to the default shape by the same two
 * routes.
 */
using UnityEngine;

public class CursorChange : MonoBehaviour {

	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	NowCam NowCamScript;

	//２D配列画像
	Texture2D cursor_Yubi;
	Texture2D cursor_Hand;
	Texture2D cursor_Manu;

	//カーソルのホットスポット
	Vector2 hotSpotYubi;
	Vector2 hotSpotHand;
	Vector2 hotSpotManu;

	SetPropaty CompSetP;
	string bokoName;
	CursorJimae CursorJimaeScript;

	UnityEngine.UI.RawImage objPanel;

	/// <summary>
	/// Both lookups are by name and path, so Global_Null and Canvas1/CursorUI must exist when this
	/// object wakes.
	/// </summary>
	void Awake () {
		//Global_Null オブジェクト検索
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		GameObject CursorUIObj = GameObject.Find("Canvas1/CursorUI");
		CursorJimaeScript = CursorUIObj.GetComponent<CursorJimae>();
	}

	// Use this for initialization
	void Start () {
		//Global_Null オブジェクト検索
		NowCamScript = Global_Null.GetComponent<NowCam>();
		// The textures are read from the CursorTexture component on Global_Null instead of being
		// loaded here.
		CursorTexture CursorTextureScript = Global_Null.GetComponent<CursorTexture>();

		cursor_Yubi = CursorTextureScript.cursor_Yubi;
		cursor_Hand = CursorTextureScript.cursor_Hand;
		cursor_Manu = CursorTextureScript.cursor_Manu;

		// Hotspots are pixel offsets from the texture's top-left corner that mark the click point:
		// Yubi and Manu click on the top edge, Hand at (13, 13).
		hotSpotYubi = new Vector2(13, 0);
		hotSpotHand = new Vector2(13, 13);
		hotSpotManu = new Vector2(10, 0);

		// This may be null on objects without SetPropaty; OnMouseEnter then always shows the
		// default cursor.
		CompSetP = GetComponent<SetPropaty>();
		// A non-null texture on this RawImage blocks the Manu cursor in the haruka branch below.
		objPanel = GameObject.Find("objPanel").GetComponent<UnityEngine.UI.RawImage>();
	}

	/// <summary>
	/// Every branch ends in one of two outputs chosen by JimaeFrag. When EVcamfrag is 200 or 1000,
	/// the else branch further down forces the default cursor, whatever the object is.
	/// </summary>
	void OnMouseEnter() {
		if (CompSetP!=null) {
			// This returns without touching the cursor, so whatever shape was last set stays in
			// place.
			if (GlobalSetScript.joutaiList.Contains("crickCanNot")) {return;}//クリックできない状態でもリターン

			//EVcamフラグが収監房でも時計台でもないならリターン
			if (GlobalSetScript.EVcamfrag != 200 && GlobalSetScript.EVcamfrag != 1000) {
				//テキスト会話テレビ
				if (CompSetP.category == "tsuika_Button") {
					// The tsuika_Button, shikiba and kageonna checks run before the category
					// switch, so they win over the object's category.
					if (GlobalSetScript.JimaeFrag == false) {
						Cursor.SetCursor(cursor_Yubi, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange("Yubi");
					}
				//シキバ
				} else if (CompSetP.namae == "shikiba") {
					if (GlobalSetScript.JimaeFrag == false) {
						Cursor.SetCursor(cursor_Yubi, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange("Yubi");
					}
				//カゲオンナ
				} else if (CompSetP.namae == "kageonna") {
					if (GlobalSetScript.JimaeFrag == false) {
						Cursor.SetCursor(cursor_Yubi, hotSpotYubi, CursorMode.Auto);
					} else {
						CursorJimaeScript.JimaeCursorChange("Yubi");
					}
				//テキストチェック中はカーソルうpしない
				} else if (CompSetP.namae == "haruka" && GlobalSetScript.joutaiList.Contains("Tutorial_Fix") && !objPanel.texture) {
					// This branch is entered only if Tutorial_Fix is in joutaiList and objPanel
					// has no texture; otherwise a haruka object falls through to the category
					// switch. With the cam_syukan camera active, nothing is changed.
					if (NowCamScript.NowCamera.name != "cam_syukan") {
						if (GlobalSetScript.JimaeFrag == false) {
							Cursor.SetCursor(cursor_Manu, hotSpotManu, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange("Manu");
						}
					}
				//壁用カーソル
				} else {
				switch (CompSetP.category) {
					case "map":
						if (GlobalSetScript.JimaeFrag == false) {
							// Passing a null texture to Cursor.SetCursor restores the system
							// default cursor.
							Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange("Def");
						}

						break;
					case "yuka":
						// The Length check keeps Substring(0, 4) from throwing on texts shorter
						// than four characters.
						if (CompSetP.bun1 != "nashi" && CompSetP.bun1.Length >= 4 && CompSetP.bun1.Substring(0, 4) == "吊り橋だ") {
							
							// PC is looked up on every entry. The finger cursor appears only while
							// the player's bokoName is Mori_yuka01 and Ita_Used is not yet in
							// joutaiList; otherwise the default cursor is shown.
							GameObject PC = GameObject.Find ("PC");
							PCmove PCmoveScript = PC.GetComponent<PCmove> ();
							bokoName = PCmoveScript.bokoName;

							if (bokoName == "Mori_yuka01" && !GlobalSetScript.joutaiList.Contains("Ita_Used")) {
								if (GlobalSetScript.JimaeFrag == false) {
									Cursor.SetCursor(cursor_Yubi, hotSpotYubi, CursorMode.Auto);
								} else {
									CursorJimaeScript.JimaeCursorChange("Yubi");
								}
							} else {
								if (GlobalSetScript.JimaeFrag == false) {
									Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
								} else {
									CursorJimaeScript.JimaeCursorChange("Def");
								}
							}
						} else {
							if (GlobalSetScript.JimaeFrag == false) {
								Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
							} else {
								CursorJimaeScript.JimaeCursorChange("Def");
							}
						}

						break;
					case "obj":
						//テトリス
						if (CompSetP.namae == "db_hander" || CompSetP.namae == "db_omamori") {
							if (GlobalSetScript.JimaeFrag == false) {
								Cursor.SetCursor(cursor_Hand, hotSpotHand, CursorMode.Auto);
							} else {
								CursorJimaeScript.JimaeCursorChange("Hand");
							}
						} else {
							if (GlobalSetScript.JimaeFrag == false) {
								Cursor.SetCursor(cursor_Yubi, hotSpotYubi, CursorMode.Auto);
							} else {
								CursorJimaeScript.JimaeCursorChange("Yubi");
							}
						}
						break;
					// All of these categories share the Yubi cursor.
					case "harifuda":
					case "square":
					case "door":
					case "hashigo":
					case "hashigo_col":
					case "deguchi":
					case "iriguchi":
					case "jikuura":
						if (GlobalSetScript.JimaeFrag == false) {
							Cursor.SetCursor(cursor_Yubi, hotSpotYubi, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange("Yubi");
						}
						break;
					case "npc":
						//つまみの個別指定
						if (CompSetP.namae == "temochi_handle") {
							if (GlobalSetScript.JimaeFrag == false) {
								Cursor.SetCursor(cursor_Hand, hotSpotHand, CursorMode.Auto);
							} else {
								CursorJimaeScript.JimaeCursorChange("Hand");
							}
						} else {
							if (GlobalSetScript.JimaeFrag == false) {
								Cursor.SetCursor(cursor_Yubi, hotSpotYubi, CursorMode.Auto);
							} else {
								CursorJimaeScript.JimaeCursorChange("Yubi");
							}
						}
						break;
					case "item":
						if (GlobalSetScript.JimaeFrag == false) {
							Cursor.SetCursor(cursor_Hand, hotSpotHand, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange("Hand");
						}
						break;
					// Unlisted categories fall back to the default cursor.
					default:
						if (GlobalSetScript.JimaeFrag == false) {
							Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
						} else {
							CursorJimaeScript.JimaeCursorChange("Def");
						}

						break;
					}
				}
			} else {
				if (GlobalSetScript.JimaeFrag == false) {
					Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
				} else {
					CursorJimaeScript.JimaeCursorChange("Def");
				}
			}
		} else {
			if (GlobalSetScript.JimaeFrag == false) {
				Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
			} else {
				CursorJimaeScript.JimaeCursorChange("Def");
			}
		}
	}

	void OnMouseOver() {
	}
	/// <summary>
	/// The reset is unconditional: it ignores crickCanNot, the category and EVcamfrag.
	/// </summary>
	void OnMouseExit() {
		if (GlobalSetScript.JimaeFrag == false) {
			Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
		} else {
			CursorJimaeScript.JimaeCursorChange("Def");
		}
	}
}
