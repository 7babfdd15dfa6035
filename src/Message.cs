/*
 * Drives a typewriter-style message box on a UI Text and the choice buttons and cleanup tied to
 * it. mssr takes a '/'-separated string, picks the segment for the current language
 * (GlobalSetScript.LangN 0–3) and queues it in scenarios. serifu queues a line with a speaker
 * colour and schedules serifuKesu to close it. SetNextLine times the reveal of scenarios[0], and
 * Update shows more characters each frame. When a line is fully shown, Update either raises Yes/No
 * or Use/unUse buttons for question lines in shitsumonList, or starts messageCor. messageCor waits
 * for an input and then moves to the next queued line, or closes the box and restores the player
 * model, icons and panels.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using Rewired;

public class Message : MonoBehaviour
{
//ゲームオブジェクト定義
    GameObject Global_Null;
    /// <summary>
    /// Filled in Start from components on the "Global_Null" object, so Start must run before mssr,
    /// serifu or Update use them.
    /// </summary>
    GlobalSet GlobalSetScript;
    CheckON CheckONScript;
    NowCam NowCamScript;
    GameObject bar_boss;
    GameObject PC;

    [SerializeField]
    private Text messageText;//<Text>リストに追加する文字格納

    [SerializeField]
    [Range( 0.001f, 0.3f)]
    private GameObject spaceUI;

    /// <summary>
    /// Scratch position reused every time spaceUI or its x is changed.
    /// </summary>
    Vector3 pos;

    /// <summary>
    /// Seconds the whole current line takes to reveal, set by SetNextLine as length times
    /// intervalForChar.
    /// </summary>
    private float timeDisplay;//drawDurationChar判断のための変数

    /// <summary>
    /// Queue of pending lines; index 0 is the line on screen, and messageCor removes it once the
    /// line is dismissed.
    /// </summary>
    public List<string> scenarios = new List<string>();//textリスト化
    /// <summary>
    /// Seconds per revealed character; Start and SetNextLine set it again from the language.
    /// </summary>
    float intervalForChar = 0.05f;//1文字毎の出力時間
    string currentText = string.Empty;//currentTextをstring.Emp初期化
    /// <summary>
    /// Time.time when the current line's reveal began.
    /// </summary>
    float timeKaishi = 1;
    /// <summary>
    /// Character count last written to the Text; -1 makes the next Update redraw even at zero
    /// characters.
    /// </summary>
    private int lastUpdateChar = -1;

//情報出力関連//
//リスト定義
    private List<string> shitsumonList;
//ボタン定義
    Image Btn_Yes;
    Image Btn_No;
    Image Btn_Use;
    Image Btn_unUse;
    /// <summary>
    /// True while a messageCor instance is waiting, so Update, which starts the coroutine every
    /// frame after a line completes, does not stack instances.
    /// </summary>
    bool messageRunning;

    //SE定義
    public AudioClip SE_moji;
    public AudioClip SE_space;
    AudioSource audioS;
    GameObject Event_SE1;
    GameObject Event_SE2;

    /// <summary>
    /// Key of the current text colour; serifu maps it to an RGB value.
    /// </summary>
    public string serifuIroMei;

//プレイヤー情報読込定義
    Player player0;

    void Start()
    {
	    // プレイヤーの参照を保存する
		player0 = ReInput.players.GetPlayer(0);

//ゲームオブジェクト定義
Global_Null = GameObject.Find("Global_Null");
GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
CheckONScript = Global_Null.GetComponent<CheckON>();
NowCamScript = Global_Null.GetComponent<NowCam>();
bar_boss = GameObject.Find("bar_boss");
PC = GameObject.Find("PC");

messageText = GetComponent<Text>();
spaceUI = GameObject.Find ("spaceUI");

//情報出力関連//

//リスト定義
string kaigyou = "\r\n";
// Index 0 holds Japanese, 1 English, 2 Traditional Chinese and 3 Simplified Chinese; any other
// LangN leaves shitsumonList unassigned.
switch (GlobalSetScript.LangN)
{
	case 0:
shitsumonList = new List<string>{
kaigyou,"扉を開きますか？","この道具を使いますか？","取りますか？","開きますか？","昇りますか？","降りますか？",
kaigyou,"出ますか？","入りますか？","使いますか？","ハンドルを回しますか？","動かしますか？","食べますか？",
kaigyou,"飲みますか？","取っ手を操作しますか？","登りますか？","ダイヤルを回しますか？","閉じますか？","乗りますか？",
kaigyou,"下に降ろしますか？","上りますか？","下りますか？","一つ目の番号は？","二つ目の番号は？","三つ目の番号は？",
kaigyou,"四つ目の番号は？","蛇口を捻りますか？","中に入りますか？","鍵を取りますか？",
};
		break;
	case 1:
shitsumonList = new List<string>{
kaigyou,"Open the door?","Use this item?","Take it?","Open it?","Climb up?","Climb down?",
kaigyou,"Exit?","Enter?","Use it?","Turn the crank?","Use it ?","Eat it?",
kaigyou,"Drink it?","Turn the handle?","Climb up ?","Turn the dial?","Close it?","Ride it?","Get off?",
kaigyou,"Lower it?","Go up?","Go down?","What is the 1st number?","What is the 2nd number?","What is the 3rd number?",
kaigyou,"What is the 4th number?","Turn on the faucet?","Go inside?","Take the key?",
};
		break;
	case 2:
shitsumonList = new List<string>{
kaigyou,"要開門嗎？","要使用此道具嗎？","要拾取嗎？","要打開嗎？","要上去嗎？","要下去嗎？",
kaigyou,"要出去嗎？","要進去嗎？","要使用嗎？","要轉動把手嗎？","要拉下拉桿嗎？","要食用嗎？",
kaigyou,"要飲用嗎？","要操作井水泵嗎？","要上去嗎 ？","要輸入號碼嗎？","要關上嗎？","要乘坐嗎？",
kaigyou,"要下去嗎 ？"," 要上去嗎？"," 要下去嗎？","第一個號碼是？","第二個號碼是？","第三個號碼是？",
kaigyou,"第四個號碼是？","要轉動水龍頭嗎？","要進去嗎 ？","要拾取鑰匙嗎？",
};
		break;
	case 3:
shitsumonList = new List<string>{
kaigyou,"要开门吗？","要使用此道具吗？","要拾取吗？","要打开吗？","要上去吗？","要下去吗？",
kaigyou,"要出去吗？","要进去吗？","要使用吗？","要转动把手吗？","要拉下拉杆吗？","要食用吗？",
kaigyou,"要饮用吗？","要操作井水泵吗？","要上去吗 ？","要输入号码吗？","要关上吗？","要乘坐吗？",
kaigyou,"要下去吗 ？"," 要上去吗？"," 要下去吗？","第一个号码是？","第二个号码是？","第三个号码是？",
kaigyou,"第四个号码是？","要转动水龙头吗？","要进去吗 ？","要拾取钥匙吗？",
};
		break;
}
//ボタン
Btn_Yes = GameObject.Find("Btn_Yes").GetComponent<Image>();
Btn_No = GameObject.Find("Btn_No").GetComponent<Image>();
Btn_Use = GameObject.Find("Btn_Use").GetComponent<Image>();
Btn_unUse = GameObject.Find("Btn_unUse").GetComponent<Image>();
messageRunning = false;

//SE読込
audioS = GetComponent<AudioSource> ();
Event_SE1 = GameObject.Find("Event_SE1");
Event_SE2 = GameObject.Find("Event_SE2");

serifuIroMei = "default";

intervalForChar = 0.05f;
		// English text reveals at 0.02 s per character and the other languages at 0.05 s.
		switch (GlobalSetScript.LangN)
		{
			case 0:
			case 2:
			case 3:
				intervalForChar = 0.05f;
			break;
			case 1:
				intervalForChar = 0.02f;
			break;
		}
    }

/// <summary>
/// Sets EVcamfrag to 1 unless it is 1000, then chooses the text: a string with no '/' is used
/// whole, otherwise segment LangN is used, e.g. "A/B/C/D" with LangN 2 gives "C". An empty result
/// is a close command.
/// </summary>
void mssr (string mojidata){
//カメラ演出中処理
if(GlobalSetScript.EVcamfrag != 1000)
{
GlobalSetScript.EVcamfrag = 1;
}

string wordAll = mojidata;
string[] wordp = wordAll.Split('/');

if(mojidata.IndexOf('/') == -1)
{
currentText = mojidata;
}
else
{
//テキスト振り分け
currentText = wordp[GlobalSetScript.LangN];
}

if(currentText == string.Empty)
{
// With the queue cleared and currentText empty, the next Update draws zero characters, which
// blanks the Text.
scenarios.Clear();//①リスト削除

//常設UIの操作
//位置調整
pos = spaceUI.transform.position;
pos.x = -88.42f;
spaceUI.transform.position = pos;

CheckONScript.iconKesu();
CheckONScript.panelKesu();

}
else
{
//ボスメッセージで表示を直した時、ボス戦バーの表示を消す
if(GlobalSetScript.joutaiList.Contains("BossBar_ON"))
{
Vector3 vecBar = bar_boss.transform.position;
// Exact float match: the boss bar is lowered from -5.45 to -6.1 only when it is in its normal
// spot. The single-line branch of messageCor moves it back.
if(vecBar.y == -5.45f)
{
vecBar.y = -6.1f;
bar_boss.transform.position = vecBar;
}
}



        // Lines from mssr are always white, so any colour left from serifu is reset.
        messageText.color = new Color(1.0f,1.0f,1.0f,1.0f);
        serifuIroMei = "default";

        scenarios.Add(currentText);//リストにテキスト追加

        // SetNextLine always restarts scenarios[0]. If a line was already queued, it replays from
        // the first character and this new one waits behind it.
        SetNextLine();//SetNextLine開始
}
}

//２つ目の吹き出し
    public void serifu (string serifuMoji, string mojiIro, float jikan)
    {
        currentText = serifuMoji;//チャット入力かチャットナレーションで分ける

        serifuIroMei = mojiIro;//文字色決め

        switch (serifuIroMei)//文字色割り当て
        {
            case "default":
                messageText.color = new Color(1.0f,1.0f,1.0f,1.0f);
            break;
            case "haruka":
                messageText.color = new Color(1.0f,0.7f,0.9f,1.0f);
            break;
            case "shirou":
                messageText.color = new Color(0.55f,0.76f,1.0f,1.0f);
            break;
            case "heisuke":
                messageText.color = new Color(0.6f,0.94f,0.44f,1.0f);
            break;
            case "aoi":
                messageText.color = new Color(0.6f,0.56f,0.88f,1.0f);
            break;
            case "syokuin":
                messageText.color = new Color(0.72f,0.72f,0.72f,1.0f);
            break;
            case "shigezou":
                messageText.color = new Color(0.72f,0.72f,0.72f,1.0f);
            break;
            case "yayoi":
                messageText.color = new Color(1.0f,0.78f,0.35f,1.0f);
            break;
            case "sanetaka":
                messageText.color = new Color(0.9f,0.5f,0.2f,1.0f);
            break;
            case "akudouA":
                messageText.color = new Color(0.6f,0.56f,0.88f,1.0f);
            break;
            case "akudouB":
                messageText.color = new Color(0.72f,0.72f,0.72f,1.0f);
            break;
        }

        scenarios.Add(currentText);//リストにテキスト追加

        SetNextLine();//SetNextLine開始

//表示時間でキャンセル可

Invoke("serifuKesu", jikan);


    }

    /// <summary>
    /// Makes scenarios[0] current and restarts its reveal. In English, question lines use 0.035 s
    /// per character, so "Open the door?" (14 characters) takes 0.49 s; other English lines use
    /// 0.02 s.
    /// </summary>
    void SetNextLine () //アニメーションを進めるタイミングで呼ばれる　よびだし
    {
        currentText = scenarios[0];//リスト１番目をチャット出力する
		switch (GlobalSetScript.LangN)
		{
			case 0:
			case 2:
			case 3:
				intervalForChar = 0.05f;
			break;
			case 1:
				if (!shitsumonList.Contains(currentText))
				{
					intervalForChar = 0.02f;
				}
				else
				{
					intervalForChar = 0.035f;
				}
			break;
		}
        timeDisplay = currentText.Length * intervalForChar;
        timeKaishi= Time.time;//合計の時間を決めるための1番目を決める（１回だけ決まるはず)
        // Forces Update to write the Text on its next frame even if the count is 0.
        lastUpdateChar = -1;

    }

//文字出力チャット
    void Update () {
//決められた分だけ出力
   int displayCharacterCount = (int)(Mathf.Clamp01((Time.time - timeKaishi) / timeDisplay) * currentText.Length);//今の時刻を引いて前の時刻を引くとdrawDuraton以下になる
               //※Ｔｉｍｅ．ｔｉｍｅ（最初からの時間）
         if(displayCharacterCount != lastUpdateChar ){
            messageText.text = currentText.Substring(0,  displayCharacterCount);//経過時間でリスト１のテキストに連動して文字数を出力する
            lastUpdateChar = displayCharacterCount;
            // One tick sound per frame in which the count changes, not per character, and none
            // when the count drops to zero.
            if(lastUpdateChar != 0)
            {
              playSE_moji(SE_moji, 0.6f);
            }
         }
             // Keeps firing every frame once the whole line is shown, so everything below must be
             // repeatable.
             if(displayCharacterCount >= currentText.Length && messageText.text != string.Empty ){ //表示文字数は合計の文字数であってその記号で関数終了
			 //選択肢ウインドウの表示
			 if(shitsumonList.Contains(currentText))
			 {
			     // Each button is raised to y -337. PreChangeBtnColor is sent only while Yes or
			     // Use is still below -360, which happens once on the frame the button first comes
			     // up.
			     switch (currentText)
			     {
					 case "取りますか？":
					 case "Take it?":
					 case "要拾取嗎？":
					 case "要拾取吗？":
						//開くボタン
						Vector3 b_pos1 = Btn_Yes.rectTransform.localPosition;
						 if (Btn_Yes.rectTransform.localPosition.y < -360)
						 {
						    Btn_Yes.SendMessage("PreChangeBtnColor");
						 }
						 // Only for the take question: outside the fixed tutorial state and with
						 // JimaeFrag set, otherCheck hint 7 is dismissed as the Yes button first
						 // rises.
						 if (!GlobalSetScript.joutaiList.Contains("Tutorial_Fix") && GlobalSetScript.JimaeFrag)
						 {
							 if (Btn_Yes.rectTransform.localPosition.y < -360)
							 {
								 CheckONScript.otherKesu_sashizu7();
							 }
						 }
						 Btn_Yes.rectTransform.localPosition = new Vector3(b_pos1.x,-337.0f,b_pos1.z);
						//開かないボタン
    					Vector3 b_pos2 = Btn_No.rectTransform.localPosition;
						Btn_No.rectTransform.localPosition = new Vector3(b_pos2.x,-337.0f,b_pos2.z);
					 break;
					 case "扉を開きますか？":
					 case "開きますか？":
					 case "昇りますか？":
					 case "降りますか？":
					 case "出ますか？":
					 case "入りますか？":
					 case "使いますか？":
					 case "ハンドルを回しますか？":
					 case "動かしますか？":
					 case "食べますか？":
					 case "飲みますか？":
					 case "取っ手を操作しますか？":
					 case "登りますか？":
					 case "ダイヤルを回しますか？":
					 case "閉じますか？":
					 case "乗りますか？":
					 case "下に降ろしますか？":
					 case "上りますか？":
					 case "下りますか？":
					 case "蛇口を捻りますか？":
					 case "中に入りますか？":
					 case "鍵を取りますか？":
					 case "Open the door?":
					 case "Open it?":
					 case "Climb up?":
					 case "Climb down?":
					 case "Exit?":
					 case "Enter?":
					 case "Use it?":
					 case "Turn the crank?":
					 case "Use it ?":
					 case "Eat it?":
					 case "Drink it?":
					 case "Turn the handle?":
					 case "Climb up ?":
					 case "Turn the dial?":
					 case "Close it?":
					 case "Ride it?":
					 case "Get off?":
					 case "Lower it?":
					 case "Go up?":
					 case "Go down?":
					 case "Turn on the faucet?":
					 case "Go inside?":
					 case "Take the key?":
					 case "要開門嗎？":
					 case "要打開嗎？":
					 case "要上去嗎？":
					 case "要下去嗎？":
					 case "要出去嗎？":
					 case "要進去嗎？":
					 case "要使用嗎？":
					 case "要轉動把手嗎？":
					 case "要拉下拉桿嗎？":
					 case "要食用嗎？":
					 case "要飲用嗎？":
					 case "要操作井水泵嗎？":
					 case "要上去嗎 ？":
					 case "要輸入號碼嗎？":
					 case "要關上嗎？":
					 case "要乘坐嗎？":
					 case "要下去嗎 ？":
					 case " 要上去嗎？":
					 case " 要下去嗎？":
					 case "要轉動水龍頭嗎？":
					 case "要進去嗎 ？":
					 case "要拾取鑰匙嗎？":
					 case "要开门吗？":
					 case "要打开吗？":
					 case "要上去吗？":
					 case "要下去吗？":
					 case "要出去吗？":
					 case "要进去吗？":
					 case "要使用吗？":
					 case "要转动把手吗？":
					 case "要拉下拉杆吗？":
					 case "要食用吗？":
					 case "要饮用吗？":
					 case "要操作井水泵吗？":
					 case "要上去吗 ？":
					 case "要输入号码吗？":
					 case "要关上吗？":
					 case "要乘坐吗？":
					 case "要下去吗 ？":
					 case " 要上去吗？":
					 case " 要下去吗？":
					 case "要转动水龙头吗？":
					 case "要进去吗 ？":
					 case "要拾取钥匙吗？":
						//開くボタン
						Vector3 b_pos3 = Btn_Yes.rectTransform.localPosition;
						 if (Btn_Yes.rectTransform.localPosition.y < -360)
						 {
						    Btn_Yes.SendMessage("PreChangeBtnColor");
						 }
						 Btn_Yes.rectTransform.localPosition = new Vector3(b_pos3.x,-337.0f,b_pos3.z);
						//開かないボタン
    					Vector3 b_pos4 = Btn_No.rectTransform.localPosition;
						Btn_No.rectTransform.localPosition = new Vector3(b_pos4.x,-337.0f,b_pos4.z);
					 break;
					 case "この道具を使いますか？":
					 case "Use this item?":
					 case "要使用此道具嗎？":
					 case "要使用此道具吗？":
					    //装備する
						Vector3 b_pos5 = Btn_Use.rectTransform.localPosition;
						 if (Btn_Use.rectTransform.localPosition.y < -360)
						 {
						    Btn_Use.SendMessage("PreChangeBtnColor");
						 }
						 Btn_Use.rectTransform.localPosition = new Vector3(b_pos5.x,-337.0f,b_pos5.z);
						//装備しないボタン
						Vector3 b_pos6 = Btn_unUse.rectTransform.localPosition;
						Btn_unUse.rectTransform.localPosition = new Vector3(b_pos6.x,-337.0f,b_pos6.z);
					 break;
					 // The number questions move no buttons here and never start messageCor.
					 case "一つ目の番号は？":
					 case "二つ目の番号は？":
					 case "三つ目の番号は？":
					 case "四つ目の番号は？":
					 case "What is the 1st number?":
					 case "What is the 2nd number?":
					 case "What is the 3rd number?":
					 case "What is the 4th number?":
					 case "第一個號碼是？":
					 case "第二個號碼是？":
					 case "第三個號碼是？":
					 case "第四個號碼是？":
					 case "第一个号码是？":
					 case "第二个号码是？":
					 case "第三个号码是？":
					 case "第四个号码是？":
					 break;
				}
			 }
			 else
			 {
				 //原作オマージュ
				if (NowCamScript.NowCamera.name == "EVcam01")
				{
					switch (GlobalSetScript.LangN)
					{
						case 0:
							if (currentText != "｢金色の鍵｣を入手した" && currentText != "荷物がいっぱいで、これ以上は持てない" && !GlobalSetScript.joutaiList.Contains("jocyu_Taore"))
							{
								return;
							}
						break;
						case 1:
							if (currentText != "Obtained gold key." && currentText != "I can't carry any more." && !GlobalSetScript.joutaiList.Contains("jocyu_Taore"))
							{
								return;
							}
						break;
						case 2:
							if (currentText != "取得「金色鑰匙」。" && currentText != "身上沒有多餘空間，無法取得。" && !GlobalSetScript.joutaiList.Contains("jocyu_Taore"))
							{
								return;
							}
						break;
						case 3:
							if (currentText != "取得「金色钥匙」。" && currentText != "身上没有多余空间，无法取得。" && !GlobalSetScript.joutaiList.Contains("jocyu_Taore"))
							{
								return;
							}
						break;
					}
				}
			 		 
				 //特殊メッセージ表示設定
				if (currentText == "(今は修練中だ。この場を離れるべきではない。)")
				{
					return;
				}
				if (currentText == "(I can't leave in the middle of my training.)")
				{
					return;
				}
				if (currentText == "（現在在修練中，不該離開此地。）")
				{
					return;
				}
				if (currentText == "（现在在修练中，不该离开此地。）")
				{
					return;
				}

			//常設UIの操作
			//位置調整
			pos = spaceUI.transform.position;
			pos.x = -91.49f;
			spaceUI.transform.position = pos;

			// Started by name, so it can also be stopped by name; the messageRunning guard makes
			// later calls exit at once.
			StartCoroutine("messageCor");
			 }
           }//更に選択
    }
//吹き出し終了待機イベント(SpaceKeyで終了できる)
    IEnumerator messageCor () {

        // Only one instance runs the waiting loops below.
        if (messageRunning)
        {
            yield break;
        }
        messageRunning = true;

          // Waits for a press of CheckObject, Attack or Run/Turn, then for a release, so one full
          // press dismisses exactly one line.
          while (!player0.GetButtonDown("CheckObject") && !player0.GetButtonDown("Attack") && !player0.GetButtonDown("Run/Turn")) {
              yield return null;
        }
          while (!player0.GetButtonUp("CheckObject") && !player0.GetButtonUp("Attack") && !player0.GetButtonUp("Run/Turn")) {
              yield return null;
        }

		GlobalSetScript.playSE_system(SE_space, 0.6f);

		//音響演出
		Event_SE1.SendMessage("ReStartPlay");
		// Both event sound objects get ReStartPlay on every dismissal.
		Event_SE2.SendMessage("ReStartPlay");

//連続表示判定
if(scenarios.Count > 1)
{//連続
           messageText.text = string.Empty;//画面初期化
           scenarios.Remove(currentText);//リスト１番目削除

//常設UIの操作
//位置調整
pos = spaceUI.transform.position;
pos.x = -88.42f;
spaceUI.transform.position = pos;

// Re-enables the player model unless jocyu_Taore is set or FirstPersonViewing is held. PC is found
// again here instead of using the field set in Start.
if (!GlobalSetScript.joutaiList.Contains("jocyu_Taore") && !player0.GetButton("FirstPersonViewing"))
{
PC = GameObject.Find("PC");

//着装が仕様状態の場合を除く
if(!GlobalSetScript.joutaiList.Contains("shisyou_PC"))
{
	//❝着こなし❞ON
	if(GlobalSetScript.joutaiList.Contains("kamen_ON"))
	{
		// With kamen_ON, children 0–5 are shown and 6 hidden. Otherwise 0 is hidden and 1–6 shown,
		// and shisyou_PC shows 0–7. PC needs at least eight children, or GetChild throws.
		for (int i = 0; i <= 5; i++)//着こなしPC表示
		{
		GameObject PC_obj = PC.gameObject.transform.GetChild(i).gameObject;
		PC_obj.GetComponent<Renderer>().enabled = true;
		}
		GameObject PC_obj2 = PC.gameObject.transform.GetChild(6).gameObject;
		PC_obj2.GetComponent<Renderer>().enabled = false;
	}
	else//❝後ろ姿❞
	{
		GameObject PC_obj0 = PC.gameObject.transform.GetChild(0).gameObject;
		PC_obj0.GetComponent<Renderer>().enabled = false;

		for (int i = 1; i <= 6; i++)//着こなしPC表示
		{
		GameObject PC_obj = PC.gameObject.transform.GetChild(i).gameObject;
		PC_obj.GetComponent<Renderer>().enabled = true;
		}
	}
}
else//❝仕様中❞
{
	for (int i = 0; i <= 7; i++)//着こなしPC表示
	{
		GameObject PC_obj = PC.gameObject.transform.GetChild(i).gameObject;
		PC_obj.GetComponent<Renderer>().enabled = true;
	}
}
}//イベント判定

            SetNextLine();//SetNextLine開始

//アイコン処理
CheckONScript.itemhyouji();
CheckONScript.panelhyouji();
}
else//１つのみ終了処理
{
// Kept before the Text is cleared so the end-of-message switch below can still match the final
// line.
string messageData = messageText.text;

   		  messageText.text = string.Empty;//画面初期化
	 	  scenarios.Remove(currentText);//リスト１番目削除

		  //常設UIの操作
		  //位置調整
			pos = spaceUI.transform.position;
			pos.x = -88.42f;
			spaceUI.transform.position = pos;

		// When NowPlayRT is 11, the box closes here. The boss bar, player model, icon, panel and
		// EVcamfrag are left unchanged.
		if(GlobalSetScript.NowPlayRT == 11)
		{
		//スペースゲームなら動かない
messageData = null;//終了では中身を初期化し、使わないようにする
		    messageRunning = false;
		  yield break;//処理終了
		}

		//1行のみの判定
//ボス戦バーの表示を消す
if(GlobalSetScript.joutaiList.Contains("BossBar_ON"))
{
Vector3 vecBar = bar_boss.transform.position;
// Undoes the lowering done in mssr, again by exact float match.
if(vecBar.y == -6.1f)
{
vecBar.y = -5.45f;
bar_boss.transform.position = vecBar;
}
}

if (!GlobalSetScript.joutaiList.Contains("jocyu_Taore") && !player0.GetButton("FirstPersonViewing"))
{
PC = GameObject.Find("PC");

//着装が仕様状態の場合を除く
if(!GlobalSetScript.joutaiList.Contains("shisyou_PC"))
{
	//❝着こなし❞ON
	if(GlobalSetScript.joutaiList.Contains("kamen_ON"))
	{
		for (int i = 0; i <= 5; i++)//着こなしPC表示
		{
		GameObject PC_obj = PC.gameObject.transform.GetChild(i).gameObject;
		PC_obj.GetComponent<Renderer>().enabled = true;
		}
		GameObject PC_obj2 = PC.gameObject.transform.GetChild(6).gameObject;
		PC_obj2.GetComponent<Renderer>().enabled = false;
	}
	else//❝後ろ姿❞
	{
		GameObject PC_obj0 = PC.gameObject.transform.GetChild(0).gameObject;
		PC_obj0.GetComponent<Renderer>().enabled = false;

		for (int i = 1; i <= 6; i++)//着こなしPC表示
		{
		GameObject PC_obj = PC.gameObject.transform.GetChild(i).gameObject;
		PC_obj.GetComponent<Renderer>().enabled = true;
		}
	}
}
else//❝仕様中❞
{
	for (int i = 0; i <= 7; i++)//着こなしPC表示
	{
		GameObject PC_obj = PC.gameObject.transform.GetChild(i).gameObject;
		PC_obj.GetComponent<Renderer>().enabled = true;
	}
}
}//イベント判定

//アイコン処理
CheckONScript.iconKesu();
CheckONScript.panelKesu();


// Closing a message ends the event-camera state set in mssr.
GlobalSetScript.EVcamfrag = 0;

//原作オマージュ演出終了入力
switch (messageData)
{
// The sideways line in each language opens the Pomp panel when it is dismissed.
case "何故か真横を向いてしまっている":
case "It's turned sideways for some reason.":
case "不知為何面向著其他方向。":
case "不知为何面向着其他方向。":
CheckONScript.PompPanelhyouji();
break;
default:
GlobalSetScript.EVcamfrag = 0;
break;
}
messageData = null;//終了では中身を初期化し、使わないようにする
}//連続表示判定
    // Cleared on every exit, so the next completed line can start a new wait.
    messageRunning = false;
    }

//動く状態の時にテキスト飛ばし

    public void serifuKesu()
    {
		//スペースゲームのときは飛ばさないメッセージ分岐
		if(GlobalSetScript.NowPlayRT == 11)
		{
			// While NowPlayRT is 11, the take-key question is never closed by timeout.
			switch (currentText)
			{
				case "鍵を取りますか？" :
				case "Take the key?" :
				case "要拾取鑰匙嗎？" :
				case "要拾取钥匙吗？" :
				return;
			}
		}
        // With nothing queued there is nothing to close; otherwise mssr("") clears the queue and
        // hides the icon and panel. It also sets EVcamfrag to 1 unless it is 1000.
        if (scenarios.Count == 0) return;//出力テキストがなければ処理終了//吹き出しシリフ出力中は行わないrunningframe
		mssr (string.Empty);
        serifuIroMei = "default";

		// Cancels every pending Invoke on this component, including any other serifuKesu calls
		// already scheduled by serifu.
		CancelInvoke();//invoke予約キャンセル
    }


//SE再生デバック
	private void playSE_moji(AudioClip SEname, float onryou){
      audioS.volume = (onryou);
      audioS.clip = SEname;
      audioS.Play();
	}
}
