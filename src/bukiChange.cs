/*
 * Drives a weapon-icon button. Hovering enlarges it and shows a pointing cursor, through the
 * hardware cursor or through CursorJimae when GlobalSet.JimaeFrag is set. A click, or
 * OnMouseGawari with an icon name, plays a sound and repositions all three icons. Both paths do
 * nothing while EVcamfrag is 1 or more, while the fade panel is not fully transparent, or while an
 * object named mato_1 exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class bukiChange : MonoBehaviour {

	GameObject Global_Null;
	GlobalSet GlobalSetScript;

	Texture2D cursor_Yubi;
	Vector2 hotSpotYubi ;

	Image fadePanel;
	GameObject bk_icon_NG;
	GameObject bk_icon_MT;
	GameObject bk_icon_KG;

	public AudioClip SE_bukichen;

	CursorJimae CursorJimaeScript;

	/// <summary>
	/// GlobalSet and CursorJimae are found in Awake. Start then reads CursorTexture from the
	/// Global_Null object that Awake found.
	/// </summary>
	void Awake () {
		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();

		GameObject CursorUI = GameObject.Find ("Canvas1/CursorUI");
		CursorJimaeScript = CursorUI.GetComponent<CursorJimae> ();
	}

	// Use this for initialization
	void Start () {

		CursorTexture CursorTextureScript = Global_Null.GetComponent<CursorTexture> ();
		cursor_Yubi= CursorTextureScript.cursor_Yubi;
		// Unity measures the hotspot from the texture's top-left corner, so the click point sits
		// 13 pixels to the right.
		hotSpotYubi = new Vector2(13,0);

		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image>();
		bk_icon_NG =GameObject.Find ("bk_icon_NG");
		bk_icon_MT =GameObject.Find ("bk_icon_MT");
		bk_icon_KG =GameObject.Find ("bk_icon_KG");
	}


	void OnMouseEnter () {
		if (GlobalSetScript.EVcamfrag >= 1) {
			return;
		}
		transform.localScale = new Vector3 (3.3f,3.0f,1.0f);
		if (GlobalSetScript.JimaeFrag == false) {
			Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
		} else {
			CursorJimaeScript.JimaeCursorChange ("Yubi");
		}
	}

	void OnMouseOver () {
		// Put back the default cursor on every hovered frame while EVcamfrag is 200 or 1000.
		// OnMouseEnter sets no cursor in those states.
		if (GlobalSetScript.EVcamfrag == 200 || GlobalSetScript.EVcamfrag == 1000) {
			if (GlobalSetScript.JimaeFrag == false) {
				Cursor.SetCursor (null, Vector2.zero, CursorMode.Auto);
			} else {
				CursorJimaeScript.JimaeCursorChange ("Def");
			}
		}
	}

	void OnMouseExit () {
		// The scale is reset even when OnMouseEnter returned early, so the icon always ends at 3.1
		// by 2.8.
		transform.localScale = new Vector3 (3.1f,2.8f,1.0f);
		if (GlobalSetScript.JimaeFrag == false) {
			Cursor.SetCursor (null, Vector2.zero, CursorMode.Auto);
		} else {
			CursorJimaeScript.JimaeCursorChange ("Def");
		}
	}

	void OnMouseDown () {
		if (GlobalSetScript.EVcamfrag >= 1) {
			return;
		}
		if (fadePanel.color.a != 0.0f) {
			return;
		}
		if (GameObject.Find ("mato_1") != null) {
			return;
		}
		GlobalSetScript.playSE_system (SE_bukichen, 0.6f);
		// Each case sends the next icon in the cycle NG, MT, KG, NG to x 7.82. The other two go to
		// their own fixed x, for example clicking NG moves MT to 7.82.
		switch (transform.name) {
		case "bk_icon_NG":
			bk_icon_NG.transform.localPosition = new Vector3 (11.33f, -0.375f, 0.0f);
			bk_icon_MT.transform.localPosition = new Vector3 (7.82f, -0.375f, 0.0f);
			bk_icon_KG.transform.localPosition = new Vector3 (12.05f, -0.375f, 0.0f);
			break;
		case "bk_icon_MT":
			bk_icon_NG.transform.localPosition = new Vector3 (11.33f, -0.375f, 0.0f);
			bk_icon_MT.transform.localPosition = new Vector3 (11.69f, -0.375f, 0.0f);
			bk_icon_KG.transform.localPosition = new Vector3 (7.82f, -0.375f, 0.0f);
			break;
		case "bk_icon_KG":
			bk_icon_NG.transform.localPosition = new Vector3 (7.82f, -0.375f, 0.0f);
			bk_icon_MT.transform.localPosition = new Vector3 (11.69f, -0.375f, 0.0f);
			bk_icon_KG.transform.localPosition = new Vector3 (12.05f, -0.375f, 0.0f);
			break;
		}
	}
	/// <summary>
	/// Does the same as OnMouseDown, but the icon is chosen by the argument instead of this
	/// object's name, so other code can trigger a change.
	/// </summary>
	public void OnMouseGawari(string thisButton) {
		if (GlobalSetScript.EVcamfrag >= 1) {
			return;
		}
		if (fadePanel.color.a != 0.0f) {
			return;
		}
		if (GameObject.Find ("mato_1") != null) {
			return;
		}
		GlobalSetScript.playSE_system (SE_bukichen, 0.6f);

		// A name matching no case still plays the sound but moves nothing.
		switch (thisButton) {
		case "bk_icon_NG":
			bk_icon_NG.transform.localPosition = new Vector3 (11.33f, -0.375f, 0.0f);
			bk_icon_MT.transform.localPosition = new Vector3 (7.82f, -0.375f, 0.0f);
			bk_icon_KG.transform.localPosition = new Vector3 (12.05f, -0.375f, 0.0f);
			break;
		case "bk_icon_MT":
			bk_icon_NG.transform.localPosition = new Vector3 (11.33f, -0.375f, 0.0f);
			bk_icon_MT.transform.localPosition = new Vector3 (11.69f, -0.375f, 0.0f);
			bk_icon_KG.transform.localPosition = new Vector3 (7.82f, -0.375f, 0.0f);
			break;
		case "bk_icon_KG":
			bk_icon_NG.transform.localPosition = new Vector3 (7.82f, -0.375f, 0.0f);
			bk_icon_MT.transform.localPosition = new Vector3 (11.69f, -0.375f, 0.0f);
			bk_icon_KG.transform.localPosition = new Vector3 (12.05f, -0.375f, 0.0f);
			break;
		}
	}
}
