/*
 * Drives one inventory icon in a grid of eight slots: hovering enlarges it, swaps the cursor and
 * shows the slot's item text, and clicking queues the slot's item for use and asks for
 * confirmation. The slot is found by comparing the icon's world position with eight fixed points:
 * two columns at x -91.97 and -90.97 by four rows at y -1.14, -2.14, -3.15 and -4.15, giving index
 * row*2+column into GlobalSetScript.itemUDList. Shared state lives on the GlobalSet component of
 * Global_Null: JimaeFrag picks between the hardware cursor and the CursorJimae UI cursor, and a
 * click writes useList and itemFrag. The Gawari methods repeat the mouse handlers for callers that
 * pass the icon object in. Awake must run before Start, which reads Global_Null.
 */
using UnityEngine;

using UnityEngine.UI;															//UIに関する命令を使用可能にする
using UnityEngine.SceneManagement;												//SceneManagerを使用する宣言

public class iconClick : MonoBehaviour
{
		/// <summary>
		/// Refreshed from the active scene at the top of the hover and click handlers, so each one
		/// compares against the scene current at that moment.
		/// </summary>
		string sceneName;
		GameObject jc;
		Animator animatorJC;
		GameObject mn;
		Animator animatorMN;
		GameObject hsgSkin;
		Animator animatorHSG;
		GameObject Global_Null;
		GlobalSet GlobalSetScript;
		Texture2D cursor_Yubi;
		/// <summary>
		/// Pixel within cursor_Yubi that acts as the click point, measured from the texture's
		/// top-left corner.
		/// </summary>
		Vector2 hotSpotYubi;
		GameObject message;
		GameObject PC;
		PCmotion PCmotionScript;
		Animator animator;

		Text bikouText;
		Image Btn_Use;																//使う画像
		Image fadePanel;													//フェードパネル

		public AudioClip SE_crick;

		/// <summary>
		/// Raw hover text from column 7 of the matched slot, kept between calls; it starts as
		/// "nashi" in Start and keeps its last value when the icon matches no slot.
		/// </summary>
		string mojiSetsumei;

	GameObject CursorUI;
	CursorJimae CursorJimaeScript;


	void Awake ()																//スクリプトインスタンス化の際に最初に実行
		{
			// Global_Null must exist when this object wakes; if GameObject.Find returns null, the
			// GetComponent call throws.
			Global_Null = GameObject.Find ("Global_Null");
			GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
	
		GameObject canvas = GameObject.Find("Canvas1");

		// transform.Find searches Canvas1's children by name, so CursorUI is found even while
		// inactive, unlike GameObject.Find.
		CursorUI = canvas.transform.Find("CursorUI").gameObject;
		CursorJimaeScript = CursorUI.GetComponent<CursorJimae>();
	}

	// Use this for initialization
	void Start ()
		{
			sceneName = SceneManager.GetActiveScene ().name;
				
			// Read here rather than in Awake, relying on Global_Null having been set in Awake.
			CursorTexture CursorTextureScript = Global_Null.GetComponent<CursorTexture> ();
			cursor_Yubi = CursorTextureScript.cursor_Yubi;
			hotSpotYubi = new Vector2 (13, 0);

			message = GameObject.Find ("message");
			PC = GameObject.Find ("PC");
			PCmotionScript = PC.GetComponent<PCmotion> ();
			animator = PC.GetComponent<Animator> ();

			bikouText = GameObject.Find ("bikou").GetComponent<Text>();
			// Starts with no hover text; the enter handlers fill it and OnMouseExit clears it.
			bikouText.text = null;

			Btn_Use = GameObject.Find ("Btn_Use").GetComponent<Image> ();
			fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();

			mojiSetsumei = "nashi";
		}

		void OnMouseEnter ()
		{
			sceneName = SceneManager.GetActiveScene ().name;
			// Hover does nothing in the Yoake scene: no enlargement, no cursor change and no text.
			if (sceneName == "Yoake") {
					return;
				}


			// Enlarged to 8.8 while hovered; the exit handlers restore the resting 8.2.
			this.transform.localScale = new Vector3 (8.8f, 8.8f, 1f);
			if (!GlobalSetScript.JimaeFrag) {
					Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
				} else {
				CursorJimaeScript.JimaeCursorChange ("Yubi");
				}

			// Unity's Vector3 == tolerates tiny differences, so the icon must sit essentially on
			// one of the eight points; if none match, bikouText keeps its previous text.
			if (this.transform.position == new Vector3 (-91.97f, -1.14f, 0)) {
					// Column 7 of the slot's item row supplies the hover text. As in
					// OnMouseEnterGawari, the part for the current language is shown.
					bikouText.text = LangText (GlobalSetScript.itemUDList [0] [7]);
				}

			if (this.transform.position == new Vector3 (-90.97f, -1.14f, 0)) {
					bikouText.text = LangText (GlobalSetScript.itemUDList [1] [7]);
				}

			if (this.transform.position == new Vector3 (-91.97f, -2.14f, 0)) {
					bikouText.text = LangText (GlobalSetScript.itemUDList [2] [7]);
				}

			if (this.transform.position == new Vector3 (-90.97f, -2.14f, 0)) {
					bikouText.text = LangText (GlobalSetScript.itemUDList [3] [7]);
				}

			if (this.transform.position == new Vector3 (-91.97f, -3.15f, 0)) {
					bikouText.text = LangText (GlobalSetScript.itemUDList [4] [7]);
				}

			if (this.transform.position == new Vector3 (-90.97f, -3.15f, 0)) {
					bikouText.text = LangText (GlobalSetScript.itemUDList [5] [7]);
				}

			if (this.transform.position == new Vector3 (-91.97f, -4.15f, 0)) {
					bikouText.text = LangText (GlobalSetScript.itemUDList [6] [7]);
				}

			if (this.transform.position == new Vector3 (-90.97f, -4.15f, 0)) {
					bikouText.text = LangText (GlobalSetScript.itemUDList [7] [7]);
				}
		}

		void OnMouseOver ()
		{
			// While EVcamfrag is 200 or 1000, this runs on every hovered frame and restores the
			// default cursor, overriding the pointer set in OnMouseEnter.
			if (GlobalSetScript.EVcamfrag == 200||GlobalSetScript.EVcamfrag == 1000) {
					if (!GlobalSetScript.JimaeFrag) {
							Cursor.SetCursor (null, Vector2.zero, CursorMode.Auto);
						} else {
						CursorJimaeScript.JimaeCursorChange ("Def");
						}
				}
		}

		void OnMouseExit ()
		{
			this.transform.localScale = new Vector3 (8.2f, 8.2f, 1f);
			if (!GlobalSetScript.JimaeFrag) {
					Cursor.SetCursor (null, Vector2.zero, CursorMode.Auto);
				} else {
				CursorJimaeScript.JimaeCursorChange ("Def");	
				}

			// Hover text is cleared only while Btn_Use's local y is -360 or lower; with the button
			// above that line, the text stays on screen.
			if (Btn_Use.rectTransform.localPosition.y <= -360) {
					bikouText.text = null;
				}
		}


	void OnMouseDown ()
		{

			// Outside the three listed scenes, the PC references are looked up again on each
			// click; inside them, the ones cached in Start are used.
			sceneName = SceneManager.GetActiveScene ().name;
			if (sceneName != "Scene_Non"
			    && sceneName != "Nohara"
			    && sceneName != "Yoake") {
					PC = GameObject.Find ("PC");
					PCmotionScript = PC.GetComponent<PCmotion> ();
					animator = PC.GetComponent<Animator> ();
				}
			
			// Each guard below aborts the click with no state change: a nonzero event camera
			// state, a player action in progress, an empty inventory, a use already queued, or a
			// fade panel that is not fully transparent.
			if (GlobalSetScript.EVcamfrag >= 1) {
					return;
				}

			if (PCmotionScript.ATfrag >= 1) {
					return;
				}

			if (GlobalSetScript.itemUDList.Count == 0) {
					return;
				}

			// Any entry in useList blocks the click, so the slot block below adds at most one
			// entry per accepted click.
			if (GlobalSetScript.useList.Count != 0) {
					return;
				}

			if (fadePanel.color.a != 0) {
					return;
				}

			// With "hashigo_Up" in joutaiList, no animator is touched. Otherwise, carrying either
			// object sets the player's nowKey and the carried object's state to 10, and carrying
			// nothing sets nowKey to 0.
			if(!GlobalSetScript.joutaiList.Contains("hashigo_Up")){
				if (GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi")||GlobalSetScript.joutaiList.Contains ("hashigo_Katsugi")) {
					animator.SetInteger ("nowKey", 10);

					if (GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi")) {
						sceneName = SceneManager.GetActiveScene ().name;
						// Only Scene_IN and Scene_Dou have a jc or mn to update; in other scenes
						// this switch does nothing.
						switch (sceneName) {
							case "Scene_IN":
								jc = GameObject.Find ("jc");
								animatorJC = jc.GetComponent<Animator> ();

								animatorJC.SetInteger ("jc_Now", 10);
								break;
							case "Scene_Dou":
								mn = GameObject.Find ("mn");
								animatorMN = mn.GetComponent<Animator> ();

								animatorMN.SetInteger ("mn_Now", 10);
								break;
							}
						}
					
				if (GlobalSetScript.joutaiList.Contains ("hashigo_Katsugi")) {
						hsgSkin = GameObject.Find ("hsgSkin");
						animatorHSG = hsgSkin.GetComponent<Animator> ();

						animatorHSG.SetInteger ("hsg_Now", 10);
					}
				} else {
					animator.SetInteger ("nowKey", 0);
				}
		}
			// Column 8 of the matched row goes into useList, and itemFrag becomes 10 plus the slot
			// index. For example, an icon at (-90.97, -2.14, 0) is row 1, right column, index 3,
			// so itemUDList[3][8] is queued and itemFrag is 13.
			if (this.transform.position == new Vector3 (-91.97f, -1.14f, 0)) {
					GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [0] [8]);
					GlobalSetScript.itemFrag = 10; 
				}

			if (this.transform.position == new Vector3 (-90.97f, -1.14f, 0)) {
					GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [1] [8]);
					GlobalSetScript.itemFrag = 11; 
				}

			if (this.transform.position == new Vector3 (-91.97f, -2.14f, 0)) {
					GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [2] [8]);
					GlobalSetScript.itemFrag = 12; 
				}

			if (this.transform.position == new Vector3 (-90.97f, -2.14f, 0)) {
					GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [3] [8]);
					GlobalSetScript.itemFrag = 13; 
				}

			if (this.transform.position == new Vector3 (-91.97f, -3.15f, 0)) {
					GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [4] [8]);
					GlobalSetScript.itemFrag = 14; 
				}

			if (this.transform.position == new Vector3 (-90.97f, -3.15f, 0)) {
					GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [5] [8]);
					GlobalSetScript.itemFrag = 15; 
				}

			if (this.transform.position == new Vector3 (-91.97f, -4.15f, 0)) {
					GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [6] [8]);
					GlobalSetScript.itemFrag = 16; 
				}

			if (this.transform.position == new Vector3 (-90.97f, -4.15f, 0)) {
					GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [7] [8]);
					GlobalSetScript.itemFrag = 17; 
				}

			// The sound and prompt play even when no slot matched, in which case useList stays
			// empty.
			GlobalSetScript.playSE_system(SE_crick,1);
			// The prompt has four slash-separated language parts, the same layout LangText splits
			// by LangN.
			message.SendMessage ("mssr", "この道具を使いますか？/Use this item?/要使用此道具嗎？/要使用此道具吗？");
		}


	/// <summary>
	/// Works like OnMouseEnter for the given icon, but first ignores the call when the pointer is
	/// on or past any screen edge. It checks the hardware mouse when JimaeFrag is false and
	/// CursorUI's position when it is true. Screen.width * 0 is simply 0, so x must lie strictly
	/// between 0 and Screen.width.
	/// </summary>
	public void OnMouseEnterGawari(GameObject thisIcon)
	{
		if (!GlobalSetScript.JimaeFrag) {
			if (Input.mousePosition.x <= Screen.width * 0 || Input.mousePosition.x >= Screen.width * 1) {
				return;
			}
			if (Input.mousePosition.y <= Screen.height * 0 || Input.mousePosition.y >= Screen.height * 1) {
				return;
			}
		} else {
			if (CursorUI.transform.position.x <= Screen.width * 0 || CursorUI.transform.position.x >= Screen.width * 1) {
				return;
			}
			if (CursorUI.transform.position.y <= Screen.height * 0 || CursorUI.transform.position.y >= Screen.height * 1) {
				return;
			}
		}


		sceneName = SceneManager.GetActiveScene ().name;
		if (sceneName == "Yoake") {
				return;
		}

		thisIcon.transform.localScale = new Vector3 (8.8f, 8.8f, 1f);
		if (!GlobalSetScript.JimaeFrag) {
			Cursor.SetCursor (cursor_Yubi, hotSpotYubi, CursorMode.Auto);
		} else {
				CursorJimaeScript.JimaeCursorChange ("Yubi");
		}

		if (thisIcon.transform.position == new Vector3 (-91.97f, -1.14f, 0)) {
			mojiSetsumei = GlobalSetScript.itemUDList [0] [7];
		}

		if (thisIcon.transform.position == new Vector3 (-90.97f, -1.14f, 0)) {
			mojiSetsumei = GlobalSetScript.itemUDList [1] [7];
		}

		if (thisIcon.transform.position == new Vector3 (-91.97f, -2.14f, 0)) {
			mojiSetsumei = GlobalSetScript.itemUDList [2] [7];
		}

		if (thisIcon.transform.position == new Vector3 (-90.97f, -2.14f, 0)) {
			mojiSetsumei = GlobalSetScript.itemUDList [3] [7];
		}

		if (thisIcon.transform.position == new Vector3 (-91.97f, -3.15f, 0)) {
			mojiSetsumei = GlobalSetScript.itemUDList [4] [7];
		}

		if (thisIcon.transform.position == new Vector3 (-90.97f, -3.15f, 0)) {
			mojiSetsumei = GlobalSetScript.itemUDList [5] [7];
		}

		if (thisIcon.transform.position == new Vector3 (-91.97f, -4.15f, 0)) {
			mojiSetsumei = GlobalSetScript.itemUDList [6] [7];
		}

		if (thisIcon.transform.position == new Vector3 (-90.97f, -4.15f, 0)) {
			mojiSetsumei = GlobalSetScript.itemUDList [7] [7];
		}

		// Text without a slash is shown whole; otherwise part LangN of the split is shown. For
		// example, "A/B/C/D" with LangN 2 gives "C".
		string sA = mojiSetsumei;
		string[] sAA = sA.Split ('/');                                          // スラッシュで区切った配列
		if (mojiSetsumei.IndexOf ('/') == -1) {
			bikouText.text = mojiSetsumei;
		} else {
			bikouText.text = sAA [GlobalSetScript.LangN];
		}
	}

	/// <summary>
	/// Picks one language from slash-separated text: with no slash it returns s unchanged,
	/// otherwise the part at index LangN. LangN must be below the part count, or the indexing
	/// throws.
	/// </summary>
	private string LangText(string s)
	{
		if (s.IndexOf ('/') == -1) {
			return s;
		}
		return s.Split ('/') [GlobalSetScript.LangN];
	}

	/// <summary>
	/// Restores this object's own scale, not a passed icon's, and resets the cursor; unlike
	/// OnMouseExit, it leaves bikouText as it is.
	/// </summary>
	public void OnMouseExitGawari(){

		this.transform.localScale = new Vector3 (8.2f, 8.2f, 1f);
		if (!GlobalSetScript.JimaeFrag) {
			Cursor.SetCursor (null, hotSpotYubi, CursorMode.Auto);
		} else {
			CursorJimaeScript.JimaeCursorChange ("Def");	
		}

	}

	/// <summary>
	/// Same gating, animation and queuing as OnMouseDown, but the slot is read from thisIcon's
	/// position instead of this object's.
	/// </summary>
	public void OnMouseDownGawari(GameObject thisIcon)
	{
		sceneName = SceneManager.GetActiveScene ().name;
		if (sceneName != "Scene_Non"
			&& sceneName != "Nohara"
			&& sceneName != "Yoake") {
			PC = GameObject.Find ("PC");
			PCmotionScript = PC.GetComponent<PCmotion> ();
			animator = PC.GetComponent<Animator> ();
		}

		if (GlobalSetScript.EVcamfrag >= 1) {
			return;
		}

		if (PCmotionScript.ATfrag >= 1) {
			return;
		}

		if (GlobalSetScript.itemUDList.Count == 0) {
			return;
		}

		if (GlobalSetScript.useList.Count != 0) {
			return;
		}

		if (fadePanel.color.a != 0) {
			return;
		}

		if(!GlobalSetScript.joutaiList.Contains("hashigo_Up")){
			if (GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi")||GlobalSetScript.joutaiList.Contains ("hashigo_Katsugi")) {
				animator.SetInteger ("nowKey", 10);

				if (GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi")) {
					sceneName = SceneManager.GetActiveScene ().name;
					switch (sceneName) {
					case "Scene_IN":
						jc = GameObject.Find ("jc");
						animatorJC = jc.GetComponent<Animator> ();

						animatorJC.SetInteger ("jc_Now", 10);
						break;
					case "Scene_Dou":
						mn = GameObject.Find ("mn");
						animatorMN = mn.GetComponent<Animator> ();

						animatorMN.SetInteger ("mn_Now", 10);
						break;
					}
				}

				if (GlobalSetScript.joutaiList.Contains ("hashigo_Katsugi")) {
					hsgSkin = GameObject.Find ("hsgSkin");
					animatorHSG = hsgSkin.GetComponent<Animator> ();

					animatorHSG.SetInteger ("hsg_Now", 10);
				}
			} else {
				animator.SetInteger ("nowKey", 0);
			}
		}
		if (thisIcon.transform.position == new Vector3 (-91.97f, -1.14f, 0)) {
			GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [0] [8]);
			GlobalSetScript.itemFrag = 10; 
		}

		if (thisIcon.transform.position == new Vector3 (-90.97f, -1.14f, 0)) {
			GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [1] [8]);
			GlobalSetScript.itemFrag = 11; 
		}

		if (thisIcon.transform.position == new Vector3 (-91.97f, -2.14f, 0)) {
			GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [2] [8]);
			GlobalSetScript.itemFrag = 12; 
		}

		if (thisIcon.transform.position == new Vector3 (-90.97f, -2.14f, 0)) {
			GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [3] [8]);
			GlobalSetScript.itemFrag = 13; 
		}

		if (thisIcon.transform.position == new Vector3 (-91.97f, -3.15f, 0)) {
			GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [4] [8]);
			GlobalSetScript.itemFrag = 14; 
		}

		if (thisIcon.transform.position == new Vector3 (-90.97f, -3.15f, 0)) {
			GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [5] [8]);
			GlobalSetScript.itemFrag = 15; 
		}

		if (thisIcon.transform.position == new Vector3 (-91.97f, -4.15f, 0)) {
			GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [6] [8]);
			GlobalSetScript.itemFrag = 16; 
		}

		if (thisIcon.transform.position == new Vector3 (-90.97f, -4.15f, 0)) {
			GlobalSetScript.useList.Add (GlobalSetScript.itemUDList [7] [8]);
			GlobalSetScript.itemFrag = 17; 
		}

		GlobalSetScript.playSE_system(SE_crick,1);
		message.SendMessage ("mssr", "この道具を使いますか？/Use this item?/要使用此道具嗎？/要使用此道具吗？");
	}
}
