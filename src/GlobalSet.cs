using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Start must run gengoChangeing before StartSetting, because the pad check started by StartSetting
/// reads LangN and the Image lookups made in gengoChangeing.
/// </summary>
public class GlobalSet : MonoBehaviour {
	public string deviceLanguage; //値はStartでSteamから取得
	public int LangN; //言語の認識番号 Japanese/0、English/1、ChineseTraditional/2、Chinese/3

	/// <summary>
	/// Found by scene path in gengoChangeing; for LangN 1 to 3, the main texture of its first
	/// material is replaced.
	/// </summary>
	GameObject skipUI_Tutorial;
	Renderer skipUI_TutorialRend;
	public Texture skipT_E_Tex;
	public Texture skipT_H_Tex;
	public Texture skipT_C_Tex;
	
	Image GameOverImage;
	Image BtnStartImage;
	Image BtnContinueImage;
	Image BtnBackImage;
	Image AzumaImage;
	Image KuwaiImage;
	Image copyRImage;
	public Sprite GameOver_E_Tex;
	public Sprite BtnStart_E_Tex;
	public Sprite BtnContinue_E_Tex;
	public Sprite BtnBack_E_Tex;
	/// <summary>
	/// One sprite shared by all three non-Japanese cases.
	/// </summary>
	public Sprite mojiAzuma_EHC_Tex;
	public Sprite mojiKuwai_E_Tex;
	public Sprite copyRightGM_Tex;
	public Sprite copyRightGM_E_Tex;
	public Sprite copyRight_Tex;
	public Sprite GameOver_H_Tex;
	public Sprite BtnStart_H_Tex;
	public Sprite BtnContinue_H_Tex;
	public Sprite BtnBack_H_Tex;
	public Sprite mojiKuwai_H_Tex;
	public Sprite copyRightGM_H_Tex;
	public Sprite GameOver_C_Tex;
	public Sprite BtnStart_C_Tex;
	public Sprite BtnContinue_C_Tex;
	public Sprite BtnBack_C_Tex;
	public Sprite mojiKuwai_C_Tex;
	public Sprite copyRightGM_C_Tex;

	Text messageText;
	Text bikouText;
	Text YesText;
	Text NoText;
	Text UseText;
	Text unUseText;
	Text pageBText;
	Text pageFText;
	Text CloseText;
	Text hariBText;
	Text hariFText;

	/// <summary>
	/// Instantiated in Start only when no object named NonDel is found; gengoChangeing then reads
	/// its Kioku component.
	/// </summary>
	public GameObject NonDel_prfb;

	public Font font_E;
	public Font font_H;
	public Font font_C;

	/// <summary>
	/// StartSetting rebuilds every gameplay field below each time it runs, so anything stored in
	/// them earlier is dropped.
	/// </summary>
	public List<List<string>> itemUDList;
	public List<string> joutaiList;
	public List<List<float>> clockList;
	public List<int> kinkoNumber;
	public bool  PointerOverFrag;
	public int EVcamfrag;
	public int NowPlayRT;
	public bool HnrAkari;
	public List<string> useList;
	public int itemFrag;
	public List<float> stList;
	public List<string> enResetFrag;
	public List<int> paramList;

	GameObject bar_red;
	GameObject bar_green;
	Vector3 Redscl;
	Vector3 Grnscl;
	AudioSource audioS;
	
	public Vector3 kusabiPCpos;
	public Vector3 kusabiPCrot;
	CursorTexture CursorTextureScript;
	CursorJimae CursorJimaeScript;
	public bool JimaeFrag;

	///////////////////////performance用///////////////////

	bool RequestStatsOK;
	/// <summary>
	/// Filled from Steam in Start when the stats request succeeds, and read again per key in
	/// UnlockAchieve before it decides to unlock.
	/// </summary>
	int atai_data00;
	int atai_data01;
	int atai_data02;
	int atai_data03;
	int atai_data04;
	int atai_data05;
	int atai_data06;
	int atai_data07;
	int atai_data08;

	void OnEnable ()
	{
		// Reset on each enable; Start sets it again from the stats request.
		RequestStatsOK = false;		
	}
	
	//起動時にSteamの統計情報とゲームの表示言語を取得
	void Start () {

		if (SteamManager.Initialized) {
			// The nine GetStat reads run only when this request returns true; otherwise the atai
			// fields keep their current values.
			RequestStatsOK = Steamworks.SteamUserStats.RequestCurrentStats();	


			if (RequestStatsOK) {
			
				Steamworks.SteamUserStats.GetStat("data00", out atai_data00);
			Steamworks.SteamUserStats.GetStat("data01", out atai_data01);
			Steamworks.SteamUserStats.GetStat("data02", out atai_data02);
			Steamworks.SteamUserStats.GetStat("data03", out atai_data03);
			Steamworks.SteamUserStats.GetStat("data04", out atai_data04);
			Steamworks.SteamUserStats.GetStat("data05", out atai_data05);
			Steamworks.SteamUserStats.GetStat("data06", out atai_data06);
			Steamworks.SteamUserStats.GetStat("data07", out atai_data07);
			Steamworks.SteamUserStats.GetStat("data08", out atai_data08);

			Debug.Log("acv00:" + atai_data00);
			Debug.Log("acv01:" + atai_data01);
			Debug.Log("acv02:" + atai_data02);
			Debug.Log("acv03:" + atai_data03);
			Debug.Log("acv04:" + atai_data04);
			Debug.Log("acv05:" + atai_data05);
			Debug.Log("acv06:" + atai_data06);
			Debug.Log("acv07:" + atai_data07);
			Debug.Log("acv08:" + atai_data08);

			}
			
			//デバイス言語取得
			string GameLanguage = Steamworks.SteamApps.GetCurrentGameLanguage();     
			deviceLanguage = GameLanguage;
			Debug.Log("デバイス言語 = " + deviceLanguage);	            	
		}

		// Reset here, but gengoChangeing always assigns LangN again through its switch, so this
		// value never survives.
		LangN=0;


		// The copy is renamed to the prefab's name, dropping Unity's "(Clone)" suffix.
		// gengoChangeing finds it by the name NonDel, so the prefab must carry that name for that
		// lookup to succeed.
		if(GameObject.Find("NonDel") == null){
			GameObject Non = Instantiate(NonDel_prfb) as GameObject;
			Non.name = NonDel_prfb.name;
		}
		

		/////////////////////////////////////////////////////

		gengoChangeing ();

		StartSetting ();
		
	}

	//////////////////////////////////////////
	public void gengoChangeing(){
				
		//言語指定キーワードはAPIリファレンス→https://partner.steamgames.com/doc/store/localization#supported_languages


		//言語不使用プレイヤー用の言語情報をNonDelから書き込んで判別
		GameObject Non = GameObject.Find ("NonDel");
		// Any NonDel value other than "kara" replaces the Steam language, so a language kept in
		// NonDel takes priority over the Steam setting.
		string NonLang = Non.GetComponent<Kioku> ().nowGengo;
		if(NonLang != "kara"){
			deviceLanguage = NonLang;
		}
		
		
		
		//Japanese
		switch (deviceLanguage) {
		// Matching is exact and case-sensitive, so each accepted spelling has to be listed; for
		// example "ja" gives 0, while "JA" falls through to the default.
		case "Japanese": case "japanese": case "ja":
			LangN = 0;
			break;
			
			//English
		case "English": case "english": case "en":
			LangN = 1;
			break;
			
			//TraditionalChinese
		case "ChineseTraditional": case "Chinese Traditional": case "TraditionalChinese": case "Traditional Chinese": case "Chinese (Traditional)": case "tchinese": case "zh-TW":
			LangN = 2;
			break;
			
			//SimplifiedChinese
		case "Chinese": case "ChineseSimplified": case "Chinese Simplified": case "SimplifiedChinese": case "Simplified Chinese": case "Chinese (Simplified)": case "schinese": case "zh-CN":
			LangN = 3;
			break;
			
			
			
		// Any unlisted value, including null or an empty string, becomes 1; for example "german"
		// gives LangN 1.
		default:
			LangN = 1;
			break;
		}
		
		


		skipUI_Tutorial = GameObject.Find ("GUI/skipUI_Tutorial");
		skipUI_TutorialRend = skipUI_Tutorial.GetComponent<Renderer>();
		// There is no case 0, so Japanese keeps the current texture. Using materials rather than
		// sharedMaterial gives this renderer its own material copy, so other objects that use the
		// same material are left unchanged.
		switch(LangN) {
		case 1:
			skipUI_TutorialRend.materials [0].SetTexture ("_MainTex", skipT_E_Tex);			
			break;
		case 2:
			skipUI_TutorialRend.materials [0].SetTexture ("_MainTex", skipT_H_Tex);
			break;
		case 3:
			skipUI_TutorialRend.materials [0].SetTexture ("_MainTex", skipT_C_Tex);
			break;
		}


		// Each Find uses a full path under Canvas1. A renamed or missing object makes Find return
		// null, and the GetComponent call then throws before any sprite is set.
		GameOverImage = GameObject.Find ("Canvas1/GameOverPanel").GetComponent<Image>();
		BtnStartImage = GameObject.Find ("Canvas1/Btn_Start").GetComponent<Image>();
		BtnContinueImage = GameObject.Find ("Canvas1/Btn_Continue").GetComponent<Image>();
		BtnBackImage = GameObject.Find ("Canvas1/Btn_Back").GetComponent<Image>();
		AzumaImage = GameObject.Find ("Canvas1/mojiAzuma").GetComponent<Image>();
		KuwaiImage = GameObject.Find ("Canvas1/mojiKuwai").GetComponent<Image>();
		copyRImage = GameObject.Find ("Canvas1/copyRight").GetComponent<Image>();
		switch(LangN) {
		case 1:
			GameOverImage.sprite = GameOver_E_Tex;
			BtnStartImage.sprite = BtnStart_E_Tex;
			BtnContinueImage.sprite = BtnContinue_E_Tex;
			BtnBackImage.sprite = BtnBack_E_Tex;
			AzumaImage.sprite = mojiAzuma_EHC_Tex;
			KuwaiImage.sprite = mojiKuwai_E_Tex;
			copyRImage.sprite = copyRightGM_E_Tex;
			break;
		case 2:
			GameOverImage.sprite = GameOver_H_Tex;
			BtnStartImage.sprite = BtnStart_H_Tex;
			BtnContinueImage.sprite = BtnContinue_H_Tex;
			BtnBackImage.sprite = BtnBack_H_Tex;
			AzumaImage.sprite = mojiAzuma_EHC_Tex;
			KuwaiImage.sprite = mojiKuwai_H_Tex;
			copyRImage.sprite = copyRightGM_H_Tex;
			break;
		case 3:
			GameOverImage.sprite = GameOver_C_Tex;
			BtnStartImage.sprite = BtnStart_C_Tex;
			BtnContinueImage.sprite = BtnContinue_C_Tex;
			BtnBackImage.sprite = BtnBack_C_Tex;
			AzumaImage.sprite = mojiAzuma_EHC_Tex;
			KuwaiImage.sprite = mojiKuwai_C_Tex;
			copyRImage.sprite = copyRightGM_C_Tex;
			break;
		}


		messageText = GameObject.Find ("Canvas1/message").GetComponent<Text>();
		bikouText = GameObject.Find ("Canvas1/bikou").GetComponent<Text>();
		YesText = GameObject.Find ("Canvas1/Btn_Yes").GetComponentInChildren<Text>();
		NoText = GameObject.Find ("Canvas1/Btn_No").GetComponentInChildren<Text>();
		UseText = GameObject.Find ("Canvas1/Btn_Use").GetComponentInChildren<Text>();
		unUseText = GameObject.Find ("Canvas1/Btn_unUse").GetComponentInChildren<Text>();
		pageBText = GameObject.Find ("Canvas1/Btn_pageB").GetComponentInChildren<Text>();
		pageFText = GameObject.Find ("Canvas1/Btn_pageF").GetComponentInChildren<Text>();
		CloseText = GameObject.Find ("Canvas1/Btn_Close").GetComponentInChildren<Text>();
		hariBText = GameObject.Find ("Canvas1/Btn_hariB").GetComponentInChildren<Text>();
		hariFText = GameObject.Find ("Canvas1/Btn_hariF").GetComponentInChildren<Text>();
		// LangN 0 keeps the scene's fonts and labels. English also shrinks three labels' font
		// sizes, while the two Chinese cases instead let every button label overflow vertically.
		switch(LangN) {
		case 1:
			messageText.font = font_E;
			bikouText.font = font_E;
			YesText.font = font_E;
			NoText.font = font_E;
			UseText.font = font_E;
			unUseText.font = font_E;
			pageBText.font = font_E;
			pageFText.font = font_E;
			CloseText.font = font_E;
			hariBText.font = font_E;
			hariFText.font = font_E;
			YesText.text = " Yes,";
			NoText.text = " No,";
			UseText.text = " Use,";
			unUseText.text = " No use,";
			pageBText.text = " Return,";
			pageBText.fontSize = 22;
			pageFText.text = " Next page,";
			pageFText.fontSize = 22;
			CloseText.text = " Close description";
			hariBText.text = "Return,";
			hariBText.fontSize = 21;
			hariFText.text = "    Forward,";//割合で設定できないためスペースを空けて伸ばす
			break;
		case 2:
			messageText.font = font_H;
			bikouText.font = font_H;
			YesText.font = font_H;
			YesText.verticalOverflow = VerticalWrapMode.Overflow;
			NoText.font = font_H;
			NoText.verticalOverflow = VerticalWrapMode.Overflow;
			UseText.font = font_H;
			UseText.verticalOverflow = VerticalWrapMode.Overflow;
			unUseText.font = font_H;
			unUseText.verticalOverflow = VerticalWrapMode.Overflow;
			pageBText.font = font_H;
			pageBText.verticalOverflow = VerticalWrapMode.Overflow;
			pageFText.font = font_H;
			pageFText.verticalOverflow = VerticalWrapMode.Overflow;
			CloseText.font = font_H;
			CloseText.verticalOverflow = VerticalWrapMode.Overflow;
			hariBText.font = font_H;
			hariBText.verticalOverflow = VerticalWrapMode.Overflow;
			hariFText.font = font_H;
			hariFText.verticalOverflow = VerticalWrapMode.Overflow;
			YesText.text = " 是的,";
			NoText.text = " 沒有,";
			UseText.text = " 使用,";
			unUseText.text = " 不使用,";
			pageBText.text = " 回報,";
			pageFText.text = " 次一頁,";
			CloseText.text = " 關閉操作說明";
			hariBText.text = " 回報,";
			hariFText.text = "   撥動長針,";
			break;
		case 3:
			messageText.font = font_C;
			bikouText.font = font_C;
			YesText.font = font_C;
			YesText.verticalOverflow = VerticalWrapMode.Overflow;
			NoText.font = font_C;
			NoText.verticalOverflow = VerticalWrapMode.Overflow;
			UseText.font = font_C;
			UseText.verticalOverflow = VerticalWrapMode.Overflow;
			unUseText.font = font_C;
			unUseText.verticalOverflow = VerticalWrapMode.Overflow;
			pageBText.font = font_C;
			pageBText.verticalOverflow = VerticalWrapMode.Overflow;
			pageFText.font = font_C;
			pageFText.verticalOverflow = VerticalWrapMode.Overflow;
			CloseText.font = font_C;
			CloseText.verticalOverflow = VerticalWrapMode.Overflow;
			hariBText.font = font_C;
			hariBText.verticalOverflow = VerticalWrapMode.Overflow;
			hariFText.font = font_C;
			hariFText.verticalOverflow = VerticalWrapMode.Overflow;
			YesText.text = " 是的,";
			NoText.text = " 没有,";
			UseText.text = " 使用,";
			unUseText.text = " 不使用,";
			pageBText.text = " 回报,";
			pageFText.text = " 次一页,";
			CloseText.text = " 关闭操作说明";
			hariBText.text = " 回报,";
			hariFText.text = "   拨动长针,";
			break;
		}
	}
	//////////////////////////////////////////
	
	
	public void StartSetting(){
				
		

		itemUDList = new List<List<string>>();
		// The list starts with only "OpeningRT", so the handon_Used check below is false at this
		// point and HnrAkari always starts as false.
		joutaiList = new List<string>() {"OpeningRT"};
		
		

		clockList = new List<List<float>>();
		// One list per axis, each starting at 45 and 180; they are separate instances, so editing
		// one axis does not affect the others.
		List<float> clkListX = new List<float>(){45, 180};
		List<float> clkListY = new List<float>(){45, 180};
		List<float> clkListZ = new List<float>(){45, 180};
		clockList.Add(clkListX);
		clockList.Add(clkListY);
		clockList.Add(clkListZ);
				
		kinkoNumber = new List<int>();
		
		PointerOverFrag = false;
		
		EVcamfrag = 0;
		
		NowPlayRT = 0;
		
		if(! joutaiList.Contains("handon_Used")){
			HnrAkari = false;
		}else{
			HnrAkari = true;
		}
		
		useList = new List<string>();
		
		itemFrag = 0;
		
		stList = new List<float>();
		
		enResetFrag = new List<string>();
		
		// Two entries, both starting at 100.
		paramList = new List<int>(){100, 100};
		

		//バーの取得
		bar_red = GameObject.Find("bar_red"); //Barを取得
		bar_green = GameObject.Find("bar_green"); //Barを取得
		// Only the x scale is reset to 1; y and z keep their scene values.
		Redscl = bar_red.transform.localScale; //Barのスケール情報取得しRedsclに代入
		bar_red.transform.localScale = new Vector3(1, Redscl.y, Redscl.z); //Barのスケールを更新
		Grnscl = bar_green.transform.localScale; //Barのスケール情報取得しGrnsclに代入
		bar_green.transform.localScale = new Vector3(1, Grnscl.y, Grnscl.z); //Barのスケールを更新
		
		//音取得
		audioS = GetComponent<AudioSource> ();


		//くさびPC初期position・rotation
		kusabiPCpos = new Vector3 (0, 0, 0);
		kusabiPCrot = new Vector3 (0, 0, 0);

		//リソースから必要なものを手に入れる
		CursorTextureScript = GetComponent<CursorTexture> ();
		GameObject cursorUIobj = GameObject.Find ("Canvas1/CursorUI");
		CursorJimaeScript = cursorUIobj.GetComponent<CursorJimae>();
		// Fetched again here, so copyRImage is set even when StartSetting is called without
		// gengoChangeing.
		copyRImage = GameObject.Find ("Canvas1/copyRight").GetComponent<Image>();

		//JimaeFrag
		JimaeFrag = false;

		////////////////PAD重複チェック・初期設定////////////////

		StartCoroutine ("CorPadCheck");

	}
		
	/// <summary>
	/// Started by its string name from StartSetting, so renaming the method breaks that call. It
	/// waits one frame and then runs the same controller check as Update once.
	/// </summary>
	IEnumerator CorPadCheck()
	{
		yield return null;
		
		// Only the first reported name is checked. Unity can leave an empty name for a slot whose
		// controller was disconnected, and that case is handled the same as having no controller
		// at all.
		string[] controllerNames = Input.GetJoystickNames();
		if( controllerNames.Length != 0 ){
			if( controllerNames[0].ToString() != string.Empty ){
				JimaeFrag = true;
				//Mapアイコン自前
				switch(LangN) {
				case 0:
					copyRImage.sprite = copyRightGM_Tex;
					break;
				case 1:
					copyRImage.sprite = copyRightGM_E_Tex;
					break;
				case 2:
					copyRImage.sprite = copyRightGM_H_Tex;
					break;
				case 3:
					copyRImage.sprite = copyRightGM_C_Tex;
					break;
				}
			}else{
				JimaeFrag = false;
				//Mapアイコンゲームパッド
				copyRImage.sprite = copyRight_Tex;
			}
		}else if( controllerNames.Length == 0 ){
			JimaeFrag = false;
			//Mapアイコンゲームパッド
			copyRImage.sprite = copyRight_Tex;
		}

		// These run only after JimaeFrag and the sprite have this check's values.
		CursorTextureScript.CursorDocchi();
		CursorJimaeScript.CursorHHorSS();
	}
	
	//常時実行
	void Update () {

		//入力方式判定 JimaeFrag
		string[] controllerNames = Input.GetJoystickNames();
		if( controllerNames.Length != 0 ){
			if( controllerNames[0].ToString() != string.Empty ){
					JimaeFrag = true;
					//Mapアイコン自前
					switch(LangN) {
					case 0:
						copyRImage.sprite = copyRightGM_Tex;
						break;
					case 1:
						copyRImage.sprite = copyRightGM_E_Tex;
						break;
					case 2:
						copyRImage.sprite = copyRightGM_H_Tex;
						break;
					case 3:
						copyRImage.sprite = copyRightGM_C_Tex;
						break;
					}
			}else{
					JimaeFrag = false;
					//Mapアイコンゲームパッド
					copyRImage.sprite = copyRight_Tex;
			}
		}else if( controllerNames.Length == 0 ){
				JimaeFrag = false;
				//Mapアイコンゲームパッド
				copyRImage.sprite = copyRight_Tex;
		}


		// Called every frame, after JimaeFrag has its value for that frame.
		CursorTextureScript.CursorDocchi ();
		CursorJimaeScript.CursorHHorSS();
	}//■Update終了
	
	
	
	//SE再生
	public void playSE_system(AudioClip SEname, float onryou = 1f){	
		// PlayOneShot lets clips overlap on the single AudioSource; onryou scales the volume and
		// defaults to 1.
		audioS.PlayOneShot(SEname, onryou);
	}


	/////////////////Steam-STAT-アチーブメント解禁関係////////////////

	//関連付けられた実績のアンロック
	public void UnlockAchieve(string kaijyo){

		// Without Steam the call does nothing, and nothing is kept to retry later.
		if (!SteamManager.Initialized) {
			return;
		}

		
		// Each key acvNN is paired with the stat dataNN; an unknown key matches no case and does
		// nothing.
		switch (kaijyo) {


		case "acv00":
			Steamworks.SteamUserStats.GetStat("data00", out atai_data00);
			// The stat works as a once-only guard. For example, the first call with "acv00" reads
			// 0, sets the achievement, writes 1 and stores; a later call reads 1 and skips all
			// three steps.
			if (atai_data00 == 0) {
				Steamworks.SteamUserStats.SetAchievement("acv00");
				Steamworks.SteamUserStats.SetStat("data00", 1);
				// SetAchievement and SetStat change only the local Steam values; StoreStats is
				// what sends them to Steam.
				Steamworks.SteamUserStats.StoreStats ();
			}
			break;
			
			
		case "acv01":
			Steamworks.SteamUserStats.GetStat("data01", out atai_data01);
			if (atai_data01 == 0) {
				Steamworks.SteamUserStats.SetAchievement("acv01");
				Steamworks.SteamUserStats.SetStat("data01", 1);
				Steamworks.SteamUserStats.StoreStats ();
				}
			break;

		case "acv02":
			Steamworks.SteamUserStats.GetStat("data02", out atai_data02);
			if (atai_data02 == 0) {
				Steamworks.SteamUserStats.SetAchievement("acv02");
				Steamworks.SteamUserStats.SetStat("data02", 1);
				Steamworks.SteamUserStats.StoreStats ();
				}
			break;
			
		case "acv03":
			Steamworks.SteamUserStats.GetStat("data03", out atai_data03);
			if (atai_data03 == 0) {
				Steamworks.SteamUserStats.SetAchievement("acv03");
				Steamworks.SteamUserStats.SetStat("data03", 1);
				Steamworks.SteamUserStats.StoreStats ();
				}
			break;
			
		case "acv04":
			Steamworks.SteamUserStats.GetStat("data04", out atai_data04);
			if (atai_data04 == 0) {
				Steamworks.SteamUserStats.SetAchievement("acv04");
				Steamworks.SteamUserStats.SetStat("data04", 1);
				Steamworks.SteamUserStats.StoreStats ();
				}
			break;

		case "acv05":
			Steamworks.SteamUserStats.GetStat("data05", out atai_data05);
			if (atai_data05 == 0) {
				Steamworks.SteamUserStats.SetAchievement("acv05");
				Steamworks.SteamUserStats.SetStat("data05", 1);
				Steamworks.SteamUserStats.StoreStats ();
				}
			break;
			
		case "acv06":
			Steamworks.SteamUserStats.GetStat("data06", out atai_data06);
			if (atai_data06 == 0) {
				Steamworks.SteamUserStats.SetAchievement("acv06");
				Steamworks.SteamUserStats.SetStat("data06", 1);
				Steamworks.SteamUserStats.StoreStats ();
				}
			break;
			
		case "acv07":
			Steamworks.SteamUserStats.GetStat("data07", out atai_data07);
			if (atai_data07 == 0) {
				Steamworks.SteamUserStats.SetAchievement("acv07");
				Steamworks.SteamUserStats.SetStat("data07", 1);
				Steamworks.SteamUserStats.StoreStats ();
				}
			break;
			
		case "acv08":
			Steamworks.SteamUserStats.GetStat("data08", out atai_data08);
			if (atai_data08 == 0) {
				Steamworks.SteamUserStats.SetAchievement("acv08");
				Steamworks.SteamUserStats.SetStat("data08", 1);
				Steamworks.SteamUserStats.StoreStats ();
				}
			break;
		}




	}

	////////////////////////////////////////
}//Class GlobalSet 終了■



/// <summary>
/// Sets the renderer's sharedMaterial to a 0.6 grey emission and an opaque white base colour.
/// Because the material is shared, every renderer that uses it changes as well.
/// </summary>
public class iconBrend : MonoBehaviour{
	void Start () {
		Renderer mshe = GetComponent<Renderer> ();
		mshe.sharedMaterial.SetColor ("_EmissionColor", new Color(0.6f, 0.6f, 0.6f)); 
		mshe.sharedMaterial.SetColor ("_Color", new Color(1f, 1f, 1f, 1f)); 
	}
	void OnDestroy() {
		//解除時に元の見た目に戻させる
		Renderer mshe = GetComponent<Renderer> ();
		// Writes the same values as Start, so destroying the component leaves the shared material
		// just as Start set it.
		mshe.sharedMaterial.SetColor ("_EmissionColor", new Color(0.6f, 0.6f, 0.6f)); 
		mshe.sharedMaterial.SetColor ("_Color", new Color(1f, 1f, 1f, 1f)); 		
	}
}
