/*
 * Turns a clickable object into a skip button for the running real-time event. Hovering changes
 * its scale and the cursor, using either Cursor.SetCursor or CursorJimae depending on
 * GlobalSet.JimaeFrag. A click (OnMouseDown) or a call to OnMouseGawari reads GlobalSet.NowPlayRT,
 * plays a click sound and sends the matching end message to the object named camTempLegacy. When
 * NowPlayRT is 0 there is no event running, and the button does nothing.
 */
using UnityEngine;

//スキップ判定スクリプト

public class RTskip : MonoBehaviour {

	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	Texture2D cursor_Yubi;
	Vector2 hotSpotYubi;
	public AudioClip SE_crick;

	CursorJimae CursorJimaeScript;


	void Awake () {

		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		GameObject CursorUI = GameObject.Find ("Canvas1/CursorUI");
		CursorJimaeScript = CursorUI.GetComponent<CursorJimae> ();
	}


	void Start () {

		CursorTexture CursorScript = Global_Null.GetComponent<CursorTexture> ();
		cursor_Yubi = CursorScript.cursor_Yubi;
		// The hotspot is the click point inside the cursor texture, measured in pixels from its
		// top-left corner.
		hotSpotYubi = new Vector2(13,0);
	}


	void OnMouseEnter(){

		// Only these two object names are handled; any other name keeps its scale but still gets
		// the cursor change. The hover size is 0.2 larger on both axes than the exit size, so 10.5
		// by 2.8 grows to 10.7 by 3.
		switch (transform.name){		//マウスを乗せると拡大

		case "skipUI":
			transform.localScale = new Vector3(10.7f, 3f,1);
			break;
		case "skipUI_Tutorial":
			transform.localScale = new Vector3(18.4f, 3f, 1);
			break;

		}

		//JimaeFragでカーソルを切り替え
		if(GlobalSetScript.JimaeFrag==false){
			Cursor.SetCursor(cursor_Yubi, hotSpotYubi, CursorMode.Auto); //指差し
		}else{
			
			CursorJimaeScript.JimaeCursorChange ("Yubi");
		}
	}

	void OnMouseExit(){
		switch (transform.name){
		case "skipUI":
			transform.localScale = new Vector3(10.5f, 2.8f, 1);
			break;
		case "skipUI_Tutorial":
			transform.localScale = new Vector3(18.2f, 2.8f, 1);
			break;
		}

		if(GlobalSetScript.JimaeFrag==false){
			// Passing null restores the system default cursor.
			Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto); //通常マウス
		}else{
			
			CursorJimaeScript.JimaeCursorChange ("Def");
		}
	}


	void OnMouseDown () {

		if (GlobalSetScript.NowPlayRT == 0) {//リアルタイム中ではない場合
			return;
		}

		GlobalSetScript.playSE_system(SE_crick,1.0f);

		// The object is looked up on each click rather than cached. The lookup runs before the
		// switch, even for values that send nothing.
		GameObject camTempLegacy=GameObject.Find("camTempLegacy");

		// Each value from 1 to 23 maps to one event's end routine, except 11 and 12, which play
		// the click sound and send nothing. Values outside that range also send nothing.
		switch (GlobalSetScript.NowPlayRT) {

		case 1:
			camTempLegacy.SendMessage ("RTEV_mizuchiIN_End");
			break;
		case 2:
			camTempLegacy.SendMessage ("RTEV_mizuchiOut_End");
			break;
		case 3:
			camTempLegacy.SendMessage ("RTEV_haruStand_End");
			break;
		case 4:
			camTempLegacy.SendMessage ("RTEV_MonClose_End");
			break;
		case 5:
			camTempLegacy.SendMessage ("RTEV_aoiNekase_End");
			break;
		case 6:
			camTempLegacy.SendMessage ("RTEV_kaihou_End");
			break;
		case 7:
			camTempLegacy.SendMessage ("RTEV_ushioniIN_End");
			break;
		case 8:
			camTempLegacy.SendMessage ("RTEV_suikoIN_End");
			break;
		case 9:
			camTempLegacy.SendMessage ("RTEV_yayoiLook_End");
			break;
		case 10:
			camTempLegacy.SendMessage ("RTEV_inBedRoom_End");
			break;
		case 11:
			break;
		case 12:
			break;
		case 13:
			// Unity's Vector3 equality is approximate, so this matches when the object sits within
			// a tiny distance of (0, 150, 0). That position selects the after-opening routine
			// instead of the opening end routine.
			if(camTempLegacy.transform.position==new Vector3(0, 150, 0)){
				camTempLegacy.SendMessage ("RTEV_Opening_After");
			}else{
				camTempLegacy.SendMessage ("RTEV_Opening_End");
			}
			break;
		case 14:

			// The Contains check keeps the flag from being added twice when this case runs more
			// than once.
			if (!GlobalSetScript.joutaiList.Contains("DamageManual_Fix")){
				GlobalSetScript.joutaiList.Add("DamageManual_Fix");			//強制攻撃説明書消去、後の説明で部屋の解放ようにフラグ追加
			}

			camTempLegacy.SendMessage ("Tutorial_Fixed");
			break;

		case 15:
			camTempLegacy.SendMessage ("RTEV_ushioniRev_End");
			break;
		case 16:
			camTempLegacy.SendMessage ("RTEV_sabutaAgeru_End");
			break;
		case 17:
			camTempLegacy.SendMessage ("RTEV_suikoRev_End");
			break;
		case 18:
			camTempLegacy.SendMessage ("RTEV_saneLook_End");
			break;
		case 19:
			camTempLegacy.SendMessage ("RTEV_saneKikanA_End");
			break;
		case 20:
			camTempLegacy.SendMessage ("RTEV_LastBossIN_End");
			break;
		case 21:
			camTempLegacy.SendMessage ("RTEV_escape_End");
			break;
		case 22:
			camTempLegacy.SendMessage ("RTEV_jiken_End");
			break;
		case 23:
			camTempLegacy.SendMessage ("RTEV_saneKikanB_End");
			break;

		}

	}
		
	/// <summary>
	/// Public entry with the same dispatch as OnMouseDown. Any change to one switch must be made in
	/// the other, or the two skip paths will end events differently.
	/// </summary>
	public void OnMouseGawari () {//Mouse0Keyで発動

		if (GlobalSetScript.NowPlayRT == 0) {//リアルタイム中ではない場合
			return;
		}

		GlobalSetScript.playSE_system(SE_crick,1.0f);

		GameObject camTempLegacy=GameObject.Find("camTempLegacy");

		switch (GlobalSetScript.NowPlayRT) {

		case 1:
			camTempLegacy.SendMessage ("RTEV_mizuchiIN_End");
			break;
		case 2:
			camTempLegacy.SendMessage ("RTEV_mizuchiOut_End");
			break;
		case 3:
			camTempLegacy.SendMessage ("RTEV_haruStand_End");
			break;
		case 4:
			camTempLegacy.SendMessage ("RTEV_MonClose_End");
			break;
		case 5:
			camTempLegacy.SendMessage ("RTEV_aoiNekase_End");
			break;
		case 6:
			camTempLegacy.SendMessage ("RTEV_kaihou_End");
			break;
		case 7:
			camTempLegacy.SendMessage ("RTEV_ushioniIN_End");
			break;
		case 8:
			camTempLegacy.SendMessage ("RTEV_suikoIN_End");
			break;
		case 9:
			camTempLegacy.SendMessage ("RTEV_yayoiLook_End");
			break;
		case 10:
			camTempLegacy.SendMessage ("RTEV_inBedRoom_End");
			break;
		case 11:
			break;
		case 12:
			break;
		case 13:
			if(camTempLegacy.transform.position==new Vector3(0, 150, 0)){
				camTempLegacy.SendMessage ("RTEV_Opening_After");
			}else{
				camTempLegacy.SendMessage ("RTEV_Opening_End");
			}
			break;
		case 14:

			if (!GlobalSetScript.joutaiList.Contains("DamageManual_Fix")){
				GlobalSetScript.joutaiList.Add("DamageManual_Fix");			//強制攻撃説明書消去、後の説明で部屋の解放ようにフラグ追加
			}

			camTempLegacy.SendMessage ("Tutorial_Fixed");
			break;

		case 15:
			camTempLegacy.SendMessage ("RTEV_ushioniRev_End");
			break;
		case 16:
			camTempLegacy.SendMessage ("RTEV_sabutaAgeru_End");
			break;
		case 17:
			camTempLegacy.SendMessage ("RTEV_suikoRev_End");
			break;
		case 18:
			camTempLegacy.SendMessage ("RTEV_saneLook_End");
			break;
		case 19:
			camTempLegacy.SendMessage ("RTEV_saneKikanA_End");
			break;
		case 20:
			camTempLegacy.SendMessage ("RTEV_LastBossIN_End");
			break;
		case 21:
			camTempLegacy.SendMessage ("RTEV_escape_End");
			break;
		case 22:
			camTempLegacy.SendMessage ("RTEV_jiken_End");
			break;
		case 23:
			camTempLegacy.SendMessage ("RTEV_saneKikanB_End");
			break;

		}

	}
}
