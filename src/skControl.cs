/*
 * Runs a boss enemy for the scenes "Scene" and "Scene_Dou" while the "Battle_Boss2" state is set.
 * The boss surfaces at a randomly chosen spot, attacks with either a three-stage shot or a slash,
 * sinks, and moves to a new spot. Update handles the per-frame work: facing the player, moving
 * toward NullskPos, pause checks and scheduling the next attack. FixedUpdate steps the fade state
 * held in skFadeFrag across five shared materials, and public methods such as skWakeShibuki,
 * skShot1, skSlashDasu and skModoriShibuki drive each attack phase. Hits arrive through
 * skHeadColData, which lowers dm_HP and either schedules the head's return or runs ENdead. ENdead
 * starts a camera event that ends in a fade and a load of "Scene_Non", and enActionFrag 5 makes
 * many methods return early.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;

public class skControl : MonoBehaviour {

	GameObject skRot;					// 回転ユニット
	/// <summary>
	/// The five body renderers are the first five children of skRot. Every fade reads its alpha
	/// from skRend0 and copies the result to the other four, so skRend0 must keep the same material
	/// state as the rest.
	/// </summary>
	Renderer skRend0;
	Renderer skRend1;
	Renderer skRend2;
	Renderer skRend3;
	Renderer skRend4;
	GameObject skKoshi;					// 腰
	GameObject col_skHead;				// 頭のコリジョン
	GameObject col_skBody;				// body用コリジョン
	GameObject colAT_sk;				// 突き攻撃用のコリジョン
	GameObject colAT_skShot;			// 発射用のコリジョン
	GameObject sk_kuraiP;				// 喰らい判定エフェクトの現れる位置的な
	GameObject sk_guardP;				// ガード判定エフェクトの現れる位置的な
	GameObject sk_slash;				// 影から伸びるアレ
	Renderer sk_slashRend;
	GameObject OyaHMN;					// 外周飛沫用の配置base
	MeshRenderer ef_hamon1Rend;			// 外周飛沫表用
	MeshRenderer ef_hamon2Rend;			// 外周飛沫裏用
	GameObject shibukiMaker;			// 飛沫作成
	EFshibuki EFshibukiScript;
	Vector3 shibukiPos;					// 作るべき場所
	float shibukiSize;					// こんぐらいでっかくてねって信号
	camShake camShakeScript;			// scene1-2の
	GameObject VS_BossCol_02;			// ボス戦前の壁
	GameObject VS_BossCol_02mhn;
	Renderer VS_BossCol_02mhnRend;
	GameObject PT_IchiAwa;				// 真ん中から出てる気泡
	GameObject sk_boxB;					// sk用BOXのB
	Animator sk_boxBAnimator;
	GameObject skDead_EVNull;			// 死亡EV用Null-基準
	GameObject skDead_PcNull;			// 死亡EV用Null-PC
	/// <summary>
	/// Values this class actually sets are 0 (ready to schedule an attack), 1 (shot attack), 2
	/// (slash attack), 3 (sunk, waiting to move) and 5 (dead). Update stops at 5 or more, and
	/// skHeadColData ignores hits at 4 or more.
	/// </summary>
	int enActionFrag = 0;				// 敵の行動フラグ-1=死亡、2=攻撃中、3=守り中(登場or撃破)、4=撤退中 > ここはシーンによって分ける
	/// <summary>
	/// Keeps Update from queuing skAttackStart again on every frame while enActionFrag is 0.
	/// skAttackStart clears it.
	/// </summary>
	bool skAttackStartFrag = false;		// 攻撃絡みの相談
	/// <summary>
	/// Starts at 160 in "Scene" and 180 in "Scene_Dou". Each head hit removes 10, so the boss takes
	/// 16 or 18 hits.
	/// </summary>
	int dm_HP;							// ダメージ内
	/// <summary>
	/// Fixed copy of the starting HP. CorParamBoss uses it to turn one HP point into a bar length
	/// of 1/dm_HPshoki.
	/// </summary>
	int dm_HPshoki;						// 初期ダメージ
	GameObject bar_boss;				// HPバー
	Renderer barBossRend;
	/// <summary>
	/// Read only in FixedUpdate, and only while the head collider is enabled.
	/// </summary>
	int skFadeFrag = 0;					// フェード関連 > 0=出て停止、1=濃くなる、2=薄くなる、3=消えて停止、4=出る、5=行動中は停止
	bool hamonKesuFrag = false;			// 波紋消して
	/// <summary>
	/// Rebuilt by skHaichi on each move, with seven candidates in "Scene" and six in "Scene_Dou".
	/// It is indexed by posNomber - 1.
	/// </summary>
	List<Vector3> ikePosList;			// 配置候補
	GameObject NullskPos;				// 移動目標地点
	bool skIdouFrag = false;			// 移動フラグ
	/// <summary>
	/// Set by skSyutsugen to 1 or 2 and read by the attack, splash and bubble-scale code. It is 0
	/// only before the first surfacing, and several switches treat 0 like 1.
	/// </summary>
	int ATnomber = 0;					// 攻撃の種類
	bool SKatPTfrag;					// シューティングゲーム風のPTのbool
	float distEP;						// プレイヤと敵の距離
	float distEC;						// 当たり判定ポイントとプレイヤの距離
	float distSP;						// 海面とプレイヤの距離
	float distCP;						// 車座魚ズのStencilと車座魚の距離
	float distPosSK;					// 移動するのに使う
	Vector3 ikePos1;					// 配置座標1
	Vector3 ikePos2;					// 配置座標2
	Vector3 ikePos3;					// 配置座標3
	Vector3 ikePos4;					// 配置座標4
	Vector3 ikePos5;					// 配置座標5
	Vector3 ikePos6;					// 配置座標6
	Vector3 ikePos7;					// 配置座標7
	/// <summary>
	/// 1-based index of the chosen spot. ENdead uses it to restage the death, and skDeadEnded
	/// stores it in joutaiList.
	/// </summary>
	int posNomber;						// 配置番号
	string WhatBuki;					// 相手は何使ったの
	GameObject Global_Null;				// グローバルセット
	GlobalSet GlobalSetScript;			// グローバルセットScript
	Text messageText;					// メッセージボード内Text
	GameObject BGM_Looper;				// BGM担当
	GameObject PC;						// PC
	PCmotion PCmotionScript;			// PCのスクリプト
	Animator PCanimator;				// PC用animator
	Image fadePanel;					// フェードPanel
	Fade FadeScript;					// フェードスクリプト
	Image Btn_Close;					// 閉じるボタン
	GameObject camTempLegacy;			// EVに使うカメラ
	Camera EVcam01;						// メインカメラ(中にいあるの)
	Animation animCam;					// カメラ移動用
	AnimationClip camClip1;				// カメラ移動用のアニメクリップ
	string sceneName;					// シーン名代入
	GameObject suimen;					// sceneの壊れる海面
	MeshRenderer jizouRend;				// Scene_Douの地蔵尊
	Animator ENanimator;				// ENanim
	int skNowMotion;					// skの現在のアニメーション
	AudioSource audioS;					// skSE用
	AudioSource audioS2;				// skSE用
	public AudioClip SE_NGhit;			// ノコ攻撃ヒット時
	public AudioClip SE_MThit;			// 槌攻撃ヒット時
	public AudioClip SE_KGhit;			// 鏡攻撃ヒット時
	public AudioClip SE_syoshitsu;		// 消失時
	public AudioClip SE_guard;			// ガード時の音
	public AudioClip SE_attack_sk1;		// 発射音1
	public AudioClip SE_attack_sk2;		// 発射音2
	public AudioClip SE_zaban;			// 海に戻る
	public AudioClip SE_dobon;			// 海に沈むと、こっちで消える
	public AudioClip SE_kekeke;			// 空中に浮かぶと、こっちでセグリ
	public GameObject PT_hitEN_prfb;	// エネミー接触発した際にでる
	public GameObject PT_OnRevEN_prfb;	// とどめさした後のエフェクト
	public GameObject PT_guardEN_prfb;	// 丸いエフェクト
	GameObject PT_guardEN;				// 生成先
	public GameObject PT_skAttack_prfb;	// シューティングゲーム風発射Pt
	GameObject PT_skAttack;				// 生成先
	/// <summary>
	/// Emission brightness of skRend0, with 0.15 as its rest value. HP_dm raises it to 0.9, which
	/// starts Update's decay back down.
	/// </summary>
	float henkachi;						// 自己発光を元に戻すのに必要
	/// <summary>
	/// Stays true while the emission decays from the hit value, so the decay goes on after henkachi
	/// drops below 0.9.
	/// </summary>
	bool toutatsuFrag;					// 敵の自己発光判定
	Player player0;						// 入力

	// Use this for initialization
	void Start () {

		// Whatever the current state, the start of Start resets the body's shared material
		// colours. Shared materials are used by every renderer that holds them, so these values
		// must match the ones OnDestroy and enEmissiveRev restore.
		player0 = ReInput.players.GetPlayer(0);

		sceneName = SceneManager.GetActiveScene().name;
		skRot = transform.Find ("skRot").gameObject;
		Global_Null = GameObject.Find ("Global_Null");						// グローバルセット
		GlobalSetScript = Global_Null.GetComponent<GlobalSet>();			// グローバルセットスクリプト取得
		skRend0 = skRot.gameObject.transform.GetChild (0).gameObject.GetComponent<Renderer> ();
		skRend0.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
		skRend0.sharedMaterial.SetColor ("_EmissionColor",new Color (0.15f, 0.15f, 0.15f));
		skRend1 = skRot.gameObject.transform.GetChild (1).gameObject.GetComponent<Renderer> ();
		skRend1.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
		skRend2 = skRot.gameObject.transform.GetChild (2).gameObject.GetComponent<Renderer> ();
		skRend2.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
		skRend3 = skRot.gameObject.transform.GetChild (3).gameObject.GetComponent<Renderer> ();
		skRend3.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
		skRend4 = skRot.gameObject.transform.GetChild (4).gameObject.GetComponent<Renderer> ();
		skRend4.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
		// When joutaiList has "soutaiIDOU", the body also uses the shader properties
		// _Emissive_Color, _Unlit_Intensity and _Tweak_transparency, and each colour or alpha
		// change below is mirrored into them.
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			skRend0.sharedMaterial.SetColor ("_Emissive_Color",new Color (0.15f, 0.15f, 0.15f));
			skRend0.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);				// アンリットの強さ
			skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
			skRend1.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);				// アンリットの強さ
			skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
			skRend2.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);				// アンリットの強さ
			skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
			skRend3.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);				// アンリットの強さ
			skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
			skRend4.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);				// アンリットの強さ
			skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
		}
		// The rest of the setup runs only during the Boss2 battle and only if this scene's clear
		// flag is absent. Otherwise Start returns with most references left unassigned.
		if(!GlobalSetScript.joutaiList.Contains("Battle_Boss2"))return;			// Boss2戦でなければ抜ける
		switch(sceneName){
		case "Scene":
			if(GlobalSetScript.joutaiList.Contains("Clear_Boss2"))return;
			break;
		case "Scene_Dou":
			if(GlobalSetScript.joutaiList.Contains("Clear_Boss2Rev"))return;
			break;
		}
		skKoshi = transform.Find ("skRot/suiko/center/koshi").gameObject;				// 腰GameObject配置
		col_skHead = transform.Find ("skRot/col_skHead").gameObject;					// 頭のコリジョン配置
		col_skBody = transform.Find ("skRot/col_skHead/col_skBody").gameObject;			// Body用のコリジョン配置
		col_skBody.GetComponent<MeshCollider> ().enabled = false;						// BodyColをOFF
		colAT_sk = transform.Find ("skRot/suiko/center/koshi/mune/ude_R/hiji_R/colAT_sk").gameObject;		// 突き用のコリジョン配置
		colAT_sk.GetComponent<BoxCollider> ().enabled = false;							// <=　突き用をOFF
		colAT_skShot = transform.Find ("skRot/colAT_skShot").gameObject;				// 発射用のコリジョン配置
		// The shot collider stays at zero scale and disabled until skShot1 grows it.
		colAT_skShot.transform.localScale = new Vector3 (0, 0, 0);						// 先に小さくしとかないと、他のとこに干渉する
		colAT_skShot.GetComponent<MeshCollider> ().enabled = false;						// <=　発射用をOFF
		sk_slash = transform.Find ("skRot/sk_slash").gameObject;						// 影からでるアレ配置
		// The slash mesh starts hidden at zero scale with its texture offset at 0. skSlashDasu
		// later scrolls that offset from 0 to 1.
		sk_slash.transform.localScale = new Vector3 (0, 0, 0);							// 先に小さくしとかないと、他のとこに干渉する
		sk_slashRend = sk_slash.GetComponent<Renderer> ();
		sk_slashRend.enabled = false; 													// <=　でるアレもOFF
		sk_slashRend.material.mainTextureOffset = new Vector2 (0f,0f);					// 一応、明示的に初期値を代入
		sk_kuraiP = transform.Find ("skRot/col_skHead/sk_kuraiP").gameObject;			// いわゆる被弾用エフェクト
		sk_guardP = transform.Find ("skRot/col_skHead/sk_guardP").gameObject;			// いわゆるガード用エフェクト
		OyaHMN = GameObject.Find ("OyaHMN");
		GameObject ef_hamon1 = OyaHMN.gameObject.transform.GetChild (0).gameObject;
		GameObject ef_hamon2 = OyaHMN.gameObject.transform.GetChild (1).gameObject;
		ef_hamon1Rend = ef_hamon1.GetComponent<MeshRenderer> ();						// 波紋表
		ef_hamon2Rend = ef_hamon2.GetComponent<MeshRenderer> ();						// 波紋裏
		shibukiMaker = GameObject.Find ("shibukiMaker");								// 飛沫
		EFshibukiScript = shibukiMaker.GetComponent <EFshibuki>();
		GameObject camShake_temp = GameObject.Find ("camShake_temp");
		camShakeScript = camShake_temp.GetComponent<camShake>();
		BGM_Looper = GameObject.Find ("BGM_Looper");					// BGM担当
		VS_BossCol_02 = GameObject.Find ("VS_BossCol_02");			// ステンシル付き死亡フェードに使う。
		VS_BossCol_02mhn = VS_BossCol_02.gameObject.transform.GetChild (0).gameObject;
		VS_BossCol_02mhnRend = VS_BossCol_02mhn.GetComponent<Renderer> () ;
		PT_IchiAwa = GameObject.Find ("PT_IchiAwa");
		PT_IchiAwa.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
		sk_boxB = GameObject.Find ("sk_boxB");
		sk_boxBAnimator = sk_boxB.GetComponent<Animator>();
		skDead_EVNull = GameObject.Find ("skDead_EVNull");
		skDead_PcNull = skDead_EVNull.transform.Find ("skDead_PcNull").gameObject;
		enActionFrag = 0;
		skAttackStartFrag = false;
		// 攻撃回数の基準になるDamage代入
		switch(sceneName){
		case "Scene":
			dm_HP = 160;
			break;
		case "Scene_Dou":
			dm_HP = 180;
			break;
		}
		dm_HPshoki = dm_HP;
		bar_boss = GameObject.Find ("bar_boss");
		barBossRend = bar_boss.GetComponent<Renderer> ();
		skFadeFrag = 0;
		hamonKesuFrag = false;
		ikePosList = new List<Vector3> ();
		NullskPos = GameObject.Find ("NullskPos");						// 移動目標地点
		skIdouFrag = false;
		ATnomber = 0;
		SKatPTfrag = false;
		messageText = GameObject.Find("message").GetComponent<Text>();
		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();
		PCanimator = PC.GetComponent<Animator> ();
		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image>();
		FadeScript = Global_Null.GetComponent<Fade>();
		Btn_Close = GameObject.Find ("Btn_Close").GetComponent<Image> ();
		camTempLegacy = GameObject.Find ("camTempLegacy");
		EVcam01 = GameObject.Find ("EVcam01").GetComponent<Camera>();
		ENanimator = skRot.GetComponent<Animator>();					// EN用animator
		audioS = this.GetComponent<AudioSource>();						// 敵攻撃SE用
		// Two audio sources let playSE_sk1 and playSE_sk2 play overlapping sounds, for example a
		// hit sound together with a splash.
		audioS2 = skRot.GetComponent<AudioSource>();					// 敵攻撃SE用
		if(sceneName == "Scene"){
			suimen = GameObject.Find ("suimen");							// 壊れる海面
		}
		if(sceneName == "Scene_Dou"){
			GameObject jizou = GameObject.Find ("jizou");					// jizou取得
			jizouRend = jizou.GetComponent<MeshRenderer>();
		}
		henkachi = 0.15f;													// 戻した際に使う基準値
		toutatsuFrag = false;												// 戻ってるフラグ

	}
	
	// Update is called once per frame
	void Update () {

		// Each frame runs in this order: emission decay, visibility of the statue in Scene_Dou,
		// ripple and bubble placement, and the head collider following the waist. After that come
		// pause and event checks that can end the frame early. Only after those does the boss face
		// the player, schedule attacks, detect the sunk animation state, move, and check whether
		// the player has left the arena.
		if(!skRot.activeSelf)return;										// OFFなら抜ける

		// The decay drops 0.04 per frame. From a hit at 0.9 it takes 19 frames: 0.9 - 19 × 0.04 =
		// 0.14, which is below 0.15, so the value is clamped to 0.15 and toutatsuFrag is cleared.
		if((henkachi >= 0.9f)||(toutatsuFrag)){								// 自己発光が0.9fより大きいか、toutatsuがON
			toutatsuFrag = true;											
			henkachi -= 0.04f;												// 自己発光値を減らす
			if(henkachi < 0.15f){											// 0.15f以下になったら
				henkachi = 0.15f;											// 0.15fまでで止める
				toutatsuFrag = false;										// 到達フラグ置く
			}
		}
		skRend0.sharedMaterial.SetColor ("_EmissionColor",new Color (henkachi, henkachi, henkachi));			// 戻す
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			skRend0.sharedMaterial.SetColor ("_Emissive_Color",new Color (henkachi, henkachi, henkachi));		// 戻す
		}

		if(sceneName=="Scene_Dou"){											// 地蔵尊の後ろに隠れた際やBOSS消滅時、地蔵尊を不可視にする
			// At x <= 30 the statue is hidden unless the first-person button is held. Past 30 it
			// is always drawn.
			if(PC.transform.position.x <= 30f){
				if(!player0.GetButton("FirstPersonViewing")){			// 一人称ボタンを押していない時
					jizouRend.enabled = false;
				}else{
					jizouRend.enabled = true;
				}
			}else{
				jizouRend.enabled = true;
			}
		}

	// SFX
		if(!hamonKesuFrag){
			ef_hamon1Rend.enabled = true;
			ef_hamon2Rend.enabled = true;
		}else{
			ef_hamon1Rend.enabled = false;
			ef_hamon2Rend.enabled = false;
		}

		switch(sceneName){
		case "Scene":
			// The ripple and bubble objects are moved onto the boss every frame. In "Scene_Dou"
			// the offsets depend on GlobalSetScript.NowPlayRT.
			OyaHMN.transform.position = transform.position + new Vector3 (0f, 0.02f, 0f);	// 波紋[転移]
			PT_IchiAwa.transform.position = transform.position + new Vector3 (0f, -0.2f, 0f);	// 沢山出てる泡[転移]
			break;
		case "Scene_Dou":
			if(GlobalSetScript.NowPlayRT == 17){
				OyaHMN.transform.position = transform.position + new Vector3 (0f, 0.02f, 0f);	// 波紋[転移]
				PT_IchiAwa.transform.position = transform.position + new Vector3 (0f, -0.2f, 0f);	// 沢山出てる泡[転移]
			}else{
				OyaHMN.transform.position = transform.position + new Vector3 (0f, 0.22f, 0f);	// 波紋[転移]
				PT_IchiAwa.transform.position = transform.position + new Vector3 (0f, 0f, 0f);	// 沢山出てる泡[転移]
			}
			break;
		}
		col_skHead.transform.position = skKoshi.transform.position;							// 頭のコリジョンを腰ユニガクチャンの位置に

		// マインanimatorが、特定形態を読み込んでる時は抜ける
		if(GlobalSetScript.EVcamfrag == 1000)return;									// //死ぬ時
		if(PCmotionScript.ATfrag >= 8)return;											// //どっか安全な場所に繋がる時
		// A non-empty message text or a close button above y = -360 counts as a pause. Both
		// animators are frozen and the frame ends, and skShot2, skShot3 and FixedUpdate use the
		// same test.
		if((messageText.text != string.Empty)||(Btn_Close.rectTransform.localPosition.y > -360f)){
			ENanimator.speed = 0f;														// Enemy止める
			sk_boxBAnimator.speed = 0f;													// BOX開閉止める
			return;																		// アニメーションを止める
		}else{	// めしも開いてなく、閉じるBTNも表示してない時
			ENanimator.speed = 1f;														// // Enemy動かす。
			sk_boxBAnimator.speed = 1f;													// BOX開閉。
		}

		// Any event-camera value of 1 or more, such as the arena-exit fade below, stops the boss
		// logic until it is reset to 0.
		if(GlobalSetScript.EVcamfrag >= 1)return;
		if(enActionFrag >= 5)return;													// 死んだときは動くのを停止

		// 到着時、敵の真後ろに移動して見てない時、守り[会話]の時、褒められてる時はno-Lookにする

	// SKrot以下の処理
		// PC見るの
		if((enActionFrag == 0)||(enActionFrag == 1)||(enActionFrag == 3)||(enActionFrag == 4)){
			var skLook = PC.transform.position - new Vector3 (0, distEP, 0);			// PCの位置から、高さ分引く
			skLook.y = transform.position.y;
			skRot.transform.LookAt (skLook);											// PCを見る
		}
		// SKattack移動用
		if((SKatPTfrag) && (PT_skAttack != null)){
			PT_skAttack.transform.position = colAT_skShot.transform.position;			// 出る位置に生成
			PT_skAttack.transform.eulerAngles = colAT_skShot.transform.eulerAngles;		// 出る回転に合わせる
		}

	// 補足：距離を判定する時は起点を一点という名の-0.2yのカーソルPtにする(3f前後で固定する場合はYは入れない)

		// PCとの距離でSKの移動量を制御する
		distEP = Vector3.Distance (transform.position, PC.transform.position);
		// distEC measures how far the boss is from the arena wall's stencil mesh. The move code
		// uses it to snap the boss onto its target.
		distEC = Vector3.Distance(transform.position, VS_BossCol_02mhn.transform.position);	// 当たり判定とSKの距離
		if(sceneName=="Scene"){
			distSP = Vector3.Distance(suimen.transform.position, PC.transform.position);	// 海面とプレイヤの距離
		}
		distCP = Vector3.Distance(VS_BossCol_02mhn.transform.position, PC.transform.position);	// 車座魚-Stencilの3番目と、PCの距離

		// 攻撃可能になったら出現する
		if(enActionFrag == 0){																	// 0は出現状態
			skFadeFrag = 0;
			if(!skAttackStartFrag){
				skAttackStartFrag = true;
				switch(sceneName){
				case "Scene":
					if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
						Invoke ("skAttackStart",distEP*0.18f);
					}else{
						Invoke ("skAttackStart",distEP*0.3f);
					}
					break;
				case "Scene_Dou":
					if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
						Invoke ("skAttackStart",distEP*0.3f);
					}else{
						Invoke ("skAttackStart",distEP*0.5f);
					}
					break;
				}
			}
		}

		// アニメーションバグ治し
		skNowMotion = ENanimator.GetCurrentAnimatorStateInfo(0).fullPathHash;

		// When the base layer's full-path hash equals this value and the state is not already 3,
		// the boss is switched to sunk (3), forced invisible (fade 3), and sent to a new spot. The
		// != 3 guard keeps the move from restarting each frame while that animation plays.
		if((skNowMotion == -1232776256)&&(enActionFrag != 3)){					// 浮かんでる時
			enActionFrag = 3;													// 攻撃停止フラグ
			skFadeFrag = 3;														// フェード停止フラグ
			skHaichi();															// ポジションランダマイザー起動。(移動絡み>フラグon>Aniが戻るまでABS↓)
		}

		// 移動させる
		if(skIdouFrag){
			distPosSK = Vector3.Distance (transform.position, NullskPos.transform.position);
			if(distPosSK >= 1f){
				transform.Translate(0f,0f,1.5f*Time.deltaTime,Space.Self);				// 移動開始
				// scene1_2対策で同じ位置になりそうな時
				if((sceneName=="Scene")&&(distEC > 5f)){
					this.transform.position = NullskPos.transform.position;				// 強制同一化
					skIdouFrag = false;
					skSyutsugen();
				}
				if((sceneName=="Scene_Dou")&&(distEC > 10f)){
					this.transform.position = NullskPos.transform.position;				// 強制同一化
					skIdouFrag = false;
					skSyutsugen();
				}
			}else if(distPosSK >= 0.5f){
				transform.Translate(0f,0f,0.8f*Time.deltaTime,Space.Self);				// ちょっと減速する
			}else if(distPosSK >= 0.05f){
				transform.Translate(0f,0f,0.5f*Time.deltaTime,Space.Self);				// もっと減速
			}else{
				skIdouFrag = false;														// ふわふわ始めさせるフラグ
				skSyutsugen();															// ふわふわ始める
			}
		}


		// PCの死亡確認後のマジypP対策。海の上で倒した場合はEVcamFrag=1になる。
		if((sceneName=="Scene")&&(distSP >= 8.84f)){									// 8.84f-off
			GlobalSetScript.EVcamfrag = 1;												// 演算代入されるから出来る
			FadeScript.gamenFadeStart("OUT","Black");									// フェードアウト
			PC.SendMessage("turnPC",suimen);											// PCターン
			Invoke ("moshimoOut2",2f);													// 2秒後に着実にPC移動
		}
		if((sceneName=="Scene_Dou")&&(distCP >= 11.2f)){
			GlobalSetScript.EVcamfrag = 1;												// 演算代入されるから出来る
			FadeScript.gamenFadeStart("OUT","Black");									// フェードアウト
			PC.SendMessage("turnPC",VS_BossCol_02);										// PCターン
			Invoke ("moshimoOut2",2f);													// 2秒後に着実にPC移動
		}
	}
	/// <summary>
	/// Runs 2 s after the arena-exit fade. In "Scene" it moves the player 1 unit along their own
	/// forward axis. In "Scene_Dou" it places the player at a fixed point. It then clears EVcamfrag
	/// and fades back in.
	/// </summary>
	private void moshimoOut2(){
		switch(sceneName){
		case "Scene":
			PC.transform.Translate (0f, 0f, 1f, Space.Self);							// 演算が無くなってるから普通に行けるはず。
			break;
		case "Scene_Dou":
			PC.transform.position = new Vector3(40f, -18.76f, 22f);							// scene_Douの場合は、後ろ下に配置する。
			break;
		}
		GlobalSetScript.EVcamfrag = 0;
		FadeScript.gamenFadeStart("IN","Black");										// フェードイン
	}
	/// <summary>
	/// Chooses the next surfacing spot, writes it to NullskPos, faces the boss toward it and starts
	/// the move. It does nothing while a move is already running. Random.Range with int arguments
	/// excludes its upper bound, so (1, 8) gives 1 to 7.
	/// </summary>
	private void skHaichi(){																// 出現場所探す
		if(skIdouFrag)return;
		switch(sceneName){
		case "Scene":
			// 迷路用予定ポジ
			ikePos1 = new Vector3 (7.1042f, -1f, 2.6052f);
			ikePos2 = new Vector3 (7.419f, -1f, 7.4162f);
			ikePos3 = new Vector3 (0.7424f, -1f, 7.0163f);
			ikePos4 = new Vector3 (6.01f, -1f, 6f);											// 3以上が先行。
			ikePos5 = new Vector3 (7.75f, -1f, 4.864f);
			ikePos6 = new Vector3 (4.0036f, -1f, 7.914f);
			ikePos7 = new Vector3 (4.0577f, -1f, 4.7574f);
			ikePosList = new List<Vector3>{ikePos1, ikePos2, ikePos3, ikePos4, ikePos5, ikePos6, ikePos7};
			posNomber = Random.Range (1, 8);
			// A roll of 4 is replaced by 1 to 3 or 5 to 7 with equal chance, so spot 4 never
			// survives in "Scene".
			if(posNomber == 4){																// 3.9455が先にあったから、もっと居間
				switch(Random.Range (1, 3)){											
				case 1:																		// 50%で前
					posNomber = 4-Random.Range (1, 4);
					break;
				case 2:																		// 50%で後ろ
					posNomber = 4+Random.Range (1, 4);
					break;
				}
			}
			// 神社台の判定
			if(dm_HP >= 80){
				switch(posNomber){
				case 1:
					posNomber = 2;
					break;
				case 3:
					posNomber = 5;
					break;
				case 7:
					posNomber = 6;
					break;
				}
			}else{
				switch(posNomber){
				case 2:
					posNomber = 1;
					break;
				case 5:
					posNomber = 3;
					break;
				case 6:
					posNomber = 7;
					break;
				}
			}
			break;
		case "Scene_Dou":
			// 予定ポジ 今回は全位置が神社側だから
			ikePos1 = new Vector3 (32.19f, -20.012f, 32.39f);
			ikePos2 = new Vector3 (33.79f, -20.012f, 29.77f);
			ikePos3 = new Vector3 (36.52f, -20.012f, 27.76f);
			ikePos4 = new Vector3 (40f, -20.012f, 28.34f);
			ikePos5 = new Vector3 (43f, -20.012f, 27.69f);
			ikePos6 = new Vector3 (45.69f, -20.012f, 29.11f);
			ikePosList = new List<Vector3>{ikePos1, ikePos2, ikePos3, ikePos4, ikePos5, ikePos6};
			// Range (1, 7) gives 1 to 6. At HP 100 or more, 1 and 2 map to 5 and 3 and 4 map to 6,
			// so only spots 5 and 6 are used. Below 100, 4→1, 5→2 and 6→3, leaving 1, 2 and 3.
			posNomber = Random.Range (1, 7);
			if(dm_HP >= 100){												// 100以上の時は神社だ
				switch(posNomber){
				case 1:
					posNomber = 5;
					break;
				case 2:
					posNomber = 5;
					break;
				case 3:
					posNomber = 6;
					break;
				case 4:
					posNomber = 6;
					break;
				}
			}else{															// 100以下の時は元来た位置を除く
				switch(posNomber){
				case 4:
					posNomber = 1;
					break;
				case 5:
					posNomber = 2;
					break;
				case 6:
					posNomber = 3;
					break;
				}
			}
			break;
		}
		// posNomber is 1-based, hence the - 1.
		NullskPos.transform.position = ikePosList[posNomber - 1];						// 出現位置確定

		// LookAt is skipped when the boss already sits on the target, since there is no direction
		// to face.
		if(transform.position != NullskPos.transform.position){							// 僅差でガクチャまで瞬間移動してしまうバグ対策
			transform.LookAt (NullskPos.transform.position);							// 到着点の方向を向く
		}
		skIdouFrag = true;											// 移動開始
	}
	/// <summary>
	/// Surfaces the boss: it picks the attack type, fires the matching wake trigger, starts the
	/// fade-in (skFadeFrag 4), enables the head and body colliders and grows the bubble effect.
	/// Enabling the head collider is also what lets FixedUpdate start running the fade.
	/// </summary>
	private void skSyutsugen(){																// 表に出る系
		if(enActionFrag >= 5)return;													// 死亡したら抜ける
		// 攻撃方法確定
		if(posNomber == 4){
			ATnomber = 1;																	// 4のみ、直線のみ
		}else{
			// Random.Range(1, 3) returns 1 or 2 with equal chance. Type 1 uses the shot and type 2
			// uses the slash, together with the box animation for the scene.
			ATnomber = Random.Range (1, 3);													// 1=水全消し(大)、2=小攻撃*3
		}
		switch(ATnomber){																	// 対象ORBのもじゃり化（攻撃によってボリュームが違う＞Bigger)
		case 1:
			// big予定
			ENanimator.SetTrigger("skGoWake_D");
			break;
		case 2:
			// small*3予定
			ENanimator.SetTrigger("skGoWake_U");
			switch(sceneName){
			case "Scene":
				sk_boxBAnimator.SetTrigger ("Go_sk_boxB_Out");
				break;
			case "Scene_Dou":
				sk_boxBAnimator.SetTrigger ("Go_sk_boxB_Dou");
				break;
			}
			
			break;
		}
		skFadeFrag = 4;														// フェード入ってく
		col_skHead.GetComponent<MeshCollider> ().enabled = true;			// HeadをOn
		col_skBody.GetComponent<MeshCollider> ().enabled = true;			// BodyをOn
		StartCoroutine ("IchiAwaIN_Cor");									// ボコボコバイブ発動
	}
	/// <summary>
	/// Grows the bubble effect one step per physics step. Type 1 goes from 0.01 to 1 in steps of
	/// 0.02, which is 50 steps. Type 2 grows x and y by 0.03 to 1.5, also 50 steps, then fixes the
	/// scale at (1.5, 1.5, 1). With type 0 neither case matches and the effect stays small.
	/// </summary>
	private IEnumerator IchiAwaIN_Cor(){									// 0.01周辺->出現
		PT_IchiAwa.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);	// 一応オリジナルサイズを代入
		switch(ATnomber){													// 攻撃別でサイズ変更
		case 1:																// big
			while(PT_IchiAwa.transform.localScale.x < 1f){
				PT_IchiAwa.transform.localScale += new Vector3(0.02f, 0.02f, 0.02f);
				yield return new WaitForFixedUpdate ();
			}
			PT_IchiAwa.transform.localScale = new Vector3(1f, 1f, 1f);
			break;
		case 2:																// small
			while(PT_IchiAwa.transform.localScale.x < 1.5f){
				PT_IchiAwa.transform.localScale += new Vector3(0.03f, 0.03f, 0.02f);
				yield return new WaitForFixedUpdate ();
			}
			PT_IchiAwa.transform.localScale = new Vector3(1.5f, 1.5f, 1f);
			break;
		}
	}
	/// <summary>
	/// Plays the surfacing splash and shows the ripples again. It forces the body fully opaque,
	/// shakes the camera from a point 50 units below the splash, plays the wake sounds and
	/// collapses the bubble effect. The splash is 1.0 for type 1 and 1.2 for type 2, raised 0.2 in
	/// "Scene_Dou".
	/// </summary>
	public void skWakeShibuki(){														// 飛沫
		if(enActionFrag >= 5)return;													// 死亡したら抜ける
		hamonKesuFrag = false;
		string fs = "skWake_shibuki";
		switch(sceneName){
		case "Scene":
			shibukiPos = transform.position;
			break;
		case "Scene_Dou":
			shibukiPos = transform.position + new Vector3 (0f, 0.2f, 0f);
			break;
		}
		switch(ATnomber){
		case 1:																		// big
			shibukiSize = 1f;
			break;
		case 2:																		// small
			shibukiSize = 1.2f;
			break;
		}
		EFshibukiScript.cloneShibuki1(fs, shibukiPos, shibukiSize);					// 飛沫
		skFadeFrag = 0;
		Vector3 camShake_Point = shibukiPos + new Vector3(0f,-50f,0f);				// 波紋起点
		camShakeScript.camShake_ON(camShake_Point, 1);
		if(ATnomber == 2)playSE_sk1 ("OFF", SE_kekeke, 0.85f);
		playSE_sk2 ("OFF", SE_zaban, 0.85f);
		PT_IchiAwa.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);			// エフェクト拡大消去（消失しない）
	}
	/// <summary>
	/// Returning to state 0 lets Update schedule the next skAttackStart, as long as the boss is not
	/// dead.
	/// </summary>
	public void skActionFragRev(){														// SK復旧
		if(enActionFrag >= 5)return;													// 死亡したら抜ける
		enActionFrag = 0;																// 攻撃動作可能にする
	}
	/// <summary>
	/// Begins the chosen attack. Types 0 and 1 enter state 1 and time the second and third shot
	/// stages at 1 s and 1.4 s. skShot1, the first stage, is public and is not called from this
	/// class. Type 2 enters state 2 and turns on the thrust collider, which skSlashKesu turns off.
	/// </summary>
	private void skAttackStart(){														// 攻撃開始
		if(enActionFrag >= 5)return;													// 死亡したら抜ける
		switch(ATnomber){
		case 0:
		case 1:
			enActionFrag = 1;
			skAttackStartFrag = false;
			ENanimator.SetTrigger("skGoAttack_D");										// アニメーション
			Invoke ("skShot2",1f);														// 0f>>1f>>1.4f
			Invoke ("skShot3",1.4f);													// 0f>>1f>>1.4f
			break;
		case 2:
			enActionFrag = 2;
			skAttackStartFrag = false;
			ENanimator.SetTrigger("skGoAttack_U");										// アニメーション
			colAT_sk.GetComponent<BoxCollider> ().enabled = true;						// 攻撃
			break;
		}
	}
	/// <summary>
	/// Spawns the shot effect at the shot collider and marks it to follow that collider in Update.
	/// It then raises the collider to scale 0.3 and enables it. skShot2 and skShot3 grow it to 0.7
	/// and 1.0.
	/// </summary>
	public void skShot1(){																// 射撃の1段目
		if(enActionFrag == 5)return;													// 死亡したら抜ける

		PT_skAttack = Instantiate (PT_skAttack_prfb) as GameObject;						// エフェクト生成
		PT_skAttack.name = PT_skAttack_prfb.name;										// エフェクト名の前半を統一
		PT_skAttack.transform.position = colAT_skShot.transform.position;				// 出る位置に生成
		PT_skAttack.transform.eulerAngles = colAT_skShot.transform.eulerAngles;			// 出る回転に合わせる
		SKatPTfrag = true;

		colAT_skShot.transform.localScale = new Vector3 (0.3f,0.3f,0.3f);				// 1, (1回目でスケール0.3)、2、3（1.4f~0.85）
		colAT_skShot.GetComponent<MeshCollider> ().enabled = true;						// 発射VER射撃判定ON
		playSE_sk1 ("OFF", SE_attack_sk1, 0.85f);										// 弾による
	}
	private void skShot2(){																// 射撃の2段目
		if(enActionFrag == 5)return;													// 死亡したら抜ける
		colAT_skShot.transform.localScale = new Vector3 (0.7f,0.7f,0.7f);				// 2, (1回目でスケール0.7)
		// If a pause starts during the shot, the shot is ended at once and does not stay live
		// while frozen.
		if((messageText.text != string.Empty)||(Btn_Close.rectTransform.localPosition.y > -360f)){
			skShotEnd ();
		}
	}
	private void skShot3(){																// 射撃の3段目
		if(enActionFrag == 5)return;													// 死亡したら抜ける
		colAT_skShot.transform.localScale = new Vector3 (1f,1f,1f);						// 3, (1回目でスケール1)
		if((messageText.text != string.Empty)||(Btn_Close.rectTransform.localPosition.y > -360f)){
			skShotEnd ();
		}
	}
	/// <summary>
	/// Turns the shot hitbox off by returning it to zero scale, disabling it and releasing the
	/// effect from following. The spawned effect object itself is not destroyed here.
	/// </summary>
	public void skShotEnd(){															// 射撃終了
		if(enActionFrag == 5)return;													// 死亡したら抜ける

		colAT_skShot.transform.localScale = new Vector3 (0, 0, 0);						// 一度スケールを落とさないと、次の攻撃の開始ships
		colAT_skShot.GetComponent<MeshCollider> ().enabled = false;						// 発射VER射撃判定OFF
		SKatPTfrag = false;																// 位置変えない
	}
	public void offSKatPT(){															// 発射後のPT>>OnFlagでOff

	}
	/// <summary>
	/// Starts the slash. The mesh is shown at full scale with its texture offset reset, and
	/// InvRepSlash_sk is repeated every 0.033 s to scroll the offset.
	/// </summary>
	public void skSlashDasu(){													// 影からのスラッシュ開始
		if(enActionFrag == 5)return;													// 死亡したら抜ける
		sk_slashRend.material.mainTextureOffset = new Vector2 (0, 0);
		sk_slash.transform.localScale = new Vector3 (1, 1, 1);
		sk_slashRend.enabled = true;
		base.InvokeRepeating ("InvRepSlash_sk", 0.033f, 0.033f);
		playSE_sk1 ("OFF", SE_attack_sk2, 1f);
	}
	/// <summary>
	/// Each tick scrolls the texture 0.0625 along x until it reaches 1.0, which takes 16 ticks or
	/// about 0.53 s. Ticks are skipped while the message text is non-empty, so the slash holds its
	/// place during messages.
	/// </summary>
	private void InvRepSlash_sk(){												// 出す
		float i = 0.0625f;
		if((sk_slashRend.material.mainTextureOffset.x < 1.0f) && (messageText.text == string.Empty)){
			sk_slashRend.material.mainTextureOffset = sk_slashRend.material.mainTextureOffset + new Vector2(i, 0f);
		}
	}
	/// <summary>
	/// Stops the scroll, hides the slash mesh by scaling it to zero and disables the thrust
	/// collider. The renderer stays enabled, and skSlashDasu resets the offset before the next use.
	/// </summary>
	public void skSlashKesu(){													// 終点の消去
		base.CancelInvoke ("InvRepSlash_sk");										// スラッシュ停止
		sk_slash.transform.localScale = new Vector3 (0, 0, 0);						// 一度スケールを落とさないと、次の攻撃の開始ships
		colAT_sk.GetComponent<BoxCollider> ().enabled = false;						// <=切る
	}
	/// <summary>
	/// Sinks the boss: it hides the ripples, plays a smaller splash (0.7 for types 0 and 1, 0.8 for
	/// type 2), starts the fade-out (skFadeFrag 2), shakes the camera and shrinks the bubble
	/// effect.
	/// </summary>
	public void skModoriShibuki(){																// 飛沫[戻り]
		if(enActionFrag == 5)return;															// 死亡したら抜ける
		hamonKesuFrag = true;
		string fs = "skModori_shibuki";
		// skrotのY軸回転による場所のズレを戻す
		switch(sceneName){
		case "Scene":
			shibukiPos = transform.position;
			break;
		case "Scene_Dou":
			shibukiPos = transform.position + new Vector3 (0f, 0.2f, 0f);
			break;
		}
		switch(ATnomber){
		case 0:
		case 1:																				// big
			shibukiSize = 0.7f;
			break;
		case 2:																				// small
			shibukiSize = 0.8f;
			break;
		}
		EFshibukiScript.cloneShibuki1(fs, shibukiPos, shibukiSize);							// 飛沫
		skFadeFrag = 2;
		Vector3 camShake_Point = shibukiPos + new Vector3(0f,-50f,0f);						// 波紋起点
		camShakeScript.camShake_ON(camShake_Point, 1);
		playSE_sk2 ("OFF", SE_dobon, 0.85f);
		StartCoroutine ("IchiAwaOut_Cor");													// ボコボコバイブ発動
	}
	/// <summary>
	/// Shrinks the bubble effect from 1.7 by 0.025 per physics step until x reaches 0.01. That is
	/// 68 steps, since (1.7 - 0.01) / 0.025 = 67.6.
	/// </summary>
	private IEnumerator IchiAwaOut_Cor(){													// 0.01周辺->出現
		PT_IchiAwa.transform.localScale = new Vector3(1.7f, 1.7f, 1f);						// 一応オリジナルサイズを代入
		while(PT_IchiAwa.transform.localScale.x > 0.01f){
			PT_IchiAwa.transform.localScale -= new Vector3(0.025f, 0.025f, 0.02f);
			yield return new WaitForFixedUpdate ();
		}
		PT_IchiAwa.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
	}

/////
	private void FixedUpdate(){															// ＊attackの書き方のせいで、messageが出た後の状態が意図と違った状態に入る
		// Once dead, FixedUpdate does nothing, which leaves skFadeCor the only writer of the body
		// alpha during the death fade.
		if(enActionFrag == 5)return;													// 死亡したら抜ける



		if((messageText.text != string.Empty)||(Btn_Close.rectTransform.localPosition.y > -360f)){
			return;																		// 201610-29	フェードをmsg出力中は止める
		}
		// skHeadColData disables the head collider before calling HP_dm. Because of that, this
		// return keeps case 0 from overwriting the red hit tint until enEmissiveRev restores the
		// colours.
		if(!col_skHead.GetComponent<MeshCollider> ().enabled)return;					// 登場後に到達するまでフェードコードを通さない
		// Alpha comes from skRend0 and is copied to all five materials. When soutaiIDOU is set,
		// _Tweak_transparency follows as -(1 - alpha): 0 when opaque, -1 when clear, and -0.6 at
		// alpha 0.4, for example.
		switch(skFadeFrag){																// フェードバリエーション
		case 0:																			// Normal-出たらずっと停止
			skRend0.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
			skRend1.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
			skRend2.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
			skRend3.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
			skRend4.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
			if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
				skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
				skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
				skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
				skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
				skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
			}
			break;
		case 1:																			// ALL-All濃くする[斬撃とか大技]
			// Case 1 lowers alpha by 0.01 each step until it is no longer above 0, with no final
			// snap.
			if(skRend0.sharedMaterial.color.a > 0f){
				skRend0.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);
				skRend1.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);
				skRend2.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);
				skRend3.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);
				skRend4.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);
				if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
					skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
				}
			}
			break;
		case 2:																			// ALL-All薄くする
			// Case 2 lowers alpha by 0.01 per step down to 0.1, about 90 steps from fully opaque,
			// and then snaps it to exactly 0.
			if(skRend0.sharedMaterial.color.a > 0.1f){									// 要調整
				skRend0.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);
				skRend1.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);
				skRend2.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);
				skRend3.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);
				skRend4.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);
				if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
					skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
				}
			}else{																		// 透明に固定
				skRend0.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 0f));
				skRend1.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 0f));
				skRend2.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 0f));
				skRend3.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 0f));
				skRend4.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 0f));
				if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
					skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);	// 透明度
					skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);	// 透明度
					skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);	// 透明度
					skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);	// 透明度
					skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);	// 透明度
				}
			}
			break;
		case 3:																			// ALL-消えたまま停止
			skRend0.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 0f));
			skRend1.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 0f));
			skRend2.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 0f));
			skRend3.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 0f));
			skRend4.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 0f));
			if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
				skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);	// 透明度
				skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);	// 透明度
				skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);	// 透明度
				skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);	// 透明度
				skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);	// 透明度
			}
			break;
		case 4:																			// ALL-じわ〜っと出てく[to1]	格中之格が主的と同じように
			// Case 4 raises alpha by 0.005 per step, about 200 steps from 0, and snaps it to
			// exactly 1 once the value reaches 1.
			if(skRend0.sharedMaterial.color.a < 1f){									// ドビシャリ設計にすると、誤差でバグる。
				skRend0.sharedMaterial.color += new Color (0f, 0f, 0f, 0.005f);
				skRend1.sharedMaterial.color += new Color (0f, 0f, 0f, 0.005f);
				skRend2.sharedMaterial.color += new Color (0f, 0f, 0f, 0.005f);
				skRend3.sharedMaterial.color += new Color (0f, 0f, 0f, 0.005f);
				skRend4.sharedMaterial.color += new Color (0f, 0f, 0f, 0.005f);
				if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
					skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
					skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
				}
			}else{																		// 不透明に固定
				skRend0.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
				skRend1.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
				skRend2.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
				skRend3.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
				skRend4.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
				if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
					skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);	// 透明度
					skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);	// 透明度
					skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);	// 透明度
					skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);	// 透明度
					skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);	// 透明度
				}
			}
			break;
		}
	}

	/// <summary>
	/// Hits on the body only produce the guard effect. They do so only for the "jingi" category,
	/// only for the object named "ef_bomb1", only while alive, and only while the head collider is
	/// enabled. The body never takes damage.
	/// </summary>
	public void skBodyColData(GameObject WhatB , Vector3 WhereP){
		switch(WhatB.transform.GetComponent<SetPropaty>().category){
		case "jingi":																		// 神器
			if(enActionFrag != 5){															// 死亡したら抜ける
				if(!col_skHead.GetComponent<MeshCollider> ().enabled)return;				// 当たり判定無効状態なら抜ける
				if(WhatB.name != "ef_bomb1") return;										// 給鋸のみ対応
				FitGuardLight(WhatB, WhereP);												// ガードエフェクト発動
			}
			break;
		}
	}
	void FitGuardLight(GameObject WhatB , Vector3 WhereP){
		// Only one guard effect exists at a time. Unity's null comparison treats a destroyed
		// object as null, so a new one can spawn after the previous instance has been destroyed.
		if(PT_guardEN != null)return;														// 1つだけ
		playSE_sk1 ("OFF", SE_guard, 0.85f);

		PT_guardEN = Instantiate (PT_guardEN_prfb) as GameObject;							// エフェクト生成
		PT_guardEN.name = PT_guardEN_prfb.name + "sk";										// エフェクト名の前半を統一
		Vector3 spawnPos = sk_guardP.transform.position;									// 設置位置代入
		PT_guardEN.transform.position = spawnPos;											// 設置準備完了
		Vector3 LookP = PC.transform.position;												// PC位置代入
		LookP.y = PT_guardEN.transform.position.y;											// Y位置同じにして
		// The effect is turned toward the player on the horizontal plane only, because LookP takes
		// the effect's own height.
		PT_guardEN.transform.LookAt(LookP);													// 配置座標から見たPCの方向へ向きを変える
	}

	/// <summary>
	/// Records the weapon name before any filtering, because ENdead picks its hit sound from it. A
	/// hit counts only for the "jingi" category, in states below 4, and outside the animator state
	/// with the listed hash. The head collider is turned off before damage is applied, so one swing
	/// cannot hit twice.
	/// </summary>
	public void skHeadColData(GameObject WhatB , Vector3 WhereP){
		WhatBuki = WhatB.name;
		switch(WhatB.transform.GetComponent<SetPropaty>().category){						// 何で判定した？
		case "jingi":																		// 神器
			if(enActionFrag >= 4)return;													// 帰還中と死亡状態に入っていれば抜ける
			if(skNowMotion == -1955909289)return;											// 下がってる時にも判定を抜けさせる
			col_skHead.GetComponent<MeshCollider> ().enabled = false;						// Headをリロード中のOFF
			Vector3 sk_kuraiP = this.sk_kuraiP.transform.position;							// モンスター頭のHIT位置を代入	
			// Each of the three known weapons costs 10 HP with its own sound. Any other "jingi"
			// name deals no damage and plays no sound.
			switch(WhatB.name){
			case "ef_slash":
			case "ef_slash2":
				playSE_sk1 ("OFF", SE_NGhit, 0.85f);
				HP_dm(sk_kuraiP, 10);														// HP減らす
				break;
			case "ef_bomb1":
				playSE_sk1 ("OFF", SE_MThit, 0.85f);
				HP_dm(sk_kuraiP, 10);														// HP減らす
				break;
			case "ef_kagami":
				playSE_sk1 ("OFF", SE_KGhit, 0.85f);
				HP_dm(sk_kuraiP, 10);														// HP減らす
				break;
			}
			break;
		}
	}
	/// <summary>
	/// Applies damage and its feedback. The HP is reduced first so the death check below sees the
	/// new value. Then the bar flashes white, the body is tinted red, the emission rise starts and
	/// a hit effect spawns. Finally it branches to ENdead at 0 HP or ENdamage otherwise, and the
	/// colours return after 0.1 s.
	/// </summary>
	private void HP_dm(Vector3 WhereP, int Datai){										// どこに発生させるか、どのくらい減らすか
		// HP減らす
		paraMoveBoss(Datai);																// 減らして代入
		barBossRend.sharedMaterial.SetColor ("_EmissionColor",new Color (1f, 1f, 1f));		// バーを白く
		skRend0.sharedMaterial.SetColor ("_Color",new Color (1f, 0.7f, 0.7f, 1f));			// 本体を赤に
		skRend1.sharedMaterial.SetColor ("_Color",new Color (1f, 0.7f, 0.7f, 1f));			// 本体を赤に
		skRend2.sharedMaterial.SetColor ("_Color",new Color (1f, 0.7f, 0.7f, 1f));			// 本体を赤に
		skRend3.sharedMaterial.SetColor ("_Color",new Color (1f, 0.7f, 0.7f, 1f));			// 本体を赤に
		skRend4.sharedMaterial.SetColor ("_Color",new Color (1f, 0.7f, 0.7f, 1f));			// 本体を赤に
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			skRend0.sharedMaterial.SetFloat ("_Unlit_Intensity", 2f);						// アンリットの強さ
			skRend1.sharedMaterial.SetFloat ("_Unlit_Intensity", 2f);						// アンリットの強さ
			skRend2.sharedMaterial.SetFloat ("_Unlit_Intensity", 2f);						// アンリットの強さ
			skRend3.sharedMaterial.SetFloat ("_Unlit_Intensity", 2f);						// アンリットの強さ
			skRend4.sharedMaterial.SetFloat ("_Unlit_Intensity", 2f);						// アンリットの強さ
		}
		henkachi = 0.9f;
		// エネミーPt
		GameObject PT_hitEN = Instantiate (PT_hitEN_prfb) as GameObject;					// 波紋Pt
		PT_hitEN.name = PT_hitEN_prfb.name + transform.name;								// エフェクト名の前半を統一
		PT_hitEN.transform.position = WhereP;												// 設置
		if(dm_HP <= 0){
			ENdead();
		}else{
			ENdamage();
		}
		Invoke ("enEmissiveRev", 0.1f);														// 少ししたら戻す
	}
	/// <summary>
	/// Subtracts the damage with a floor of 0 and passes the signed change to the bar animation.
	/// For example, 5 HP minus 10 becomes 0, and henka = -5, so the bar shrinks by 5 steps, not 10.
	/// A zero amount returns before starting a coroutine.
	/// </summary>
	private void paraMoveBoss(int mainasChi){											// ボスのHPを減らす
		if(mainasChi == 0)return;
		int maeHP = dm_HP;																// 減らす前のHP
		dm_HP -= mainasChi;
		if(dm_HP < 0){
			dm_HP = 0;																	// 0未満にしない
		}
		int henka = dm_HP - maeHP;														// 変化量
		StartCoroutine(CorParamBoss(henka));											// バーを動かす
	}
	private IEnumerator CorParamBoss(int hnk){											// HPバーを少しずつ動かす
		int hnkABS = Mathf.Abs(hnk);
		float heruAtai = 1f / dm_HPshoki;												// 1あたりのバーの長さ
		for(int i = 1; i <= hnkABS; i++){
			Vector3 bar_bossScl = bar_boss.transform.localScale;
			if(hnk < 0){
				bar_boss.transform.localScale = bar_bossScl - new Vector3(heruAtai, bar_bossScl.y, bar_bossScl.z);
			}else{
				bar_boss.transform.localScale = bar_bossScl + new Vector3(heruAtai, bar_bossScl.y, bar_bossScl.z);
			}
			bar_boss.transform.localScale = new Vector3(bar_boss.transform.localScale.x, bar_bossScl.y, bar_bossScl.z);	// Y,Zは元のまま
			yield return new WaitForFixedUpdate ();
		}
	}
	/// <summary>
	/// Restores the bar's emission to 0.6 and the body to its base grey. It runs 0.1 s after a hit
	/// and also directly from ENdead.
	/// </summary>
	private void enEmissiveRev(){														// enのEmissiveを戻す処理
		barBossRend.sharedMaterial.SetColor ("_EmissionColor",new Color (0.6f, 0.6f, 0.6f));// バーを元の色へ
		skRend0.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));		// 本体を元の色へ
		skRend1.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));		// 本体を元の色へ
		skRend2.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));		// 本体を元の色へ
		skRend3.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));		// 本体を元の色へ
		skRend4.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));		// 本体を元の色へ
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			skRend0.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);						// アンリットの強さ
			skRend1.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);						// アンリットの強さ
			skRend2.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);						// アンリットの強さ
			skRend3.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);						// アンリットの強さ
			skRend4.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);						// アンリットの強さ
		}
	}
	/// <summary>
	/// Survived hits re-arm the head collider after 0.6 s. In "Scene_Dou" a chance to reset the
	/// minor enemies follows at 1.0 s.
	/// </summary>
	private void ENdamage(){															// 到達>帰還
		Invoke ("sk_suguModosu",0.6f);
		Invoke ("ZakoDenaoshi",1.0f);													// ザコ引き戻し
	}
	/// <summary>
	/// The head collider comes back only if the boss is alive and the player's ATfrag is below 8.
	/// Otherwise hits stay disabled.
	/// </summary>
	private void sk_suguModosu(){														// すぐ戻す
		if(enActionFrag >= 5)return;													// 死亡したら抜ける
		if(PCmotionScript.ATfrag >= 8)return;											// // PCがどっか安全な場所に繋がる時に入っていれば抜ける
		if(enActionFrag != 5){															// Enemyが死亡状態に入っていなければ戻す
			col_skHead.GetComponent<MeshCollider> ().enabled = true;					// HeadをOnに戻す。
		}
	}
	private void ZakoDenaoshi(){														// 配置終了
		if(enActionFrag >= 5)return;													// 死亡したら抜ける
		if(PCmotionScript.ATfrag >= 8)return;											// //どっか安全な場所に繋がる時
		if(sceneName != "Scene_Dou")return;												// Scene_Douのみ作動
		// Random.Range(0, 5) gives 0 to 4. Rolls 0 and 1, which is 40%, load the listed enemy IDs
		// into enResetFrag and ask Dou_World to place them again. Rolls 2 to 4 leave things as
		// they are.
		switch(Random.Range (0, 5)){													// 3-積極的、1位-anotherを引く。
		case 0:																			// zako総入れ変えPT
		case 1:
			GlobalSetScript.enResetFrag = new List<string>{"gk" , "kt", "db", "ks", "mk", "nr", "hm", "jt"};
			GameObject Dou_World = GameObject.Find ("Dou_World");
			Dou_World.SendMessage ("SetENposList", "enSetCol_Boss2Rev");				// zako再配置
			break;
		case 2:																			// anotherHold
		case 3:
		case 4:

			break;
		}
	}
	/// <summary>
	/// Starts the death event once. It sets state 5 and EVcamfrag 1000, which stop Update and
	/// FixedUpdate and make later hits return early. It then turns off the colliders and sounds,
	/// plays the death trigger, snaps the boss and the event anchor to the current spot with a
	/// fixed yaw, moves the player to the anchor's player point, and plays a camera clip from an
	/// anchored camera.
	/// </summary>
	private void ENdead(){																// 死亡
		if(enActionFrag == 5)return;													// さよウラ兄Boss対策
		if(PCmotionScript.ATfrag >= 8)return;											// // PCがどっか安全な場所に繋がる時に入っていれば抜ける
		enActionFrag = 5;																// 死亡フラグ
		GlobalSetScript.EVcamfrag = 1000;												// 1000は行動新規停止
		skFadeFrag = 0;																	// 色復旧
		enEmissiveRev();																// 色の戻し
		GlobalSetScript.joutaiList.Remove("BossBar_ON");								// ボスバーを撃破済みため消す

		// SEとカメラ先に作っとく
		camShakeScript.camShake_OFF();
		playSE_sk1 ("Stop", SE_kekeke, 1f);
		playSE_sk2 ("Stop", SE_zaban, 1f);

		col_skHead.GetComponent<MeshCollider> ().enabled = false;						// 頭OFFしてから
		col_skBody.GetComponent<MeshCollider> ().enabled = false;						// BodyOFFしてから
		ENanimator.SetTrigger("skGoDead");												// アニメーション

		switch(WhatBuki){
		case "ef_slash":
		case "ef_slash2":
			playSE_sk1 ("OFF", SE_NGhit, 0.85f);
			break;
		case "ef_bomb1":
			playSE_sk1 ("OFF", SE_MThit, 0.85f);
			break;
		case "ef_kagami":
			playSE_sk1 ("OFF", SE_KGhit, 0.85f);
			break;
		}
		playSE_sk2 ("OFF", SE_kekeke, 0.85f);											// 潜ります


		PCanimator.SetInteger("nowKey",0);
		// Each spot has its own yaw for the death shot. In "Scene", spot 4 uses ikePos6 and its
		// angle.
		switch(sceneName){
		case "Scene":
			switch(posNomber){
			case 1:
				skDead_EVNull.transform.position = ikePos1;						// 場所代入
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, 160f, 0f);// 角度代入

				transform.position = ikePos1;									// 場所代入
				transform.eulerAngles = new Vector3(0f, 160f, 0f);				// 角度代入
				break;
			case 2:
				skDead_EVNull.transform.position = ikePos2;
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, 40f, 0f);

				transform.position = ikePos2;
				transform.eulerAngles = new Vector3(0f, 40f, 0f);
				break;
			case 3:
				skDead_EVNull.transform.position = ikePos3;
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, -110f, 0f);

				transform.position = ikePos3;
				transform.eulerAngles = new Vector3(0f, -110f, 0f);
				break;
			case 5:
				skDead_EVNull.transform.position = ikePos5;
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, 55f, 0f);

				transform.position = ikePos5;
				transform.eulerAngles = new Vector3(0f, 55f, 0f);
				break;
			case 4:
			case 6:
				skDead_EVNull.transform.position = ikePos6;
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, 0f, 0f);

				transform.position = ikePos6;
				transform.eulerAngles = new Vector3(0f, 0f, 0f);
				break;
			case 7:
				skDead_EVNull.transform.position = ikePos7;
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, 155f, 0f);

				transform.position = ikePos7;
				transform.eulerAngles = new Vector3(0f, 155f, 0f);
				break;
			}
			break;
		case "Scene_Dou":
			switch(posNomber){
			case 1:
				skDead_EVNull.transform.position = ikePos1;						// 場所代入
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, -135f, 0f);// 角度代入

				transform.position = ikePos1;									// 場所代入
				transform.eulerAngles = new Vector3(0f, -135f, 0f);				// 角度代入
				break;
			case 2:
				skDead_EVNull.transform.position = ikePos2;
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, -150f, 0f);

				transform.position = ikePos2;
				transform.eulerAngles = new Vector3(0f, -150f, 0f);
				break;
			case 3:
				skDead_EVNull.transform.position = ikePos3;
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, -160f, 0f);

				transform.position = ikePos3;
				transform.eulerAngles = new Vector3(0f, -160f, 0f);
				break;
			case 4:
				skDead_EVNull.transform.position = ikePos4;
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, -180f, 0f);

				transform.position = ikePos4;
				transform.eulerAngles = new Vector3(0f, -180f, 0f);
				break;
			case 5:
				skDead_EVNull.transform.position = ikePos5;
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, 160f, 0f);

				transform.position = ikePos5;
				transform.eulerAngles = new Vector3(0f, 160f, 0f);
				break;
			case 6:
				skDead_EVNull.transform.position = ikePos6;
				skDead_EVNull.transform.eulerAngles = new Vector3(0f, 150f, 0f);

				transform.position = ikePos6;
				transform.eulerAngles = new Vector3(0f, 150f, 0f);
				break;
			}
			break;
		}

		skRot.transform.localEulerAngles = new Vector3 (0, 0, 0);						// 回転補正

		// The player takes the anchor child's x, z and rotation but keeps their current height.
		float PojY = PC.transform.position.y;											// Y高さ記憶
		PC.transform.position = skDead_PcNull.transform.position;						// Null役がPCの場所保管してるから+
		Vector3 Ppos = PC.transform.position;											// Y高さ代入
		Ppos.y = PojY;																	// Y高さ代入
		PC.transform.position = Ppos;													// Y高さ戻す
		PC.transform.eulerAngles = skDead_PcNull.transform.eulerAngles;					// 角度代入
		camTempLegacy.transform.position = skDead_EVNull.transform.position;			// カメラ場所代入
		camTempLegacy.transform.eulerAngles = skDead_EVNull.transform.eulerAngles;		// カメラ回転代入
		// Parenting the event camera to the anchor makes the loaded clip animate it relative to
		// the death spot. skDeadAfter releases the parent.
		camTempLegacy.transform.parent = skDead_EVNull.transform;						// カメラSKNullを親に
		GlobalSetScript.EVcamfrag = 1000;												// 1000は行動新規停止

		animCam = camTempLegacy.GetComponent<Animation>();								// camAnimation代入
		camClip1 = Resources.Load("Others/camTemp_skDead") as AnimationClip;			// 動かすimg読み込み
		// The clip is added under the loaded asset's own name. skDeadAfter removes it by the
		// literal "camTemp_skDead", so the two names must match.
		animCam.AddClip(camClip1, camClip1.name);										// Clipを入れて
		animCam.Play(camClip1.name);													// 再生
		EVcam01.fieldOfView = 45;														// これないとシーンによってmainの視点が21.2で保管されることが？
	}
	/// <summary>
	/// Plays the sinking splash and starts two fades at once, one for the body and one for the
	/// arena wall's stencil mesh. The local shibukiPos hides the field of the same name.
	/// </summary>
	public void skDeadShake(){															// そのまま消失して揺らす処理
		// shibuki→波紋揺れ→enm消去
		string fs = "skDead_shibuki";
		Vector3 shibukiPos = transform.position;										// スライダー衝突場所	
		shibukiSize = 0.5f;																// ちょい少なめで
		EFshibukiScript.cloneShibuki1(fs, shibukiPos, shibukiSize);						// 飛沫
		playSE_sk2 ("OFF", SE_dobon, 0.85f);
		StartCoroutine ("skFadeCor");													// 消去を開始
		StartCoroutine ("BossCol2_FadeCor");											// ボス2戦ステンシルを消す

	}
	/// <summary>
	/// Resets the body to opaque, then lowers alpha by 0.01 per physics step until it is no longer
	/// above 0, about 100 steps, and finally fixes it at 0. FixedUpdate returns while dead, so
	/// nothing else writes the alpha meanwhile.
	/// </summary>
	private IEnumerator skFadeCor(){													// フェード処理
		skRend0.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1f);				// 色復旧
		skRend1.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1f);				// 色復旧
		skRend2.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1f);				// 色復旧
		skRend3.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1f);				// 色復旧
		skRend4.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1f);				// 色復旧
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);				// 透明度
			skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);				// 透明度
			skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);				// 透明度
			skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);				// 透明度
			skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);				// 透明度
		}

		while(skRend0.sharedMaterial.color.a > 0f){
			skRend0.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);				// 止める
			skRend1.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);				// 止める
			skRend2.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);				// 止める
			skRend3.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);				// 止める
			skRend4.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);				// 止める
			if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
				skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
				skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
				skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
				skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
				skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", (1-skRend0.sharedMaterial.color.a)*-1f);	// 透明度
			}
			yield return new WaitForFixedUpdate ();
		}
		skRend0.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 0f);				// 透明に固定
		skRend1.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 0f);				// 透明に固定
		skRend2.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 0f);				// 透明に固定
		skRend3.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 0f);				// 透明に固定
		skRend4.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 0f);				// 透明に固定
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);				// 透明度
			skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);				// 透明度
			skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);				// 透明度
			skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);				// 透明度
			skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", -1f);				// 透明度
		}
	}
	/// <summary>
	/// Fades only the wall stencil material, in the same way: it starts from alpha 1, steps down by
	/// 0.01 per physics step, then fixes alpha at 0.
	/// </summary>
	private IEnumerator BossCol2_FadeCor(){												// ステンシルのみ対応
		VS_BossCol_02mhnRend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1f);// 色復旧
		while(VS_BossCol_02mhnRend.sharedMaterial.color.a > 0f){
			VS_BossCol_02mhnRend.sharedMaterial.color -= new Color (0f, 0f, 0f, 0.01f);	// 止める
			yield return new WaitForFixedUpdate ();
		}
		VS_BossCol_02mhnRend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 0f);// 透明に固定
	}
	/// <summary>
	/// Runs after the death camera finishes. It cancels every pending Invoke on this component,
	/// including the repeating slash, stops any screen fade, and unloads the camera clip. It then
	/// spawns the final effect at twice its scale, tells Global_Null about the defeat, hides the
	/// first child and shrinks the boss to zero. skDeadEnd is scheduled after the cancel so that
	/// the cancel does not remove it.
	/// </summary>
	public void skDeadAfter(){															// 回転見終わってから
		BGM_Looper.SendMessage ("BGMfadeOUT", 0.005f);									// BGM×0.005で消去*200回
		base.CancelInvoke ();															// 正規表現で止まらないのを止める
		FadeScript.gamenFadeStop ();													// フェードを止める
		animCam = camTempLegacy.GetComponent<Animation>();								// カメラからアニメータを読み込んで
		animCam.RemoveClip("camTemp_skDead");											// アニメを解放
		Resources.UnloadAsset(camClip1 as Object);										// AnimationClip解放
		Resources.UnloadUnusedAssets();													// 解放
		EVcam01.fieldOfView = 45;														// これないとシーンによってmainの視点が21.2で保管されることが？
		camTempLegacy.transform.parent = null;											// CamNullの親解除
		// エフェクトループ死亡演出
		GameObject PT_OnRevEN = Instantiate (PT_OnRevEN_prfb) as GameObject;				// 現リスタート前の場所に最後の演出入れる
		PT_OnRevEN.name = PT_OnRevEN_prfb.name + transform.name + "Rev";				// 名前を代入
		PT_OnRevEN.transform.position = transform.position + new Vector3(0f, -0.2f, 0f);// 配置代入
		PT_OnRevEN.transform.localScale = new Vector3 (2f, 2f, 2f);						// 囲われる範囲を大きく
		playSE_sk1 ("OFF", SE_syoshitsu, 1f);											// SE
		Global_Null.SendMessage ("jinkiKaifuku", transform.name);						// 神器一部復活
		gameObject.transform.GetChild (0).gameObject.SetActive (false);					// ENforPC-compsMpanel用を消去
		transform.localScale = new Vector3(0f,0f,0f);									// 消失でもEffectは残るようにする
		Invoke ("skDeadEnd", 2f);														// 把握可能状態
	}
	/// <summary>
	/// Two seconds after skDeadAfter the screen fades to black, and two seconds later skDeadEnded
	/// finishes the sequence.
	/// </summary>
	private void skDeadEnd(){															// 完全消失
		FadeScript.gamenFadeStart ("OUT", "Black");										// 終点で真っ暗
		Invoke ("skDeadEnded", 2f);														// シーン移動
	}
	/// <summary>
	/// Forces the panel fully black, parks the HP bar at y = -6.1 with full scale for the next use,
	/// and removes "Battle_Boss2". It records the clear flag and the spot only if the player's
	/// ATfrag is below 8. The spot is stored as, for example, "Boss2_posNomber5". It then sets the
	/// result value (64 or 66) and loads "Scene_Non".
	/// </summary>
	private void skDeadEnded(){
		fadePanel.color = new Color (0f, 0f, 0f, 1f);									// 黒Panelで完全に見えなくする

		// PCの死亡確認後、リザルトへ飛ばす。その前に破壊音やそれに準じる消失SE
		Vector3 barCalibration = bar_boss.transform.position;							// 位置調整
		barCalibration.y = -6.1f;														// 高さのみ
		bar_boss.transform.position = barCalibration;									// バーを奥に隠す
		bar_boss.transform.localScale = new Vector3(1f, 1f, 1f);						// バーを手前に
		GlobalSetScript.joutaiList.Remove ("Battle_Boss2");								// ボス戦Off
		if(PCmotionScript.ATfrag >= 8)return;											// PCがどっか安全な場所に着いた
		switch(sceneName){
		case "Scene":
			GlobalSetScript.joutaiList.Add("Clear_Boss2");								// ボス撃破済み
			GlobalSetScript.joutaiList.Add("Boss2_posNomber" + posNomber.ToString ());	// ボス登場位置記録
			GlobalSetScript.EVcamfrag = 64;												// リザルト開始
			SceneManager.LoadScene ("Scene_Non");										// リザルトへ
			break;
		case "Scene_Dou":
			GlobalSetScript.joutaiList.Add("Clear_Boss2Rev");							// ボス撃破済み
			GlobalSetScript.joutaiList.Add("Boss2_posNomber" + posNomber.ToString ());	// ボス登場位置記録
			GlobalSetScript.EVcamfrag = 66;												// リザルト開始
			SceneManager.LoadScene ("Scene_Non");										// リザルトへ
			break;
		}
	}

	/// <summary>
	/// Mode "ON" loops the given clip as the source's own clip, "NoLayer" replaces the clip and
	/// plays it once, "OFF" layers a one-shot without touching the current clip, and "Stop" halts
	/// the source's clip. Any other mode string does nothing.
	/// </summary>
	public void playSE_sk1(string loopOnOff, AudioClip SEname, float onryou){			// skのSE1
		switch(loopOnOff){
		case "Stop":
			audioS.Stop ();
			break;
		case "ON":
			audioS.loop = true;
			audioS.clip = SEname;
			audioS.volume = onryou;
			audioS.Play ();
			break;
		case "OFF":
			audioS.loop = false;
			audioS.PlayOneShot (SEname, onryou);
			break;
		case "NoLayer":
			audioS.loop = false;
			audioS.clip = SEname;
			audioS.volume = onryou;
			audioS.Play();
			break;
		}
	}
	/// <summary>
	/// Works like playSE_sk1 but uses the AudioSource on skRot, so these sounds can overlap those
	/// of the first source.
	/// </summary>
	public void playSE_sk2(string loopOnOff, AudioClip SEname, float onryou){			// skのSE2
		switch(loopOnOff){
		case "Stop":
			audioS2.Stop ();
			break;
		case "ON":
			audioS2.loop = true;
			audioS2.clip = SEname;
			audioS2.volume = onryou;
			audioS2.Play ();
			break;
		case "OFF":
			audioS2.loop = false;
			audioS2.PlayOneShot (SEname, onryou);
			break;
		case "NoLayer":
			audioS2.loop = false;
			audioS2.clip = SEname;
			audioS2.volume = onryou;
			audioS2.Play();
			break;
		}
	}
	/// <summary>
	/// Colour and shader changes made through sharedMaterial outlive this object, so they are set
	/// back to the values Start uses. The renderers are fetched again from skRot, and the slash
	/// repeat is cancelled.
	/// </summary>
	void OnDestroy(){
		// 死んで切り替わった時も、しっかり元に戻しておく
		skRend0 = skRot.gameObject.transform.GetChild (0).gameObject.GetComponent<Renderer> ();
		skRend0.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
		skRend0.sharedMaterial.SetColor ("_EmissionColor",new Color (0.15f, 0.15f, 0.15f));
		skRend1 = skRot.gameObject.transform.GetChild (1).gameObject.GetComponent<Renderer> ();
		skRend1.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
		skRend2 = skRot.gameObject.transform.GetChild (2).gameObject.GetComponent<Renderer> ();
		skRend2.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
		skRend3 = skRot.gameObject.transform.GetChild (3).gameObject.GetComponent<Renderer> ();
		skRend3.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
		skRend4 = skRot.gameObject.transform.GetChild (4).gameObject.GetComponent<Renderer> ();
		skRend4.sharedMaterial.SetColor ("_Color",new Color (0.59f, 0.59f, 0.59f, 1f));
		if(GlobalSetScript.joutaiList.Contains("soutaiIDOU")){
			skRend0.sharedMaterial.SetColor ("_Emissive_Color",new Color (0.15f, 0.15f, 0.15f));
			skRend0.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);				// アンリットの強さ
			skRend0.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
			skRend1.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);				// アンリットの強さ
			skRend1.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
			skRend2.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);				// アンリットの強さ
			skRend2.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
			skRend3.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);				// アンリットの強さ
			skRend3.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
			skRend4.sharedMaterial.SetFloat ("_Unlit_Intensity", 1f);				// アンリットの強さ
			skRend4.sharedMaterial.SetFloat ("_Tweak_transparency", 0f);		// 透明度
		}
		base.CancelInvoke ("InvRepSlash_sk");	// スラッシュ停止
	}



}
