/*
 * Sets up and animates the title screen. Start hides the in-game panels and caches the UI images,
 * the shared scripts on Global_Null and the scene objects. It then starts the title BGM and the
 * fades. Update turns two cloud objects and scrolls the water textures. One button starts a new
 * game through GlobalSet. The other loads saved data and opens the scene recorded in the save.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class iroiroTitle : MonoBehaviour {

	private Image Btn_Start;
	private Image Btn_Continue;
	private Image mojiAzuma;
	private Image mojiKuwai;

	private GameObject Global_Null;
	private GlobalSet GlobalSetScript;
	private Fade FadeScript;
	private SaveLoad SaveLoadScript;

	private GameObject bar_red;
	private GameObject bar_green;

	private GameObject kumo;
	private GameObject kumo01;

	Material suimenMat;
	Material mizusokoMat;


	void Start () {

		Image status_BladyPanel = GameObject.Find ("bladyPanel").GetComponent<Image> ();
		status_BladyPanel.enabled = false;

		RawImage icnPanel = GameObject.Find ("icnPanel").GetComponent<RawImage>();
		// An alpha of 0 makes these panels fully transparent while they stay enabled.
		icnPanel.color = new Color32 (255, 255, 255, 0);

		RawImage objPanel = GameObject.Find ("objPanel").GetComponent<RawImage>();
		objPanel.color = new Color32 (255, 255, 255, 0);

		RawImage otherPanel = GameObject.Find ("otherPanel").GetComponent<RawImage>();
		otherPanel.color = new Color32 (255, 255, 255, 0);

		Image overGamenPanel = GameObject.Find ("GameOverPanel").GetComponent<Image> ();
		overGamenPanel.enabled = false;

		Image btnBack = GameObject.Find ("Btn_Back").GetComponent<Image> ();
		btnBack.enabled = false;

		Btn_Start = GameObject.Find ("Btn_Start").GetComponent<Image> ();
		Btn_Continue = GameObject.Find ("Btn_Continue").GetComponent<Image> ();
		mojiAzuma = GameObject.Find ("mojiAzuma").GetComponent<Image> ();
		mojiKuwai = GameObject.Find ("mojiKuwai").GetComponent<Image> ();


		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();
		FadeScript = Global_Null.GetComponent<Fade> ();
		SaveLoadScript = Global_Null.GetComponent<SaveLoad> ();

		bar_red = GameObject.Find ("bar_red");
		bar_green = GameObject.Find ("bar_green");


		kumo = GameObject.Find ("kumo");	
		kumo01 = GameObject.Find ("kumo01");	

		GameObject Obj_suimen = GameObject.Find ("suimen");
		suimenMat = Obj_suimen.GetComponent<Renderer> ().material;

		GameObject Obj_mizusoko = GameObject.Find ("mizusoko");
		mizusokoMat = Obj_mizusoko.GetComponent<Renderer> ().material;



		//タイトルBGM
		GameObject go02 = GameObject.Find ("BGM_Introer");
		BGMplay BGMplayScript = go02.GetComponent <BGMplay> ();
		int nowBGMfrag = 0;
		// Requests the intro and loop pair at half volume, using clip slot 0.
		BGMplayScript.BGMintro ("BGM_dilemma1", "BGM_dilemma2", nowBGMfrag, 0.5f);



		GlobalSetScript.EVcamfrag = 0;



		//以下セットアップ
		TitleSetUp ();
	}

	void TitleSetUp (){
		// The screen fade and both coroutines run together, and rogoFade waits one second so the
		// logo fades in after the buttons.
		FadeScript.gamenFadeStart_L ("IN", "Black");
		StartCoroutine ("ButtonFade");
		StartCoroutine ("rogoFade");
	}



	IEnumerator ButtonFade (){
		//スタートボタン表示

		Btn_Start.color = new Color32 (0, 0, 0, 0);
		Btn_Continue.color = new Color32 (0, 0, 0, 0);

		// Adding 0.05 per fixed step takes alpha from 0 to 1 in about 20 steps, and the colour is
		// then set to exact white after any float overshoot.
		while (Btn_Start.color.a < 1) {
			Btn_Start.color += new Color (0.05f, 0.05f, 0.05f, 0.05f);
			Btn_Continue.color += new Color (0.05f, 0.05f, 0.05f, 0.05f);
			yield return new WaitForFixedUpdate ();
		}

		Btn_Start.color = new Color32 (255, 255, 255, 255);
		Btn_Continue.color = new Color32 (255, 255, 255, 255);
	}

	IEnumerator rogoFade (){
			
		mojiAzuma.color = new Color32 (0, 0, 0, 0);
		mojiKuwai.color = new Color32 (0, 0, 0, 0);

		yield return new WaitForSeconds (1.0f);

		while (mojiAzuma.color.a < 1) {
			mojiAzuma.color += new Color (0.05f, 0.05f, 0.05f, 0.05f);
			mojiKuwai.color += new Color (0.05f, 0.05f, 0.05f, 0.05f);
			yield return new WaitForFixedUpdate ();		
		}

		mojiAzuma.color = new Color32 (255, 255, 255, 255);
		mojiKuwai.color = new Color32 (255, 255, 255, 255);

	}




	void Update () {
		//雲
		kumo.transform.Rotate (new Vector3 (0, 0, -1.5f * Time.deltaTime));
		kumo01.transform.Rotate (new Vector3 (0, 0, -3 * Time.deltaTime));


		//水面
		float y = Time.time * 0.012f;
		suimenMat.mainTextureOffset = new Vector2 (y, 0);

		//水底
		float x = Time.time * -0.05f;
		mizusokoMat.mainTextureOffset = new Vector2 (x, 0);

	}



	public void Btn_Start_ON (){
		GlobalSetScript.StartSetting ();
		SceneManager.LoadScene ("Scene_Mori");
	}

	public void Btn_Continue_ON (){
		//無効化
		if (GlobalSetScript.joutaiList.Contains ("Skiper_forTaiken")) {
			return;
		}

		SaveLoadScript.yomikomi ();

		// The first two params scale the bars as percentages, so 50 gives half width.
		bar_red.transform.localScale = new Vector3 (GlobalSetScript.paramList [0] * 0.01f, 1, 1);
		bar_green.transform.localScale = new Vector3 (GlobalSetScript.paramList [1] * 0.01f, 1, 1);

		Global_Null.SendMessage ("jingiIcon_Blend");

		// savePos 0 returns to the title through MouseGawari, 1 to 5 each load a scene with 3 and
		// 5 sharing Scene_IN, and any other value does nothing.
		if (SaveLoadScript.savePos == 0) {
			GameObject.Find ("GUI").GetComponent<MouseGawari> ().TitleReturn ();
		} else if (SaveLoadScript.savePos == 1) {
			SceneManager.LoadScene ("Scene_Mori");
		} else if (SaveLoadScript.savePos == 2) {
			SceneManager.LoadScene ("Scene");
		} else if (SaveLoadScript.savePos == 3 || SaveLoadScript.savePos == 5) {
			SceneManager.LoadScene ("Scene_IN");
		} else if (SaveLoadScript.savePos == 4) {
			SceneManager.LoadScene ("Scene_Dou");
		}
	}
}
