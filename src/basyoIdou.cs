/*
 * Moves the player between rooms when a door, stair or ladder handler runs. Each handler reads
 * PCmove.bokoName, the spot the player stands on. It then either stores a number in
 * GlobalSet.EVcamfrag and loads Scene_Non, or teleports the PC object to a fixed position and yaw,
 * sets EVcamfrag to 0 and starts a fade in from black. Every handler plays its sound through
 * OtoIdou, and some also switch background music through BGMplay or check and edit the joutaiList
 * flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;  //追記

public class basyoIdou : MonoBehaviour {

	GlobalSet GlobalSetScript;
	Fade FadeScript;
	Obj_kouka Obj_koukaScript;
	GameObject BGM_Introer;
	BGMplay BGMplayScript;
	GameObject PC;
	PCmove PCmoveScript;
	OtoIdou OtoIdouScript;

	/// <summary>
	/// Door, stair and ladder sounds handed to OtoIdou by the handlers below, each passed with the
	/// value 0.6.
	/// </summary>
	public AudioClip SE_tobira;
	public AudioClip SE_kido;
	public AudioClip SE_hikido;
	public AudioClip SE_shouji;
	public AudioClip SE_glassdo;
	public AudioClip SE_tetsuDoor;
	public AudioClip SE_hashigo;
	public AudioClip SE_moguri;
	public AudioClip SE_nawabashigo;


	// Use this for initialization
	void Start () {
		// GlobalSet, Fade and Obj_kouka must sit on this same GameObject, while BGM_Introer, PC
		// and fadePanel are found by name and must be active when Start runs.
		GlobalSetScript = GetComponent<GlobalSet> ();
		FadeScript = GetComponent<Fade> ();
		Obj_koukaScript = GetComponent<Obj_kouka> ();
		BGM_Introer = GameObject.Find ("BGM_Introer");  //場所移動時の音楽再生担当
		BGMplayScript = BGM_Introer.GetComponent<BGMplay> ();
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();
		OtoIdouScript = GameObject.Find ("fadePanel").GetComponent<OtoIdou> ();
	}

	//---------------------------------------------------------
	//戸

	void door_1F_open(){  //1階出入口
		// PC is looked up again on every call instead of relying on the reference cached in Start,
		// so the handler reads whichever object named PC exists at that moment.
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		//移動先は配列で指定できるが、移動前が不確定
		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "yuka00":
				GlobalSetScript.EVcamfrag = 2;
				// SceneManager.LoadScene finishes loading on a later frame, so the sound call
				// after the switch still runs in this scene.
				SceneManager.LoadScene ("Scene_Non");
				break;
			case "IN_yk1F01":
			// Both spot names lead to the same value, 3.
			case "IN_yk1F01_2":  //なぜか２つになる…
				GlobalSetScript.EVcamfrag = 3;
				SceneManager.LoadScene ("Scene_Non");
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_tobira, 0.6f);  //音
	}

	void door_2F_open(){  //2階出入口
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		//移動先は配列で指定できるが、移動前が不確定
		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "yuka01":
				// Each origin spot maps to its own number, so this door stores 4 or 5 depending on
				// the side it is used from.
				GlobalSetScript.EVcamfrag = 4;
				SceneManager.LoadScene ("Scene_Non");
				break;
			// IN_yk2F05 is also a case in door_2Fa_open, where it stores 7, so the number depends
			// on which handler runs and not only on the spot.
			case "IN_yk2F05":
				GlobalSetScript.EVcamfrag = 5;
				SceneManager.LoadScene ("Scene_Non");
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_tobira, 0.6f);  //音
	}
	void door_2Fa_open(){  //2階教室ａ
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		//移動先は配列で指定できるが、移動前が不確定
		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "yuka06":
				GlobalSetScript.EVcamfrag = 6;
				SceneManager.LoadScene ("Scene_Non");
				break;
			case "IN_yk2F05":
				GlobalSetScript.EVcamfrag = 7;
				SceneManager.LoadScene ("Scene_Non");
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_tobira, 0.6f);  //音
	}
	void door_2Fb_open(){  //2階教室ｂ
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		//移動先は配列で指定できるが、移動前が不確定
		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "yuka04":
				GlobalSetScript.EVcamfrag = 8;
				SceneManager.LoadScene ("Scene_Non");
				break;
			// This handler plays SE_kido, unlike the other scene-loading doors on these floors,
			// which play SE_tobira.
			case "IN_yk2F08":
				GlobalSetScript.EVcamfrag = 9;
				SceneManager.LoadScene ("Scene_Non");
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_kido, 0.6f);  //音
	}
	void door_ki_a_open(){  //教室１－３・１－４扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk1F03":
				// The two cases place the player a short distance apart with opposite yaw, 180 and
				// 0 degrees; the position is set before the fade starts so the new view is what
				// fades in.
				PC.transform.position = new Vector3 (8.3f, 0.44f, -19.5f);
				PC.transform.eulerAngles = new Vector3 (0, 180, 0);
				break;
			case "IN_yk1F04":
				PC.transform.position = new Vector3 (8.39f, 0.44f, -18.3f);
				PC.transform.eulerAngles = new Vector3 (0, 0, 0);
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_kido, 0.6f);  //音
		// EVcamfrag is cleared to 0 before the fade in, unlike the scene-loading handlers, which
		// store a nonzero value.
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}
	void door_ki_b_open(){  //教室１－４・１－６扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk1F04":
				PC.transform.position = new Vector3 (8.39f, 0.44f, -24.21f);
				PC.transform.eulerAngles = new Vector3 (0, 180, 0);
				break;
			case "IN_yk1F06":
				PC.transform.position = new Vector3 (8.39f, 0.44f, -23.2f);
				PC.transform.eulerAngles = new Vector3 (0, 0, 0);

				//大蔵発見フラグON
				if (GlobalSetScript.joutaiList.Contains ("jocyu_Himei")) {
					Invoke ("goOsoware", 2.8f);
				}

				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_kido, 0.6f);  //音
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}
	/// <summary>
	/// Runs from the Invoke in door_ki_b_open and forwards to Obj_kouka.Look_jcOsoware.
	/// </summary>
	void goOsoware(){
		Obj_koukaScript.Look_jcOsoware ();
	}

	void shouji_1_open(){  //教室２－３・２－５扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk2F03":
				PC.transform.position = new Vector3 (12.876f, 4.45f, -12.65f);
				PC.transform.eulerAngles = new Vector3 (0, 0, 0);
				break;
			case "IN_yk2F05":
				PC.transform.position = new Vector3 (12.9f, 4.45f, -13.7f);
				PC.transform.eulerAngles = new Vector3 (0, 180, 0);
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_shouji, 0.6f);  //音
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}
	void shouji_2_open(){  //教室Bas７・８扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk1B07":
				PC.transform.position = new Vector3 (7.888f, -3.573f, -9.37f);
				// This basement pair turns the player to yaw -90 or 90 rather than 0 or 180.
				PC.transform.eulerAngles = new Vector3 (0, -90, 0);
				break;
			case "IN_yk1B08":
				PC.transform.position = new Vector3 (8.774f, -3.573f, -9.28f);
				PC.transform.eulerAngles = new Vector3 (0, 90, 0);
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_shouji, 0.6f);  //音
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}
	void fusuma_open(){  //教室２－３・２－４扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk2F03":
				PC.transform.position = new Vector3 (9.675f, 4.45f, -19.25f);
				PC.transform.eulerAngles = new Vector3 (0, 180, 0);
				break;
			case "IN_yk2F04":
				PC.transform.position = new Vector3 (10.17f, 4.45f, -18.42f);
				PC.transform.eulerAngles = new Vector3 (0, 0, 0);
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_shouji, 0.6f);  //音
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}
	void door_ki2_a_open(){  //Bas2・3扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk1B02":
				PC.transform.position = new Vector3 (14.28f, -3.573f, -19.09f);
				PC.transform.eulerAngles = new Vector3 (0, -90, 0);
				break;
			case "IN_yk1B03":
				PC.transform.position = new Vector3 (15.24f, -3.573f, -19.09f);
				PC.transform.eulerAngles = new Vector3 (0, 90, 0);
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_hikido, 0.6f);  //音
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}
	void door_ki2_b_open(){  //Bas2・5扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk1B02":
				PC.transform.position = new Vector3 (14.27f, -3.573f, -16.89f);
				PC.transform.eulerAngles = new Vector3 (0, -90, 0);
				break;
			case "IN_yk1B05":
				PC.transform.position = new Vector3 (15.24f, -3.573f, -17);
				PC.transform.eulerAngles = new Vector3 (0, 90, 0);
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_hikido, 0.6f);  //音
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}
	void door_ki2_c_open(){  //Bas4・8扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk1B06":
				PC.transform.position = new Vector3 (9.468f, -3.573f, -9.615f);
				PC.transform.eulerAngles = new Vector3 (0, 0, 0);
				break;
			case "IN_yk1B07":
				PC.transform.position = new Vector3 (9.493f, -3.573f, -10.53f);
				PC.transform.eulerAngles = new Vector3 (0, 180, 0);
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_hikido, 0.6f);  //音
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}
	void door_garas_open(){  //ガラス扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk1B07":
				PC.transform.position = new Vector3 (12.33f, -3.573f, -9.107f);
				PC.transform.eulerAngles = new Vector3 (0, 90, 0);
				break;
			case "IN_yk1B09":
				PC.transform.position = new Vector3 (11.36f, -3.573f, -9.076f);
				PC.transform.eulerAngles = new Vector3 (0, -90, 0);
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_glassdo, 0.6f);  //音
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}


	//---------------------------------------------------------
	//階段

	void hashigo_rise(){  //３階階段
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();
		// IN_World is found on each call; its iroiroIN component adds the sky with soraMake_IN for
		// one destination (y 11.5) and removes it with soraDelete_IN for the other (y 8.64).
		GameObject IN_World = GameObject.Find ("IN_World");  //空ボード
		iroiroIN iroiroINScript = IN_World.GetComponent<iroiroIN> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_ykYU02":
			case "IN_ykYU03":
				iroiroINScript.soraMake_IN ();
				// The first track pair plays only while fusuma3F_Opened is set and yayoi_Looked is
				// not; any other combination falls back to the other pair at volume 0.06.
				if (GlobalSetScript.joutaiList.Contains ("fusuma3F_Opened") && !GlobalSetScript.joutaiList.Contains ("yayoi_Looked")) { //○屋上１／３●
					// BGMintro restarts the music: it stops both sources, loads the two named
					// clips and plays index 0, the only first-part clip loaded.
					BGMplayScript.BGMintro ("BGM_yozora1", "BGM_yozora2", 0, 0.43f); //【おどろおどろ】空背景
				} else {  //風
					BGMplayScript.BGMintro ("BGM_kaze1", "BGM_kaze2", 0, 0.06f);
				}
				PC.transform.position = new Vector3 (12.9f, 11.5f, -21.55f);
				PC.transform.eulerAngles = new Vector3 (0, 180, 0);
				break;
			case "IN_yk3F":
				PC.transform.position = new Vector3 (12.9f, 8.64f, -20.03f);
				PC.transform.eulerAngles = new Vector3 (0, 0, 0);
				iroiroINScript.soraDelete_IN ();
				BGMplayScript.BGMintro ("BGM_yamiji1", "BGM_yamiji2", 0, 0.23f);  //【暗闇２】
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_hashigo, 0.6f);  //音
		// StartCoroutine runs BGMintro's coroutine up to its first yield at once, so its EVcamfrag
		// check has already read the value from before this reset.
		GlobalSetScript.EVcamfrag = 0;  //Null名で発動しているSEを止める
		FadeScript.gamenFadeStart ("IN", "Black");
	}

	void deguchi_3F_open(){  //３階架け物入口扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		//移動先は配列で指定できるが、移動前が不確定
		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk3F":
				// Only the IN_yk3F spot is handled here; any other spot leaves the scene as it is.
				GlobalSetScript.EVcamfrag = 10;
				SceneManager.LoadScene ("Scene_Non");
				break;
			}
		}
		OtoIdouScript.playSE_OtoIdou (SE_moguri, 0.6f);  //音
	}
	void iriguchi_3F_open(){  //３階架け物出口扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		//移動先は配列で指定できるが、移動前が不確定
		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "yuka08":
				GlobalSetScript.EVcamfrag = 11;
				SceneManager.LoadScene ("Scene_Non");
				break;
			}
		}
		OtoIdouScript.playSE_OtoIdou (SE_moguri, 0.6f);  //音
	}
	void door_hnrS_open(){  //本殿南扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		//移動先は配列で指定できるが、移動前が不確定
		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "yuka00":
				// yuka00 is also a case in door_1F_open and door_hnrW_open with other values, so
				// the handler, not the spot alone, picks the number.
				GlobalSetScript.EVcamfrag = 12;
				SceneManager.LoadScene ("Scene_Non");
				break;
			case "Hnr_yk01":
				GlobalSetScript.EVcamfrag = 13;
				SceneManager.LoadScene ("Scene_Non");
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_tobira, 0.6f);  //音
	}
	void door_hnrW_open(){  //本殿入口扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		//移動先は配列で指定できるが、移動前が不確定
		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "yuka00":
				GlobalSetScript.EVcamfrag = 14;
				SceneManager.LoadScene ("Scene_Non");
				break;
			case "Hnr_yk03":
				GlobalSetScript.EVcamfrag = 15;
				SceneManager.LoadScene ("Scene_Non");
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_tobira, 0.6f);  //音
	}
	void jikuura_idou(){  //教室２－４
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk2F04":
				PC.transform.position = new Vector3 (10.39f, 4.45f, -24.942f);
				PC.transform.eulerAngles = new Vector3 (0, 180, 0);
				break;
			case "IN_yk2F08":
				PC.transform.position = new Vector3 (10.127f, 4.45f, -22.556f);
				PC.transform.eulerAngles = new Vector3 (0, 0, 0);
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_moguri, 0.6f);  //音
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}



	//扉：地下１階
	void door_tetsu_open(){  //金属製の扉
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		//移動先は配列で指定できるが、移動前が不確定
		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "IN_yk1B04":  //地下から来る時
				//【さね】を背負っていないときに事件
				if (!GlobalSetScript.joutaiList.Contains ("sane_Backed")) {
					GlobalSetScript.EVcamfrag = 30; //+通常演出（なでなでダメージ）

					//【さね】を背負っていて【封印５】解除前の場合
				} else if (!GlobalSetScript.joutaiList.Contains ("nafuda5_OK")) {
					GlobalSetScript.joutaiList.Add ("nafuda5_OK");
					GlobalSetScript.EVcamfrag = 29;

					//【さね】を背負っているが、【封印５】解除後
				} else {
					GlobalSetScript.EVcamfrag = 30;
				}
				SceneManager.LoadScene ("Scene_Non");
				break;
			case "Dou_yuka1":  //地上から来る時
				//【大蔵】に捕まっていない場合
				if (!GlobalSetScript.joutaiList.Contains ("jocyu_Katsugi")) {
					GlobalSetScript.EVcamfrag = 31;

					//【大蔵】に捕まった後の場合
				} else {
					GlobalSetScript.EVcamfrag = 32;
					// Removing jocyu_Katsugi makes 32 a one-time value; the next pass from
					// Dou_yuka1 stores 31.
					GlobalSetScript.joutaiList.Remove ("jocyu_Katsugi");
				}
				SceneManager.LoadScene ("Scene_Non");
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_tetsuDoor, 0.6f);  //音
	}



	void nawabashigo_idou(){  //縄梯子
		PC = GameObject.Find ("PC");
		PCmoveScript = PC.GetComponent<PCmove> ();

		if (PCmoveScript.bokoName != null) {
			switch (PCmoveScript.bokoName) {
			case "Dou_yuka7":
				// Unlike the doors, these two arrivals use yaws that are not right angles, 155 and
				// -140 degrees.
				PC.transform.position = new Vector3 (29.83f, -11.6f, 13.78f);
				PC.transform.eulerAngles = new Vector3 (0, 155, 0);
				break;
			case "Dou_yuka14":
				PC.transform.position = new Vector3 (32.15f, -19.56f, 15.48f);
				PC.transform.eulerAngles = new Vector3 (0, -140, 0);
				break;}
		}
		OtoIdouScript.playSE_OtoIdou (SE_nawabashigo, 0.6f);  //音

		//追尾状態を戻す
		if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			GameObject Cam_oya = GameObject.Find ("Cam_oya");
			Cam_oya.SendMessage ("FollowCamReset");
		}

		// The reset to 0 and the fade happen whether or not a spot matched, as in the other
		// teleport handlers.
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart ("IN", "Black");
	}





	/// <summary>
	/// Public entry point that loads the Title scene without touching EVcamfrag or the music.
	/// </summary>
	public void Btn_Back_ON(){
		SceneManager.LoadScene("Title");  //追記
	}


}
