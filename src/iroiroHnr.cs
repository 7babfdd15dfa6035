/*
 * Sets up the room scene each time it loads and runs per-frame input and lighting checks there.
 * Start enables the camera-swap component that matches the active scene name, caches scene objects
 * and lights, then runs setup methods that read shared GlobalSet state (the inventory itemUDList,
 * the flag list joutaiList, HnrAkari, EVcamfrag) to hide, retexture or instantiate objects, and
 * finally starts the background music and clears EVcamfrag. Update moves a point light for one
 * special EVcamfrag value, switches the dokasuMono mesh colliders off while CheckObject is pressed
 * and back on afterwards, and returns early when the cursor sits near the screen edges. OnDestroy
 * turns off the CamSwapHnr components that Start turned on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using Rewired;

public class iroiroHnr : MonoBehaviour {
	GameObject cam_Main;
	GameObject cam_syukan;
	string sceneName;

	/// <summary>
	/// Each entry must carry a MeshCollider, or the enable and disable loops in Update fail with a
	/// null reference on that entry.
	/// </summary>
	public List<GameObject> dokasuMono;

	//ゲームオブジェクトを変数に格納
	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	/// <summary>
	/// Inventory count taken once in Start; the item loops use this snapshot instead of the live
	/// list count.
	/// </summary>
	int kazu;
	Text messageText;
	GameObject CursorUI;
	GameObject PC;
	PCmove PCmoveScript;
	/// <summary>
	/// Copied from PCmove at the start of every Update.
	/// </summary>
	string bokoName;
	GameObject EVcam01;
	GameObject PointL0;
	GameObject PointL1;
	GameObject PointL2;
	GameObject PointL6;
	Light PointL0Light;
	Light PointL1Light;
	Light PointL2Light;
	Light PointL6Light;
	GameObject hishi_pleat;
	GameObject handon_1;
	GameObject col_hakokai5_d;
	Texture sansyou1Tex;
	Texture sansyou2Tex;
	/// <summary>
	/// Set in moroSet_Hnr to sansyou1Tex or sansyou2Tex depending on the candle state, then applied
	/// to every child material of Scene_Hnr.
	/// </summary>
	Texture ireruTex;
	GameObject camOya;
	GameObject target;

	//プレファブを変数に格納
	public GameObject key_B_prfb;
	public GameObject madoakari_prfb;
	public GameObject db_kusuri_4_prfb;
	public GameObject db_kusuri_5_prfb;
	public GameObject db_kusuri_10_prfb;
	public GameObject db_mokkan_4_prfb;
	public GameObject db_mokkan_5_prfb;
	public GameObject db_mokkan_15_prfb;
	public GameObject db_ocha1_prfb;
	public GameObject ef_hikari2_prfb;
	public GameObject ef_hikari3_prfb;

	//マテリアルを変数に格納
	public Texture dm_harifuda_E;
	public Texture dm_harifuda_H;
	public Texture dm_harifuda_C;

	private Player player0;

	/// <summary>
	/// Order matters: GlobalSetScript, kazu, the lights and hishi_pleat, handon_1 and
	/// col_hakokai5_d must all be cached before moroSet_Hnr and the clone methods use them.
	/// </summary>
	void Start() {
		player0 = ReInput.players.GetPlayer(0);

		//カメラを変数に格納
		cam_Main = GameObject.Find("cam_Main");
		cam_syukan = GameObject.Find("cam_syukan");

		//現在のシーンの名前を変数に格納
		sceneName = SceneManager.GetActiveScene().name;  //アクティブなシーンの名前を取得して変数に格納

		// Exactly one swap component is enabled for a known scene name; if the name matches none
		// of the five, no component is touched.
		if (sceneName == "Scene_Mori") {
			cam_syukan.GetComponent<CamSwapMori>().enabled = true;
			cam_syukan.GetComponent<CamSwapOut>().enabled = false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
			cam_syukan.GetComponent<CamSwapIN>().enabled = false;
			cam_syukan.GetComponent<CamSwapDou>().enabled = false;
		} else if (sceneName == "Scene") {
			cam_syukan.GetComponent<CamSwapMori>().enabled = false;
			cam_syukan.GetComponent<CamSwapOut>().enabled = true;
			cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
			cam_syukan.GetComponent<CamSwapIN>().enabled = false;
			cam_syukan.GetComponent<CamSwapDou>().enabled = false;
		} else if (sceneName == "Scene_IN") {
			cam_syukan.GetComponent<CamSwapMori>().enabled = false;
			cam_syukan.GetComponent<CamSwapOut>().enabled = false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
			cam_syukan.GetComponent<CamSwapIN>().enabled = true;
			cam_syukan.GetComponent<CamSwapDou>().enabled = false;
		} else if (sceneName == "Scene_Hnr") {
			cam_syukan.GetComponent<CamSwapMori>().enabled = false;
			cam_syukan.GetComponent<CamSwapOut>().enabled = false;
			// Only this branch also enables the swap on cam_Main, which is why OnDestroy switches
			// it off again for this scene alone.
			cam_Main.GetComponent<CamSwapHnr>().enabled = true;
			cam_syukan.GetComponent<CamSwapHnr>().enabled = true;
			cam_syukan.GetComponent<CamSwapIN>().enabled = false;
			cam_syukan.GetComponent<CamSwapDou>().enabled = false;
		} else if (sceneName == "Scene_Dou") {
			cam_syukan.GetComponent<CamSwapMori>().enabled = false;
			cam_syukan.GetComponent<CamSwapOut>().enabled = false;
			cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
			cam_syukan.GetComponent<CamSwapIN>().enabled = false;
			cam_syukan.GetComponent<CamSwapDou>().enabled = true;
		}

		//ゲームオブジェクトを変数に格納
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();
		// Used as the loop bound in moroSet_Hnr, cloneKey_B, cloneHikari2 and cloneHikari3.
		kazu = GlobalSetScript.itemUDList.Count;

		//ゲームオブジェクトを変数に格納
		messageText = GameObject.Find("message").GetComponent<Text>();

		//ゲームオブジェクトを変数に格納
		GameObject Canvas1 = GameObject.Find("Canvas1");
		CursorUI = Canvas1.transform.Find("CursorUI").gameObject;

		//ゲームオブジェクトを変数に格納
		PC = GameObject.Find("PC");
		PCmoveScript = PC.GetComponent<PCmove>();

		//ゲームオブジェクトを変数に格納
		GameObject camTemp = GameObject.Find("camTempLegacy");
		EVcam01 = camTemp.transform.Find("EVcam01").gameObject;
		PointL0 = GameObject.Find("PointLight0");
		PointL1 = GameObject.Find("PointLight1");
		PointL2 = GameObject.Find("PointLight2");
		PointL6 = GameObject.Find("PointLight6");

		//色を変える
		PointL0Light = PointL0.gameObject.GetComponent<Light>();
		PointL0Light.color = new Color(0.080f, 0.24f, 0.39f, 1.0f);  //ダークブルー
		PointL1Light = PointL1.gameObject.GetComponent<Light>();
		PointL1Light.color = new Color(0.78f, 0.78f, 0.59f, 1.0f);  //薄い黄色
		// Intensity is 5 when the soutaiIDOU flag is absent and 2 when it is present; the light
		// may then be disabled entirely by moroSet_Hnr.
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU") == false) {
			PointL1Light.intensity = 5.0f;
		} else {
			PointL1Light.intensity = 2.0f;
		}
		PointL2Light = PointL2.gameObject.GetComponent<Light>();
		PointL2Light.color = new Color(0.78f, 0.78f, 0.59f, 1.0f);  //薄い黄色
		PointL6Light = PointL6.GetComponent<Light>();
		hishi_pleat = GameObject.Find("hishi_pleat");
		handon_1 = GameObject.Find("handon_1");
		col_hakokai5_d = GameObject.Find("col_hakokai5_d");

		//マテリアルのParameterを取得する
		GameObject sansyou1 = GameObject.Find("sansyou1");
		sansyou1Tex = sansyou1.GetComponent<Renderer>().material.mainTexture;
		GameObject sansyou2 = GameObject.Find("sansyou2");
		sansyou2Tex = sansyou2.GetComponent<Renderer>().material.mainTexture;

		// Must run before the music choice further down, because it sets HnrAkari from the
		// handon_Used flag and that value picks the track pair.
		moroSet_Hnr();  //振り向き時の共通設定
		cloneKey_B();  //複製処理
		cloneMadoakari();  //複製処理
		cloneDB_kusuri();  //複製処理
		cloneDB_mokkan();  //複製処理
		cloneDB_ocha();  //複製処理
		cloneHikari2();  //複製処理
		cloneHikari3();  //複製処理
		lever_hnrS_Rot();  //蝋燭のレバーの向きを戻す
		PtMTjinkiOFF();  //まがたま陣気を消すかどうか。
		PtNGjinkiOFF();  //なぎなた陣気を消すかどうか。
		// Runs after HnrAkari has been set, so whatever handles blady_ONOFF on Global_Null sees
		// the current candle state.
		Global_Null.SendMessage("blady_ONOFF");  //プレイヤーの明暗関係のまとめScript

		//位置
		camOya = GameObject.Find("Cam_oya");
		target = GameObject.Find("FollowTarget");
		// Snaps the camera parent onto the follow target so the view starts at the target instead
		// of easing in from its scene position.
		camOya.transform.position = target.transform.position;

		GameObject BGM_Introer = GameObject.Find("BGM_Introer");
		BGMplay sen_BGM = BGM_Introer.GetComponent<BGMplay>();
		int BGMvolume = 0;
		//人魂の特別処理
		if (GlobalSetScript.EVcamfrag >= 50 && GlobalSetScript.EVcamfrag <= 53) {

		} else {
			// Music starts only when EVcamfrag is outside 50 to 53; for example 52 skips this
			// branch and plays nothing, while 0 reaches it. The volume starts at 0 and the last
			// argument is 0.06 for the unlit pair and 0.23 for the lit pair.
			if (GlobalSetScript.HnrAkari == false) {  //蝋燭が消えた状態だったら。
				sen_BGM.BGMintro("BGM_kaze1", "BGM_kaze2", BGMvolume, 0.06f);
			} else {                    //蝋燭が点いた状態だったら。
				sen_BGM.BGMintro("BGM_yamiji1", "BGM_yamiji2", BGMvolume, 0.23f);
			}
		}

		// Cleared after being read, so the 50 to 53 case and the 1000 case in Update apply only
		// until this point unless something sets the flag again.
		GlobalSetScript.EVcamfrag = 0;
	}

	//振り向き時、効果音を出さず、蝋燭が消えた状態にする処理
	private void moroSet_Hnr() {
		//'200529振り向き色合い分けわざわざ1回だけの判定にしようと思ったがMoriと兼用になるので毎回判定するしかないか。

		GameObject harifuda_01 = GameObject.Find("Scene_Hnr/harifuda_01");
		Renderer harifuda_01Renderer = harifuda_01.GetComponent<Renderer>();
		// LangN 1, 2 and 3 pick the notice texture; any other value leaves the material's texture
		// as authored.
		switch (GlobalSetScript.LangN) {
			case 1:
				harifuda_01Renderer.materials[0].SetTexture("_MainTex", dm_harifuda_E);
				break;
			case 2:
				harifuda_01Renderer.materials[0].SetTexture("_MainTex", dm_harifuda_H);
				break;
			case 3:
				harifuda_01Renderer.materials[0].SetTexture("_MainTex", dm_harifuda_C);
				break;
		}

		//もう「ひしぷれーと」を持っていた時、あらかじめ「ひしぷれーと」を消しておく。
		for (int i = 0; i < kazu; i++) {
			// The second element of each inventory entry holds the item name; if the plate is
			// already held, the scene copy is hidden.
			if (GlobalSetScript.itemUDList[i][1] == "hishi_pleat") {
				hishi_pleat.SetActive(false);
			}
		}
		//もうポンプの「きの」が上がっていた時、あらかじめ「ひしぷれーと」を消しておく。
		if (GlobalSetScript.joutaiList.Contains("pomp_Turned")) {
			// The plate is also hidden once pomp_Turned is set, even when it is not in the
			// inventory; cloneHikari3 skips its effect under the same two conditions.
			hishi_pleat.SetActive(false);
		}

		// The handon_Used flag alone decides the lit or unlit layout: which objects are active,
		// which lights are on, which detail texture is used and the HnrAkari value.
		if (!GlobalSetScript.joutaiList.Contains("handon_Used")) {
			//蝋燭が消えた状態の表示にする
			GlobalSetScript.HnrAkari = false;
			handon_1.SetActive(false);
			col_hakokai5_d.SetActive(false);
			PointL0Light.enabled = true;
			PointL1Light.enabled = false;
			PointL2Light.enabled = true;

			//マテリアルのParameterを取得する
			ireruTex = sansyou1Tex;
			//蝋燭が消えた状態にして、「点けるための何か」を表示する。
			GameObject tansuB_1 = GameObject.Find("Scene_Hnr/tansuB_1");
			// Only in the unlit layout is tansuB_1 told to change its properties.
			tansuB_1.SendMessage("tansuB_1PropatyChange");
		} else {
			//蝋燭が点いた状態の表示にする
			GlobalSetScript.HnrAkari = true;
			handon_1.SetActive(true);
			col_hakokai5_d.SetActive(true);
			PointL0Light.enabled = false;
			PointL1Light.enabled = true;
			PointL2Light.enabled = true;

			//マテリアルのParameterを取得する
			ireruTex = sansyou2Tex;
		}

		//マテリアルのParameterを変える
		GameObject hnrS = GameObject.Find("Scene_Hnr");
		// Walks only the direct children of Scene_Hnr, not deeper descendants, and each child must
		// have a Renderer. A child with three materials gets three SetTexture calls, all with the
		// same ireruTex.
		for (int a = hnrS.transform.childCount, childNum = 0; childNum < a; childNum++) {
			GameObject childObject = hnrS.gameObject.transform.GetChild(childNum).gameObject;  //子要素のゲームオブジェクトを取得
			Renderer childObjectRenderer = childObject.GetComponent<Renderer>();  //割り当てられたレンダラーを取得
			int mtLength = childObjectRenderer.materials.Length;
			for (int mtLengthChild = 0; mtLengthChild < mtLength; mtLengthChild++) {
				childObjectRenderer.materials[mtLengthChild].SetTexture("_DetailAlbedoMap", ireruTex);
			}
		}

		//振り向き時、effectが出た状態にしておく。
		if (GlobalSetScript.joutaiList.Contains("powUP_NG")) {
			// transform.Find looks up a direct child by name, so these objects must sit directly
			// under Scene_Hnr.
			GameObject naginata = hnrS.transform.Find("naginata").gameObject;
			naginata.SendMessage("naginataPropatyChange");
		}
		if (GlobalSetScript.joutaiList.Contains("powUP_MT")) {
			GameObject magatama = hnrS.transform.Find("magatama").gameObject;
			magatama.SendMessage("magatamaPropatyChange");
			GameObject zabuton_S = hnrS.transform.Find("zabuton_S").gameObject;
			zabuton_S.SendMessage("zabuton_SPropatyChange");
		}
	}

	void Update() {

		bokoName = PCmoveScript.bokoName;
		switch (bokoName) {
			case "Hnr_yk01":
				break;
			case "Hnr_yk01_2":
				break;

			case "Hnr_yk02":
				break;

			case "Hnr_yk03":
				break;
			case "Hnr_yk03_2":
				break;

			case "Hnr_yk04":
				break;

		}

		//人魂の特別処理
		if (GlobalSetScript.EVcamfrag == 1000) {
			// When EVcamfrag is 1000 the light tracks EVcam01 every frame with a near-black
			// colour; in every other case it is put back at the origin with the pale yellow colour
			// each frame.
			PointL6.transform.position = EVcam01.transform.position;
			PointL6Light.color = new Color(0.05f, 0.05f, 0.04f, 1.0f);  //黒
		} else {
			PointL6.transform.position = new Vector3(0, 0, 0);  //位置を戻す
			PointL6Light.color = new Color(0.78f, 0.78f, 0.59f, 1.0f);  //薄い黄色
		}

		//メッセージがなくなったり、被っても、質問状態になっているのですぐクリアする。
		//'200511　オブジェクトに近づいた際に死角で塞き止めた時みたいな条件式にして直す。
		if (player0.GetButton("CheckObject") && messageText.text != string.Empty) {
			//'めんどくさい処理だが、mapからメッチャ突き抜ける場合があった。
			//突き抜けた先のColliderに触ってしまうのは残念な仕様なのでスルーしておこう。
			foreach (GameObject dokasuObj in dokasuMono) {
				// This restore block and the one below sit before the edge checks, so colliders
				// come back on even in frames where the cursor is at the screen border and Update
				// returns early.
				dokasuObj.GetComponent<MeshCollider>().enabled = true;
			}
		}

		if (player0.GetButtonUp("CheckObject")) {
			//'めんどくさい処理だが、mapからメッチャ突き抜ける場合があった。
			//突き抜けた先のColliderに触ってしまうのは残念な仕様なのでスルーしておこう。
			foreach (GameObject dokasuObj in dokasuMono) {
				dokasuObj.GetComponent<MeshCollider>().enabled = true;
			}
		}

		// JimaeFrag picks the position source: the mouse when false, the CursorUI transform when
		// true. On a 1280x720 screen the check passes only for x between about 92 and 934 and y
		// between about 70 and 704.
		if (!GlobalSetScript.JimaeFrag) {
			//画面の左右の枠にカーソルがあったら効かない。
			if (Input.mousePosition.x <= Screen.width * 0.071875f || Input.mousePosition.x >= Screen.width * 0.7296875f) {
				// Returning here skips the flag check and the collider disabling below, so a press
				// made near the edge never switches colliders off.
				return;
			}
			//画面の上下の枠にカーソルがあったら効かない。
			if (Input.mousePosition.y <= Screen.height * 0.0972f || Input.mousePosition.y >= Screen.height * 0.9777f) {
				return;
			}
		} else {
			//画面の左右の枠にカーソルがあったら効かない。
			if (CursorUI.transform.position.x <= Screen.width * 0.071875f || CursorUI.transform.position.x >= Screen.width * 0.7296875f) {
				return;
			}
			//画面の上下の枠にカーソルがあったら効かない。
			if (CursorUI.transform.position.y <= Screen.height * 0.0972f || CursorUI.transform.position.y >= Screen.height * 0.9777f) {
				return;
			}
		}

		//余りに「ものを見る」と諦め顔になってしまう。調べられるものを調べまくって記憶にとどめることに必死なのに。
		if (GlobalSetScript.joutaiList.Contains("crickCanNot")) {
			// While the crickCanNot flag is set, a CheckObject press leaves the colliders enabled.
			return;
		}

		//'200511　オブジェクトに近づいた際に死角で塞き止めた時みたいな条件式にして直す。
		if (player0.GetButtonDown("CheckObject")) {
			//あたり判定のコライダーを変えて障害物を、PlayerのRayに当たらないようにする。
			//めんどくさい処理だが、mapからメッチャ突き抜ける場合があった。
			//突き抜けた先のColliderに触ってしまうのは残念な仕様なのでスルーしておこう。
			foreach (GameObject dokasuObj in dokasuMono) {
				// Switching these colliders off keeps them out of the way while the object is
				// being checked; the blocks below and the ones at the top of Update switch them
				// back on.
				dokasuObj.GetComponent<MeshCollider>().enabled = false;
			}
		}

		//'200511　オブジェクトに近づいた際に死角で塞き止めた時みたいな条件式にして直す。
		//メッセージがなくなったり、被っても、質問状態になっているのですぐクリアする。
		if (player0.GetButton("CheckObject") && messageText.text != string.Empty) {
			//'めんどくさい処理だが、mapからメッチャ突き抜ける場合があった。
			//突き抜けた先のColliderに触ってしまうのは残念な仕様なのでスルーしておこう。
			foreach (GameObject dokasuObj in dokasuMono) {
				// In the frame the button goes down, GetButton is also true, so if a message is
				// already showing the colliders disabled just above are enabled again in that same
				// frame.
				dokasuObj.GetComponent<MeshCollider>().enabled = true;
			}
		}

		if (player0.GetButtonUp("CheckObject")) {
			//'めんどくさい処理だが、mapからメッチャ突き抜ける場合があった。
			//突き抜けた先のColliderに触ってしまうのは残念な仕様なのでスルーしておこう。
			foreach (GameObject dokasuObj in dokasuMono) {
				// Releasing the button always restores the colliders, whatever the message text
				// holds.
				dokasuObj.GetComponent<MeshCollider>().enabled = true;
			}
		}
	}

	/// <summary>
	/// The key is spawned only when it is neither in the inventory nor the 1F_Opened flag is set.
	/// </summary>
	private void cloneKey_B() {

		//「かぎ」があったらスルー
		for (int i = 0; i < kazu; i++) {
			if (GlobalSetScript.itemUDList[i][1] == "key_B") {
				return;
			}
		}

		//「いっかいあけた」だったらスルー
		if (GlobalSetScript.joutaiList.Contains("1F_Opened")) {
			return;
		}

		GameObject subPrfb = (GameObject)Instantiate(key_B_prfb);
		// Renaming to the prefab name drops the "(Clone)" suffix Unity adds, so name lookups and
		// checks elsewhere match the plain name.
		subPrfb.name = key_B_prfb.name;
	}

	/// <summary>
	/// Spawned only while handon_Used is absent, the opposite condition from the three DB clone
	/// methods below.
	/// </summary>
	private void cloneMadoakari() {
		//「はんどんつかった」だったらスルー
		if (GlobalSetScript.joutaiList.Contains("handon_Used")) {
			return;
		}

		GameObject subPrfb = (GameObject)Instantiate(madoakari_prfb);
		subPrfb.name = madoakari_prfb.name;
	}

	/// <summary>
	/// With handon_Used set, items 4 and 10 spawn independently of each other, and 5 also needs
	/// hnrW_Opened. Example: handon_Used and kusuriGet_4 set, no hnrW_Opened, so only item 10
	/// spawns.
	/// </summary>
	private void cloneDB_kusuri() {
		//「はんどんつかった」じゃなかったらスルー
		if (!GlobalSetScript.joutaiList.Contains("handon_Used")) {
			return;
		}

		//とって　「くすりとった」だったらスルー
		if (!GlobalSetScript.joutaiList.Contains("kusuriGet_4")) {
			GameObject subPrfb = (GameObject)Instantiate(db_kusuri_4_prfb);
			subPrfb.name = db_kusuri_4_prfb.name;
		}
		//「くすりとった」だったらスルー
		if (!GlobalSetScript.joutaiList.Contains("kusuriGet10")) {
			GameObject subPrfb = (GameObject)Instantiate(db_kusuri_10_prfb);
			subPrfb.name = db_kusuri_10_prfb.name;
		}

		//「ここあかへんやんか」じゃなかったらスルー
		if (!GlobalSetScript.joutaiList.Contains("hnrW_Opened")) {
			return;
		}

		//「くすりとった」だったらスルー
		if (!GlobalSetScript.joutaiList.Contains("kusuriGet_5")) {
			GameObject subPrfb = (GameObject)Instantiate(db_kusuri_5_prfb);
			subPrfb.name = db_kusuri_5_prfb.name;
		}
	}

	/// <summary>
	/// Same layout as cloneDB_kusuri: item 4 needs only handon_Used, while items 5 and 15 also need
	/// hnrW_Opened, each skipped if its own get flag is set.
	/// </summary>
	private void cloneDB_mokkan() {
		//「はんどんつかった」じゃなかったらスルー
		if (!GlobalSetScript.joutaiList.Contains("handon_Used")) {
			return;
		}

		//とって　「もっかんとった」だったらスルー
		if (!GlobalSetScript.joutaiList.Contains("mokkanGet_4")) {
			GameObject subPrfb = (GameObject)Instantiate(db_mokkan_4_prfb);
			subPrfb.name = db_mokkan_4_prfb.name;
		}

		//「ここあかへんやんか」じゃなかったらスルー
		if (!GlobalSetScript.joutaiList.Contains("hnrW_Opened")) {
			return;
		}

		//とって　「もっかんとった」だったらスルー
		if (!GlobalSetScript.joutaiList.Contains("mokkanGet_5")) {
			GameObject subPrfb = (GameObject)Instantiate(db_mokkan_5_prfb);
			subPrfb.name = db_mokkan_5_prfb.name;
		}
		//とって　「もっかんとった」だったらスルー
		if (!GlobalSetScript.joutaiList.Contains("mokkanGet15")) {
			GameObject subPrfb = (GameObject)Instantiate(db_mokkan_15_prfb);
			subPrfb.name = db_mokkan_15_prfb.name;
		}
	}

	/// <summary>
	/// Needs handon_Used and spawns only while ochaNonda_1 is absent.
	/// </summary>
	private void cloneDB_ocha() {
		//「はんどんつかった」じゃなかったらスルー
		if (!GlobalSetScript.joutaiList.Contains("handon_Used")) {
			return;
		}

		//とって　「ちゃのんだ」ってなってたら、スルー
		if (!GlobalSetScript.joutaiList.Contains("ochaNonda_1")) {
			GameObject subPrfb = (GameObject)Instantiate(db_ocha1_prfb);
			subPrfb.name = db_ocha1_prfb.name;
		}
	}

	/// <summary>
	/// Uses the same two skip conditions as cloneKey_B, so this effect appears exactly when the key
	/// is spawned.
	/// </summary>
	private void cloneHikari2() {
		//「かぎ」があったら、スルー
		for (int i = 0; i < kazu; i++) {
			if (GlobalSetScript.itemUDList[i][1] == "key_B") {
				return;
			}
		}

		//「いっかいあけた」だったら、スルー
		if (GlobalSetScript.joutaiList.Contains("1F_Opened")) {
			return;
		}

		GameObject subPrfb = (GameObject)Instantiate(ef_hikari2_prfb);
		subPrfb.name = ef_hikari2_prfb.name;
	}

	/// <summary>
	/// Skip conditions match the ones that hide hishi_pleat in moroSet_Hnr, so the effect appears
	/// only while the plate is still shown.
	/// </summary>
	private void cloneHikari3() {
		//「ひしぷれーと」があったら、スルー
		for (int i = 0; i < kazu; i++) {
			if (GlobalSetScript.itemUDList[i][1] == "hishi_pleat") {
				return;
			}
		}
		//「きのひちゃった」ってなってたら、スルー
		if (GlobalSetScript.joutaiList.Contains("pomp_Turned")) {
			return;
		}

		GameObject subPrfb = (GameObject)Instantiate(ef_hikari3_prfb);
		subPrfb.name = ef_hikari3_prfb.name;
	}

	//「さかひらきん」のままレバーをひしぷれで消して振り出しに戻ると、
	//回る方向が蝋燭だけ逆方向になる為に直す。
	//「ろうそくきした」じゃなかったらスルー
	private void lever_hnrS_Rot() {
		// When kisaka_Opened is set the lever is set to a fixed rotation of 35, -90, 0 degrees on
		// every load; otherwise its scene rotation is kept.
		if (GlobalSetScript.joutaiList.Contains("kisaka_Opened")) {
			GameObject lever_hnrS = GameObject.Find("lever_hnrS");
			lever_hnrS.transform.eulerAngles = new Vector3(35.0f, -90.0f, 0.0f);
		}
	}

	//まがたまパーティクルを消すかどうかの処理
	private void PtMTjinkiOFF() {
		// The particle stays active only when handon_Used is set and powUP_MT is not; either of
		// the other cases hides it.
		GameObject Particle_magatama = GameObject.Find("Particle_magatama");
		//「おんめっきうわがんき」だったら、falseにして透明にする。
		if (GlobalSetScript.joutaiList.Contains("powUP_MT")) {
			Particle_magatama.SetActive(false);
			//「はんどんつかった」じゃなかったら。まがたまパーティクル１つ、で判断するのは好かないが…
		} else if (!GlobalSetScript.joutaiList.Contains("handon_Used")) {
			Particle_magatama.SetActive(false);
		}
	}

	//なぎなたパーティクルを消すかどうかの処理
	private void PtNGjinkiOFF() {
		//「おんめっきつわがんき」だったら、falseにして透明にする。
		if (GlobalSetScript.joutaiList.Contains("powUP_NG")) {
			// Looked up only inside the branch, so the object need not exist unless powUP_NG is
			// set.
			GameObject Particle_naginata = GameObject.Find("Particle_naginata");
			Particle_naginata.SetActive(false);
		}
	}

	/// <summary>
	/// The Find checks guard against either camera already being gone when this component is
	/// destroyed, for example while the scene unloads; the cached fields are then used to switch
	/// the swap components off.
	/// </summary>
	void OnDestroy() {
		//'200827振り向き用カメラに変わるときにMainとSyukan用のほうも切らないと駄目だったね…。
		if (sceneName == "Scene_Hnr") {
			if (GameObject.Find("cam_Main") != null) {
				cam_Main.GetComponent<CamSwapHnr>().enabled = false;
			}
			if (GameObject.Find("cam_syukan") != null) {
				cam_syukan.GetComponent<CamSwapHnr>().enabled = false;
			}
		}
	}
}
