/*
 * Runs one enemy that appears when the player comes near, fades in, and attacks when the player is
 * close and the camera sees it. It can be hurt only during the attack window, once its green glow
 * is full; any other hit makes it guard. Update drives spawning, the reset handshake with
 * GlobalSet.enResetFrag, the player's range flag and the attack trigger. Invoke timers and
 * coroutines move enActionFrag through its states and fade the renderer's shared material. Hits
 * arrive through dmColData, and ENdeadAfter hides the enemy after it dies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Some methods are reached only by name, through Invoke, StartCoroutine, SendMessage or other
/// scripts, so renaming one means changing those strings and callers as well.
/// </summary>
public class jtControl : MonoBehaviour {

	//自身
	GameObject jtModel;
	Renderer jtRend;
	CamInOut CamInOutScript;

	//当たり判定用
	GameObject col_koshi;
	GameObject col_kubi_01;
	GameObject col_kubi_02;
	GameObject col_kubi_03;
	GameObject col_kubi_04;
	GameObject col_atama;
	GameObject col_shippo_01;
	GameObject col_shippo_02;

	//初期化のための.システムGLOBALNULL
	int dm_HP;
	/// <summary>
	/// By the code, 0 is idle, 2 is the attack windup, 3 is the live attack window where hits can
	/// land, 4 is the hit reaction and 5 is dead or removed.
	/// </summary>
	public int enActionFrag; //0:none,1:Attack,2:drcy?,3:attack,4ReAct,5:Dead
	/// <summary>
	/// Goes false for one frame during a reset. The next Update finishes the reset and sets it back
	/// to true, and spawning waits for true.
	/// </summary>
	bool dmSetFrag;	//復帰フラグ
	bool dmFadeRunning;	//フェードインフラグ
	/// <summary>
	/// Green emission level, raised to 0.2 by jtGlightUpCor and lowered by jtGlightDwCor. dmColData
	/// takes damage only once it is at least 0.2.
	/// </summary>
	float Glight;		//emmisive光強度
	bool GlightUpRunning;	//点灯フラグ
	bool GlightDwRunning;	//消灯フラグ

	//プレイヤー
	float distEP;
	/// <summary>
	/// Records whether this enemy set PCmotion.jtHaniFlag, so it clears the shared flag only when
	/// it set it and does not cancel another enemy's flag.
	/// </summary>
	bool jtHaniSelf;	//自身が範囲フラグを立てたか
	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	Text messageText;
	GameObject PC;
	PCmotion PCmotionScript;
	Image Btn_Close;
	Animator ENanimator;		//アニメーター

	//シーン情報のために
	string sceneName;
	jtSet jtSetScript;

	//音楽
	AudioSource audioS;
	public AudioClip SE_NGhit;
	public AudioClip SE_MThit;
	public AudioClip SE_KGhit;
	public AudioClip SE_syutugen;
	public AudioClip SE_syoshitsu;
	public AudioClip SE_attack_jt;
	public AudioClip SE_guard;

	//エフェクトプレハブ情報、及びプレイヤー側
	public GameObject PT_hitEN_prfb;	
	public GameObject PT_OnRevEN_prfb;
	public GameObject PT_guardEN_prfb;
	/// <summary>
	/// The live guard effect. While it exists, FitGuardLight makes no new one, so one guard effect
	/// shows at a time.
	/// </summary>
	GameObject PT_guardEN;

	//起動時処理
	void Awake () {

		//そくの見定め
		Global_Null = GameObject.Find("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();

		//緑の本体とかの参照取得
		jtModel = gameObject.transform.GetChild(1).gameObject;
		// Child 1 is the visible body. Its activeSelf is the alive test that Update checks
		// throughout.
		jtRend = jtModel.GetComponent<Renderer>();

		//プロパティ初期化
		jtRend.sharedMaterial.SetColor("_Color", new Color(0.79f, 0.79f, 0.79f, 1));
		// The shared material is edited here, so every object using it sees these colors.
		// OnDestroy writes the same defaults back.
		jtRend.sharedMaterial.SetColor("_EmissionColor", new Color(0, 0.0f, 0));

		// unlit_Emissive_intを初期化
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			// The extra shader properties are touched only when joutaiList holds "soutaiIDOU".
			// Every later material edit repeats this check.
			jtRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0, 0.0f, 0));
			jtRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.3f);
		}
	}

	//初期化
	void Start () {

		//自身のカメラ
		CamInOutScript = jtModel.GetComponent<CamInOut>();

		//当たり判定の設定
		col_koshi = transform.Find("jyatai/koshi/col_koshi").gameObject;
		col_kubi_01 = transform.Find("jyatai/koshi/kubi_01/col_kubi_01").gameObject;
		col_kubi_02 = transform.Find("jyatai/koshi/kubi_01/kubi_02/col_kubi_02").gameObject;
		col_kubi_03 = transform.Find("jyatai/koshi/kubi_01/kubi_02/kubi_03/col_kubi_03").gameObject;
		col_kubi_04 = transform.Find("jyatai/koshi/kubi_01/kubi_02/kubi_03/kubi_04/col_kubi_04").gameObject;
		col_atama = transform.Find("jyatai/koshi/kubi_01/kubi_02/kubi_03/kubi_04/atama/col_atama").gameObject;
		col_shippo_01 = transform.Find("jyatai/koshi/shippo_01/col_shippo_01").gameObject;
		col_shippo_02 = transform.Find("jyatai/koshi/shippo_01/shippo_02/col_shippo_02").gameObject;
		// Colliders stay off until the spawn branch in Update turns them on, so the hidden enemy
		// cannot be hit.
		col_koshi.GetComponent<BoxCollider>().enabled = false;
		col_kubi_01.GetComponent<BoxCollider>().enabled = false;
		col_kubi_02.GetComponent<BoxCollider>().enabled = false;
		col_kubi_03.GetComponent<BoxCollider>().enabled = false;
		col_kubi_04.GetComponent<BoxCollider>().enabled = false;
		col_atama.GetComponent<MeshCollider>().enabled = false;
		col_shippo_01.GetComponent<BoxCollider>().enabled = false;
		col_shippo_02.GetComponent<BoxCollider>().enabled = false;

		//システムGL用変数
		dm_HP = 10;						//HP
		enActionFrag = 0;					//アクション
		dmSetFrag = true;					//復帰フラグ
		dmFadeRunning = false;				//点灯中
		Glight = 0.12f;						//emmisive光強度03
		GlightUpRunning = false;			//点灯中
		GlightDwRunning = false;			//消灯中

		//プレイヤー用変数/
		messageText = GameObject.Find("message").GetComponent<Text>();
		PC = GameObject.Find("PC");
		PCmotionScript = PC.GetComponent<PCmotion>();	//プレイヤー用参照情報
		Btn_Close = GameObject.Find("Btn_Close").GetComponent<Image>();
		ENanimator = GetComponent<Animator>();		//アニメーター情報

		//シーン情報を取得し,各敵設定スクリプトを取得
		sceneName = SceneManager.GetActiveScene().name;
		// Each scene has its own world object holding jtSet. Any other scene name leaves
		// jtSetScript unassigned.
		switch (sceneName) {
		case "Scene_IN":
			GameObject IN_World = GameObject.Find("IN_World");
			jtSetScript = IN_World.GetComponent<jtSet>();
			break;
		case "Scene_Hnr":
			GameObject Hnr_World = GameObject.Find("Hnr_World");
			jtSetScript = Hnr_World.GetComponent<jtSet>();
			break;
		case "Scene_Dou":
			GameObject Dou_World = GameObject.Find("Dou_World");
			jtSetScript = Dou_World.GetComponent<jtSet>();
			break;
		}

		//音楽情報取得
		audioS = GetComponent<AudioSource>();

	}
	
	//通常処理
	void Update () {

		//戦闘シーン突入後、ゴールしたら。または死亡してたら
		if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8) {
			// The sound also stops when EVcamfrag is 1000 or ATfrag is 8 or more. playSE_jt
			// refuses new sounds under the same test.
			audioS.Stop();
		}
		//メッセージ遊戯が開いてたら動かさない
		if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360) {
			// While a message is shown or the close button is above y = -360, the animator is
			// frozen and no other logic runs this frame.
			ENanimator.speed = 0;
			return;
		} else {
			ENanimator.speed = 1;
		}

		// Any event camera value of 1 or more stops all enemy logic, but the animator keeps
		// playing.
		if (GlobalSetScript.EVcamfrag >= 1) {
			return;
		}
		// The guard effect is removed once the enemy enters its hit reaction or death.
		if (enActionFrag >= 4 && PT_guardEN != null) {
			Destroy(PT_guardEN);
		}

		//プレイヤーとの距離を取得
		distEP = Vector3.Distance(transform.position, PC.transform.position);

		//システムグローバル・NULL から有効化を感知したら
		if (enActionFrag != 5 && dmSetFrag && distEP >= 0.3f && distEP <= 4.5f
		    && !jtModel.activeSelf) {

			// Turns on children 0 and 1, which include the body, and undoes the zero scale set by
			// ENdeadAfter and ENremove.
			for (int i = 0; i <= 1; i++) {
				gameObject.transform.GetChild(i).gameObject.SetActive(true);
			}

			transform.localScale = new Vector3(1, 1, 1);

			// Spawns only at a distance of 0.3 to 4.5, while hidden, not dead and not mid-reset.
			// It then resets to idle and starts the fade-in.
			ENanimator.SetInteger("jtNow", 0);	//初期モーションやるよ
			enActionFrag = 0;

			// Colliders are enabled and told to switch back to the plain enemy role, so a new
			// spawn never begins in the attack role.
			StartCoroutine("jtFadeCor");

			//当たり判定のオン切り替え
			col_koshi.GetComponent<BoxCollider>().enabled = true;
			col_kubi_01.GetComponent<BoxCollider>().enabled = true;
			col_kubi_02.GetComponent<BoxCollider>().enabled = true;
			col_kubi_03.GetComponent<BoxCollider>().enabled = true;
			col_kubi_04.GetComponent<BoxCollider>().enabled = true;
			col_atama.GetComponent<MeshCollider>().enabled = true;
			col_shippo_01.GetComponent<BoxCollider>().enabled = true;
			col_shippo_02.GetComponent<BoxCollider>().enabled = true;

			//タグを間違いから敵にする
			col_koshi.SendMessage("jtPropatyChangeRev");
			col_kubi_01.SendMessage("jtPropatyChangeRev");
			col_kubi_02.SendMessage("jtPropatyChangeRev");
			col_kubi_03.SendMessage("jtPropatyChangeRev");
			col_kubi_04.SendMessage("jtPropatyChangeRev");
			col_atama.SendMessage("jtPropatyChangeRev");
			col_shippo_01.SendMessage("jtPropatyChangeRev");
			col_shippo_02.SendMessage("jtPropatyChangeRev");

			//プロパティ初期化
			Glight = 0.0f;
			// Glow starts from 0 so the next jtGlightUpCor climbs the full range.
			jtRend.sharedMaterial.SetColor("_EmissionColor", new Color(0, 0.0f, 0));

			//unlit_Emissive_intを初期化
			if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
				jtRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0, 0.0f, 0));
			}

			// 音楽エフェクト
			GameObject PT_EN_obj = GameObject.Instantiate(PT_OnRevEN_prfb) as GameObject;
			// The name joins the prefab name, this object's name and "On", so effects from
			// different enemies can be told apart.
			PT_EN_obj.name = PT_OnRevEN_prfb.name + gameObject.transform.name + "On";
			PT_EN_obj.transform.position = gameObject.transform.position;
			PT_EN_obj.transform.parent = gameObject.transform;
			// "NoLayer" replaces the AudioSource clip, unlike the one-shot hit sounds.
			playSE_jt("NoLayer", SE_syutugen, 0.85f);
		}

		//ディセーブルを復帰
		if (!dmSetFrag) {
			//復活中であるなら
			if (GlobalSetScript.enResetFrag.Contains("jt")) {
				//そもそも消えちゃいと
				if (!jtModel.activeSelf) {
					// Second frame of a reset: if the enemy is still hidden, jtSet.jtHaichi is
					// called with 1 and then 2 before the "jt" entry is removed.
					for (int i = 1; i <= 2; i++) {
						jtSetScript.jtHaichi(i); //初期化
					}
				}
				// Removing the entry ends the reset, so the first stage below does not run again
				// next frame.
				GlobalSetScript.enResetFrag.Remove("jt");
			}
			// Clears the state 5 that ENremove set the frame before, so the spawn check can pass
			// again.
			enActionFrag = 0;
			dmSetFrag = true;
		}

		//システムグローバルNULLからジンキシリアライズされたなら
		if (GlobalSetScript.enResetFrag.Contains("jt") && dmSetFrag) {

			//生きているなら
			if (jtModel.activeSelf) {
				// First frame of a reset: a visible enemy is hidden through ENremove. HP goes back
				// to 10 and dmSetFrag is dropped to start the second stage.
				ENremove();
			}

			dm_HP = 10;
			dmSetFrag = false;
		}

		//生存状態であるなら
		if (jtModel.activeSelf) {
			//緑が有効であり,近くならに入ったら
			if (distEP >= 0.1f && distEP <= 2.0f) {
				//カメラ内にいるなら
				if (CamInOutScript.CamInOutfrag) {
					// The flag is raised only at a distance of 0.1 to 2.0 while the camera sees
					// this enemy. Outside that band it is cleared, but only if this enemy raised
					// it.
					PCmotionScript.jtHaniFlag = true;
					jtHaniSelf = true;
				}
				else {
					if (jtHaniSelf) PCmotionScript.jtHaniFlag = false;
					jtHaniSelf = false;
				}
			}
			else {
				if (jtHaniSelf) PCmotionScript.jtHaniFlag = false;
				jtHaniSelf = false;
			}
		}

		//弓隊が表示状態であれば
		if (jtModel.activeSelf) {

			//プレイヤーが弓隊に近づいたとする
			if (distEP <= 2.2f) {

				//弓隊が攻撃範囲.攻撃モーション中でなければ
				if (CamInOutScript.CamInOutfrag &&
				    col_koshi.GetComponent<BoxCollider>().enabled &&
				    enActionFrag < 2) {

					// An attack starts at a distance of 2.2 or less when the enemy is on camera,
					// its colliders are live and it is idle. Setting 2 blocks another start until
					// the timers finish.
					enActionFrag = 2;	//攻撃中にする
					ENanimator.SetTrigger("jtGoAttack");
					playSE_jt("OFF", SE_attack_jt, 0.85f);
					// The timers fix the timing: the hit window opens 1 second after the trigger
					// and closes at 2 seconds. Both check the state first, so a hit or death in
					// between cancels what is left.
					Invoke("ENattack", 1);	// 攻撃モーション開始してから「１秒」
					Invoke("ENattackAfter", 2);	// 攻撃モーション開始してから「２秒」
				}
			}
			//プレイヤーが弓隊に遠ざかったとする
			else {
				//攻撃以外のモーションなら
				if (enActionFrag < 2) {
					enActionFrag = 0;	//待機状態にする
					ENanimator.SetInteger("jtNow", 0);
				}
			}
		}
	}

	//復帰エフェクト
	IEnumerator jtFadeCor () {

		// 実行中なら二重に動かさない
		if (dmFadeRunning) {
			// A second start while a fade is running exits at once, so two loops never add alpha
			// together.
			yield break;
		}

		// 開始
		dmFadeRunning = true;

		// 初期設定
		jtRend.sharedMaterial.color = new Color(0.79f, 0.79f, 0.79f, 0);

		//_Tweak_Transparencyのセット
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			// The extra transparency value runs from -1 when invisible to 0 when opaque, the
			// reverse of alpha.
			jtRend.sharedMaterial.SetFloat("_Tweak_transparency", -1.0f);
		}

		// Alpha climbs 0.025 per physics step, so the fade from 0 takes about 40 steps.
		while (jtRend.sharedMaterial.color.a < 1f) {

			jtRend.sharedMaterial.color += new Color(0, 0, 0, 0.025f);

			//_Tweak_Transparencyのセット
			if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
				jtRend.sharedMaterial.SetFloat("_Tweak_transparency",
					                                (1 - jtRend.sharedMaterial.color.a) * -1);
			}

			// Waiting for the fixed step ties the fade speed to the physics rate, not the frame
			// rate.
			yield return new WaitForFixedUpdate();

		}

		//念のため不透明にしておく
		jtRend.sharedMaterial.color = new Color(0.79f, 0.79f, 0.79f, 1);

		//_Tweak_Transparencyのセット
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			// The loop may stop just short of or past 1, so the final values are written exactly.
			jtRend.sharedMaterial.SetFloat("_Tweak_transparency", 0.0f);
		}

		//終了
		dmFadeRunning = false;
	}

	//攻撃時の起動アップ
	IEnumerator jtGlightUpCor () {

		// 実行中なら二重に動かさない
		if (GlightUpRunning) {
			yield break;
		}
		// 開始
		GlightUpRunning = true;

		//初期化
		jtRend.sharedMaterial.SetColor("_EmissionColor", new Color(0, 0.0f, 0));

		// emmisive_Emissiveを光らせる
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			jtRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0, 0.0f, 0));
		}

		// Starting from 0, steps of 0.04 reach 0.2 in about five physics steps. Glight keeps
		// whatever value it reaches, which dmColData compares against 0.2.
		while (Glight < 0.2f) {
			Glight += 0.04f;
			jtRend.sharedMaterial.SetColor("_EmissionColor", new Color(0, Glight, 0));

			// emmisive_Emissiveを光らせる
			if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
				jtRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0, Glight, 0));
			}

			// The running flag blocks a second climb from stacking on this one.
			yield return new WaitForFixedUpdate();
		}

		//上を通り越しているかもなのできれいに調整
		jtRend.sharedMaterial.SetColor("_EmissionColor", new Color(0, 0.2f, 0));

		// emmisive_Emissiveを光らせる
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			jtRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0, 0.2f, 0));
		}

		//終了
		GlightUpRunning = false;
	}

	//攻撃後の起動ダウン
	IEnumerator jtGlightDwCor () {
	
		// 実行中なら二重に動かさない
		if (GlightDwRunning) {
			yield break;
		}

		// 開始
		GlightDwRunning = true;

		// Counts down by 0.04 until the value is at or below 0. Only the shader colors are then
		// snapped to exactly zero.
		while (Glight > 0) {
			Glight -= 0.04f;	//明るさ調整
			jtRend.sharedMaterial.SetColor("_EmissionColor", new Color(0, Glight, 0));

			// emmisive_Emissiveを光らせる
			if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
				jtRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0, Glight, 0));
			}

			yield return new WaitForFixedUpdate();
		}

		//下を通り越しているかもなのできれいに調整
		jtRend.sharedMaterial.SetColor("_EmissionColor", new Color(0, 0.0f, 0));

		// emmisive_Emissiveを光らせる
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			jtRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0, 0.0f, 0));
		}

		//終了
		GlightDwRunning = false;
	}

	//ダメージ管理
	public void dmColData(GameObject WhatB, Vector3 WhereP) {
		//弓隊に攻撃反応がなければ
		if (enActionFrag != 3) {

			//ガード
			FitGuardLight(WhatB, WhereP);
		}
		//弓隊に攻撃反応があったら
		else {

			//光り切っていなければ反応しない
			if (Glight < 0.2f) {
				// During state 3, a hit before the glow reaches 0.2 is ignored, with no guard and
				// no damage.
				return;
			}

			//反撃状態である.emに触れても反応しない
			if (enActionFrag == 4) {
				return;
			}

			//まともに移住
			enActionFrag = 4;

			//なにに衝突したのか
			switch (WhatB.name) {

			// The switch uses the name of the object that hit. Any name not listed still moves the
			// enemy to state 4 but does no damage.
			case "ef_slash":
				// 音楽エフェクト
				playSE_jt("OFF", SE_NGhit, 0.85f);
				// With HP starting at 10, a 10-point slash leaves 0 and a 15-point bomb or mirror
				// leaves -5. Either way one listed hit from full HP reaches ENdead.
				HP_dm(WhereP, 10); //ダメージ10を通達
				break;

			case "ef_slash2":
				// 音楽エフェクト
				playSE_jt("OFF", SE_NGhit, 0.85f);
				HP_dm(WhereP, 10);
				break;

			case "ef_bomb1":
				// 音楽エフェクト
				playSE_jt("OFF", SE_MThit, 0.85f);
				HP_dm(WhereP, 15);
				break;

			case "ef_kagami":
				// 音楽エフェクト
				playSE_jt("OFF", SE_KGhit, 0.85f);
				HP_dm(WhereP, 15);
				break;

			}
		}
	}
	
	//ガードができている時のLightUp
	void FitGuardLight(GameObject WhatB, Vector3 WhereP) {

		//ガード演出が出ていないなら
		if (PT_guardEN != null) {
			// The guard sound and effect fire only when no guard effect is live, so rapid hits
			// make one guard.
			return;
		}

		// 音楽エフェクト
		playSE_jt("OFF", SE_guard, 0.85f);

		//ガード演出を発行
		PT_guardEN = GameObject.Instantiate(PT_guardEN_prfb) as GameObject;
		// The effect is placed at the hit point only for the listed names. Any other name leaves
		// the effect where the prefab spawns it.
		PT_guardEN.name = PT_guardEN_prfb.name + gameObject.transform.name;

		switch (WhatB.name) {
			//かすれ
		case "ef_slash":
		case "ef_slash2":
			PT_guardEN.transform.position = WhereP;
			// Only slash guards send jinkiKaifuku to Global_Null, with "enGuard" as the argument.
			Global_Null.SendMessage("jinkiKaifuku", "enGuard");
			break;
			//爆弾
		case "ef_bomb1":
			PT_guardEN.transform.position = WhereP;
			break;
			//鏡
		case "ef_kagami":
			PT_guardEN.transform.position = WhereP;
			break;
		}
	}

	//ダメージを取得したとき
	void HP_dm(Vector3 WhereP, int Datai) {

		//HP計算
		dm_HP = dm_HP - Datai;

		//被弾表現
		jtRend.sharedMaterial.SetColor("_Color", new Color(1f, 0.7f, 0.7f, 1));

		// unlit_Emissive_intを強くするよ
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			// The tint and brighter unlit intensity show the hit and are reset 0.1 seconds later
			// by enEmissiveRev.
			jtRend.sharedMaterial.SetFloat("_Unlit_Intensity", 2);
		}

		//当たったぞプレハブを発行
		GameObject PT_EN_obj = GameObject.Instantiate(PT_hitEN_prfb) as GameObject;
		PT_EN_obj.name = PT_hitEN_prfb.name + gameObject.transform.name;
		PT_EN_obj.transform.position = WhereP;

		//HP情報で分岐&分岐先でもさらに設定が分かれる
		if (dm_HP <= 0) {
			// At 0 or below the enemy dies. Otherwise it plays its hit reaction and returns to
			// idle after 1 second.
			ENdead();
		} else {
			ENdamage();
		}
		// The color reset is timed apart from the death or damage branch, so the flash lasts 0.1
		// seconds either way.
		Invoke ("enEmissiveRev", 0.1f);
	}

	void enEmissiveRev() {

		// Writes back the same default color and intensity that Awake set.
		jtRend.sharedMaterial.SetColor("_Color", new Color(0.79f, 0.79f, 0.79f, 1));

		// unlit_Emissive_intを強くするよ
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			jtRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.3f);
		}
	}
	
	void ENdamage () {

		//モーションを変化させる.アクションモーション速度と被弾後秒数に合わせる
		ENanimator.SetTrigger("jtGoDamage");
		// State 4 is held for 1 second, which keeps the attack timers from acting while the
		// reaction plays.
		Invoke("enActionFragRev", 1);
	}

	//アクションフラグ戻し
	void enActionFragRev() {
		// Called only through Invoke. It returns to idle whatever the state is at that moment.
		enActionFrag = 0;
	}

	//攻撃モーション
	void ENattack() {

		//アクションフラグが他なら
		if (enActionFrag < 4) {

			//アクションフラグ更新
			enActionFrag = 3;

			//起動
			StartCoroutine("jtGlightUpCor");

			//タグを敵の武器側にして当たり判定動作
			col_koshi.SendMessage("jtPropatyChange");
			// Each body collider receives jtPropatyChange, which moves it into the attacking role
			// for the live window. This runs only while the state is below 4.
			col_kubi_01.SendMessage("jtPropatyChange");
			col_kubi_02.SendMessage("jtPropatyChange");
			col_kubi_03.SendMessage("jtPropatyChange");
			col_kubi_04.SendMessage("jtPropatyChange");
			col_atama.SendMessage("jtPropatyChange");
			col_shippo_01.SendMessage("jtPropatyChange");
			col_shippo_02.SendMessage("jtPropatyChange");
		
		}

	}


	//その後にやる
	void ENattackAfter() {

		//被弾反応の準備以外なら
		if (enActionFrag < 4) {

			//アクションフラグ更新
			enActionFrag = 0;

			//消灯
			StartCoroutine("jtGlightDwCor");

			//タグを敵にして当たり判定動作
			col_koshi.SendMessage("jtPropatyChangeRev");
			// At the 2-second mark, the state below 4 returns to idle, the glow fades out and the
			// colliders go back to the plain enemy role.
			col_kubi_01.SendMessage("jtPropatyChangeRev");
			col_kubi_02.SendMessage("jtPropatyChangeRev");
			col_kubi_03.SendMessage("jtPropatyChangeRev");
			col_kubi_04.SendMessage("jtPropatyChangeRev");
			col_atama.SendMessage("jtPropatyChangeRev");
			col_shippo_01.SendMessage("jtPropatyChangeRev");
			col_shippo_02.SendMessage("jtPropatyChangeRev");

		}
	}

	//死亡
	void ENdead() {

		//まず当たり判定をオフにする
		col_koshi.SendMessage("jtPropatyChangeRev");
		col_kubi_01.SendMessage("jtPropatyChangeRev");
		col_kubi_02.SendMessage("jtPropatyChangeRev");
		col_kubi_03.SendMessage("jtPropatyChangeRev");
		col_kubi_04.SendMessage("jtPropatyChangeRev");
		col_atama.SendMessage("jtPropatyChangeRev");
		col_shippo_01.SendMessage("jtPropatyChangeRev");
		col_shippo_02.SendMessage("jtPropatyChangeRev");
		// Colliders are sent back to the plain role and then disabled, so a dead body neither hits
		// nor takes hits.
		col_koshi.GetComponent<BoxCollider>().enabled = false;
		col_kubi_01.GetComponent<BoxCollider>().enabled = false;
		col_kubi_02.GetComponent<BoxCollider>().enabled = false;
		col_kubi_03.GetComponent<BoxCollider>().enabled = false;
		col_kubi_04.GetComponent<BoxCollider>().enabled = false;
		col_atama.GetComponent<MeshCollider>().enabled = false;
		col_shippo_01.GetComponent<BoxCollider>().enabled = false;
		col_shippo_02.GetComponent<BoxCollider>().enabled = false;

		//アクションフラグを死亡状態にする
		enActionFrag = 5;
		// State 5 keeps both the spawn and the attack logic idle until a reset restores 0.
		Glight = 0;

		//モーションを変化させる.アクションモーション速度と合わせる
		ENanimator.SetTrigger("jtGoDead");
	}

	/// <summary>
	/// Clears only the emission colors, leaving the base color and transparency as they are.
	/// </summary>
	public void jtColor_Reset() {

		jtRend.sharedMaterial.SetColor("_EmissionColor", new Color(0, 0.0f, 0));

		// Unlit_Emissiveを光らせる
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			jtRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0, 0.0f, 0));
		}
	}

	//緑の死亡判定が出たら
	public void ENdeadAfter() {

		// The despawn effect is not parented to this object, so it stays where it is after the
		// enemy is hidden and scaled to zero.
		GameObject PT_EN_obj = GameObject.Instantiate(PT_OnRevEN_prfb) as GameObject;
		PT_EN_obj.name = PT_OnRevEN_prfb.name + gameObject.transform.name + "Rev";
		PT_EN_obj.transform.position = gameObject.transform.position;

		// 音楽エフェクト
		playSE_jt("OFF", SE_syoshitsu, 0.85f);

		//アイテム発行オンになる
		Global_Null.SendMessage("jinkiKaifuku", gameObject.transform.name);

		//見えなくする
		for (int i = 0; i <= 1; i++) {
			// Sends the object's own name to jinkiKaifuku, then hides it. Scale zero matches what
			// the spawn branch restores.
			gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}
		transform.localScale = new Vector3(0, 0, 0);
		// Clears the range flag without checking jtHaniSelf.
		PCmotionScript.jtHaniFlag = false;
	}

	//削除. ここに入っているとリセット時にGlobal_NullがRemoveするぞ.セーブに入らないように
	void ENremove() {
		
		//アクションフラグを死亡状態にする
		enActionFrag = 5;
		// Same hiding steps as death but with no jinkiKaifuku message, so a reset grants no
		// reward.
		Glight = 0;
		
		// This effect shows at the enemy's position and, unlike the spawn effect, is not parented.
		GameObject PT_EN_obj = GameObject.Instantiate(PT_OnRevEN_prfb) as GameObject;
		PT_EN_obj.name = PT_OnRevEN_prfb.name + gameObject.transform.name + "Rev";
		PT_EN_obj.transform.position = gameObject.transform.position;

		// 音楽エフェクト
		playSE_jt("NoLayer", SE_syoshitsu, 0.85f);
		
		//当たり判定
		col_koshi.GetComponent<BoxCollider>().enabled = false;
		col_kubi_01.GetComponent<BoxCollider>().enabled = false;
		col_kubi_02.GetComponent<BoxCollider>().enabled = false;
		col_kubi_03.GetComponent<BoxCollider>().enabled = false;
		col_kubi_04.GetComponent<BoxCollider>().enabled = false;
		col_atama.GetComponent<MeshCollider>().enabled = false;
		col_shippo_01.GetComponent<BoxCollider>().enabled = false;
		col_shippo_02.GetComponent<BoxCollider>().enabled = false;
		
		//見えなくする
		for (int i = 0; i <= 1; i++) {
			gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}
		transform.localScale = new Vector3(0, 0, 0);
		// Leaves jtHaniSelf as it is. Update clears it again once the body is active and out of
		// range or off camera.
		PCmotionScript.jtHaniFlag = false;
	}

	//音楽スクリプティング.岩の管理スクリプトと共有しているために注意
	public void playSE_jt(string loopOnOff, AudioClip SEname, float onryou) {

		//戦闘シーン入ったなら強制停止
		if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8) {
			// While the battle or goal state holds, any request just stops the source and plays
			// nothing.
			audioS.Stop();
			return;
		}

		switch (loopOnOff) {
		// "Stop" halts, "ON" loops the clip, "OFF" overlays a one-shot and "NoLayer" swaps in a
		// single non-looping clip. Any other string does nothing.
		case "Stop":
			audioS.Stop();
			break;
		case "ON":
			audioS.loop = true;
			audioS.clip = SEname;
			audioS.volume = onryou;
			audioS.Play();
			break;
		case "OFF":
			audioS.loop = false;
			// PlayOneShot leaves the assigned clip alone, so a looping sound keeps its clip.
			audioS.PlayOneShot (SEname, onryou);
			break;
		case "NoLayer":
			audioS.loop = false;
			// Setting the clip and calling Play cuts off whatever this source was playing, except
			// one-shots already started.
			audioS.clip = SEname;
			audioS.volume = onryou;
			audioS.Play();
			break;
		}

	}

	//調整用ここに書く
	void OnDestroy() {

		// Edits to the shared material outlast this object, so the default colors are written back
		// on destroy.
		jtRend.sharedMaterial.SetColor("_Color", new Color(0.79f, 0.79f, 0.79f, 1));

		// unlit_Emissive_intを光らせる
		jtRend.sharedMaterial.SetColor("_EmissionColor", new Color(0, 0.0f, 0));


		// The extra shader properties are reset only when the "soutaiIDOU" entry is present, the
		// same test Awake uses to set them.
		if (GlobalSetScript.joutaiList.Contains("soutaiIDOU")) {
			jtRend.sharedMaterial.SetColor("_Emissive_Color", new Color(0, 0.0f, 0));
			jtRend.sharedMaterial.SetFloat("_Unlit_Intensity", 1.3f);
		}
	}
}
