/*
 * Drives one enemy in a Unity scene: it appears when the player comes near, walks toward them,
 * attacks at close range, reacts to named player attack objects and vanishes or respawns.
 * FixedUpdate computes the player distance distEP, turns the enemy to face the player and moves it
 * through the CharacterController. Update reads distEP to handle visibility, respawn, reset
 * requests from GlobalSet, the attack trigger and a ground check. enActionFrag carries the state:
 * 0 free, 3 attacking, 4 being hit, 5 dead or removed, and timed Invoke calls set it back. Color
 * changes go to the shared material, so they show on every renderer that uses it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;

public class gkControl : MonoBehaviour {

	private GameObject gkModel;
	private Renderer gkRend;
	private GameObject gkShadow;
	private CamInOut CamInOutScript;

	GameObject colDM;
	GameObject colATDM;
	int dm_HP;
	int enActionFrag;
	bool dmSetFrag;
	bool gkGamanFrag;
	bool dmFadeRunning;
	float distEP;
	/// <summary>
	/// Lets this enemy clear PCmotion.gkHaniFlag only when it was the one that set it, so it does
	/// not clear a flag raised by another source.
	/// </summary>
	bool gkHaniSelf;	//自身が範囲フラグを立てたか

	GameObject Global_Null;
	GlobalSet GlobalSetScript;
	Text messageText;

	GameObject PC;
	PCmotion PCmotionScript;

	Image fadePanel;
	Image Btn_Close;



	//プレイヤの移動速度
	public float ENmoveSpeed;
	//プレイヤの移動する向き
	private Vector3 moveDirection = new Vector3 (0, 0, 0);
	//キャラクターコントローラの取得
	private CharacterController ENcontroller;
	//プレイヤのアニメーションの取得
	private Animator ENanimator;

	//重力加速度
	private float gravity = 20.0f;

	string sceneName;
	gkSet gkSetScript;

	AudioSource audioS;

	public AudioClip SE_NGhit;
	public AudioClip SE_MThit;
	public AudioClip SE_KGhit;

	public AudioClip SE_syutugen;
	public AudioClip SE_syoshitsu;

	public AudioClip SE_attack_gk1;
	public AudioClip SE_attack_gk2;

	public AudioClip SE_dead_gk;

	//エフェクト（敵：被弾時）の読み込み
	public GameObject PT_hitEN_prfb;
	//エフェクト（敵：出現、消失時）の読み込み
	public GameObject PT_OnRevEN_prfb;



	void Awake(){
		//オブジェクトの取得
		Global_Null = GameObject.Find ("Global_Null");
		GlobalSetScript = Global_Null.GetComponent<GlobalSet> ();

		// Child 1 is the model and child 4 is the shadow, and the loops below toggle children 0 to
		// 4, so the object needs at least five children in this order.
		gkModel = gameObject.transform.GetChild (1).gameObject;
		gkRend = gkModel.GetComponent<Renderer> ();
		// A shared material keeps its values between plays and between objects, so Awake resets it
		// to the base grey.
		gkRend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1.0f));
		if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			gkRend.sharedMaterial.SetFloat ("_Unlit_Intensity", 1.0f);
			gkRend.sharedMaterial.SetFloat ("_Tweak_transparency", 0.0f);
		}//如月　描画設定の調整と操偶車移動時のカラーの保持
	}



	// Use this for initialization
	void Start () {

		//オブジェクトの取得
		gkShadow = gameObject.transform.GetChild (4).gameObject;

		//如月のメッシュオブジェクトよりスクリプトを取得
		CamInOutScript = gkModel.GetComponent<CamInOut> ();



		//ダメージ判定処理
		colDM = transform.Find ("col_gk").gameObject;		//コライダー（メインボディ）取得
		// The body collider stays off until FixedUpdate first runs its grounded branch. The attack
		// check in Update needs it on, so the enemy cannot attack before that.
		colDM.GetComponent<MeshCollider> ().enabled = false;
		colATDM = transform.Find ("colAT_gk").gameObject;	//コライダー（攻撃エフェクト）取得
		// The attack hitbox is disabled and scaled to zero until ENattack opens it.
		colATDM.transform.localScale = new Vector3 (0f, 0f, 0f);
		colATDM.GetComponent<BoxCollider> ().enabled = false;

		// Two slashes (10 each) take 20 to 0, and HP_dm treats 0 or less as dead. A bomb (15)
		// followed by any other hit also kills.
		dm_HP = 20;										//耐久力
		enActionFrag = 0;								//行動フラグ
		dmSetFrag = true;								//設置フラグ
		gkGamanFrag = false;							//被弾後待機フラグ
		dmFadeRunning = false;							//出現フェードフラグ

		//メッセージウィンドウより、メッセージテキストの取得
		messageText = GameObject.Find ("message").GetComponent<Text> ();

		//PCオブジェクトよりスクリプトを取得
		PC = GameObject.Find ("PC");
		PCmotionScript = PC.GetComponent<PCmotion> ();

		//カメラパネルより、フェードパネル、閉じるボタンの取得
		fadePanel = GameObject.Find ("fadePanel").GetComponent<Image> ();
		Btn_Close = GameObject.Find ("Btn_Close").GetComponent<Image> ();



		//キャラクターコントローラのコンポーネントを取得
		ENcontroller = GetComponent<CharacterController> ();

		//アニメーターのコンポーネントを取得
		ENanimator = GetComponent<Animator> ();



		//各シーンの配置用スクリプトを取得
		sceneName = SceneManager.GetActiveScene ().name;
		// Only these three scene names assign gkSetScript. In any other scene it stays null, and
		// it is used only by the reset branch in Update.
		switch (sceneName) {
		case "Scene":
			GameObject Out = GameObject.Find ("Out_World");
			gkSetScript = Out.GetComponent<gkSet> ();
			break;
		case "Scene_Mori":
			GameObject Mori = GameObject.Find ("Mori_World");
			gkSetScript = Mori.GetComponent<gkSet> ();
			break;
		case "Scene_Dou":
			GameObject Dou = GameObject.Find ("Dou_World");
			gkSetScript = Dou.GetComponent<gkSet> ();
			break;
		}
			
		//オブジェクトからAudioSourceコンポーネントを取得
		audioS = GetComponent<AudioSource> ();
	}



	void FixedUpdate () {

		//カメラ演出中か否か
		if (GlobalSetScript.EVcamfrag >= 1) {
			return;
		}

		//如月ピース行動中か否か
		if (PCmotionScript.ATfrag == 3 || PCmotionScript.ATfrag >= 7) {
			return;
		}



		// distEP is set only here, so Update works from the value of the last physics step.
		distEP = Vector3.Distance (transform.position, PC.transform.position);

		// The enemy faces the player only while free, attacking or being hit. The target's y is
		// flattened so it turns only around its vertical axis.
		if (enActionFrag == 0 || enActionFrag == 3 || enActionFrag == 4) {
			Vector3 LOpos = PC.transform.position;
			LOpos.y = transform.position.y;
			transform.LookAt (LOpos);
		}



		// A hidden model also gets no gravity or movement.
		if (!gkModel.activeSelf) {
			return;
		}

		// キャラクターコントローラが地面と接しているか
		if (ENcontroller.isGrounded) {
			//キャンセルボタン操作中は停止
			if (fadePanel.color.a != 0) {
				return;
			}



			//移動処理：索敵時は前進可能（caseDMのみ）
			if (distEP >= 1f && distEP <= 10f) {
				//待機中にON
				if (enActionFrag < 3 && !gkGamanFrag) {
					if (enActionFrag == 0) {
						moveDirection = transform.forward * ENmoveSpeed;
						ENanimator.SetInteger ("gkNow", 1);

						colDM.GetComponent<MeshCollider> ().enabled = true;
					}//if (enActionFrag == 0)

				} else {
					// A busy or recovering enemy stands still, even when it is inside the walking
					// band.
					moveDirection = transform.forward * 0;

				}//if (enActionFrag < 3)

			} else {
				if (enActionFrag == 0) {
					moveDirection = transform.forward * 0f;

					ENanimator.SetInteger ("gkNow", 0);
					colDM.GetComponent<MeshCollider> ().enabled = true;
				}//if (enActionFrag == 0)

			}//if (distEP >= 1f && distEP <= 10f)

		}//if (ENcontroller.isGrounded)
			
		//重力を考慮して移動
		moveDirection.y -= gravity * Time.deltaTime;
		ENcontroller.Move (moveDirection * Time.deltaTime);
	}



	void Update () {

		//演出時は音の再生を停止
		if (GlobalSetScript.EVcamfrag == 1000) {
			audioS.Stop ();
			gkRend.enabled = false;
			gkShadow.SetActive (false);
		} else {
			if (enActionFrag != 5) {
				gkRend.enabled = true;
				gkShadow.SetActive (true);
			}
		}


		//攻撃モーション中は音の再生を停止
		if (PCmotionScript.ATfrag >= 8) {
			audioS.Stop ();
		}



		//メッセージ描画時は停止
		//閉じるボタン押下中は停止
		if (messageText.text != string.Empty || Btn_Close.rectTransform.localPosition.y > -360) {
			ENanimator.speed = 0;
			return;
		} else {
			ENanimator.speed = 1;
		}



		//カメラ演出中はチェックを中止
		if (GlobalSetScript.EVcamfrag >= 1) {
			return;
		}



		//PCオブジェクトとの距離
		if (enActionFrag != 5 && dmSetFrag && distEP >= 0.5f && distEP <= 5f) {
			if (!gkModel.activeSelf) {

				for (int i = 0; i <= 4; i++) {
					gameObject.transform.GetChild (i).gameObject.SetActive (true);
				}

				//復活モーション中はフェードと出現音及びエフェクトを発生
				transform.localScale = new Vector3 (1, 1, 1);
				ENanimator.SetInteger ("gkNow", 0);
				enActionFrag = 0;
				gkGamanFrag = false;

				StartCoroutine ("gkFadeCor");

				GameObject effectRev = (GameObject)Instantiate (PT_OnRevEN_prfb);		//指定したエフェクトを発生
				effectRev.name = PT_OnRevEN_prfb.name + transform.name+"On";			//エフェクトの名前をプレファブ+親+On（出現）
				effectRev.transform.position = transform.position;						//エフェクトの位置を本オブジェクトと同じに
				effectRev.transform.parent = this.transform;							//エフェクトの親オブジェクトを本オブジェクトに

				playSE_gk ("NoLayer", SE_syutugen, 0.85f);

			}//if (!gkModel.activeSelf)
		}//if (enActionFrag != 5 && dmSetFrag && distEP >= 0.5f && distEP <= 5f)



		//設置フラグの処理
		if (!dmSetFrag) {

			//指定の場所の物を復活させた場合の処理
			if (GlobalSetScript.enResetFrag.Contains ("gk")) {
				//復活動作を挟まずに再配置
				if (!gkModel.activeSelf) {
					for (int i = 1; i <= 4; i++) {
						gkSetScript.gkHaichi (i);
					}
				}			

				GlobalSetScript.enResetFrag.Remove ("gk");
			}//if (GlobalSetScript.enResetFrag.Contains ("gk"))

			enActionFrag = 0;
			dmSetFrag = true;

		}//if (!dmSetFrag)



		//指定の場所のフラグを押した場合は正常動作後の消滅とし、復活フラグに含まれていない場合は通常の消滅
		if (GlobalSetScript.enResetFrag.Contains ("gk") && dmSetFrag) {

			//復活はモデルを消すのみ
			if (gkModel.activeSelf) {
				ENremove ();
			}//if (gkModel.activeSelf)

			//設置状態など保持用の変数群を初期化
			dm_HP = 20;
			dmSetFrag = false;

		}//if (GlobalSetScript.enResetFrag.Contains("gk") && dmSetFrag)
		


		//如月の行動に関わる判定処理
		if (gkModel.activeSelf) {

			//触れるまでの距離（縦：0.1〜2.0,横180度内=0、触れると怯える）
			if (distEP >= 0.1f && distEP <= 2f) {
				if (CamInOutScript.CamInOutfrag) {
					PCmotionScript.gkHaniFlag = true;
					gkHaniSelf = true;
				} else {
					if (gkHaniSelf) PCmotionScript.gkHaniFlag = false;
					gkHaniSelf = false;
				}
			} else {
				if (gkHaniSelf) PCmotionScript.gkHaniFlag = false;
				gkHaniSelf = false;
			}

		}//if (gkModel.activeSelf)



		//モデルが表示されており、PCオブジェクトとの距離、コライダーの状態、敵行動フラグ
		if (gkModel.activeSelf && distEP <= 1.6f && CamInOutScript.CamInOutfrag
			&& colDM.GetComponent<MeshCollider>().enabled && !gkGamanFrag && enActionFrag < 3) {

			//攻撃モーションとダメージ判定の開始
			enActionFrag = 3;
			gkGamanFrag = true;

			ENanimator.SetTrigger ("gkGoAttack");

			Invoke ("ENattack", 0.333f);
			Invoke ("ENattackEnd", 0.666f);
			Invoke ("ENattackAfter", 1.833f);

		}//if (gkModel.activeSelf && distEP <= 1.6f && CamInOutScript.CamInOutfrag && colDM.GetComponent<MeshCollider>().enabled)



		//モデルが表示されており、行動フラグが4以上の場合のコライダー消去処理
		if (gkModel.activeSelf && enActionFrag >= 4) {
			ENattackEnd ();
		}



		//足元の判定（床、桟木以外は即消去）
		if (gkModel.activeSelf && enActionFrag != 5) {

			// 本オブジェクトの下方へRayを飛ばして当たり判定を取得する
			Vector3 origin = transform.position;		//本オブジェクトの座標を原点に設定
			RaycastHit hit;
			hit = new RaycastHit ();
			if (Physics.Raycast (origin, Vector3.down, out hit)) {
				//hitが値を返した場合のみ実行

				//hitから取得した相対オブジェクトよりSetPropatyスクリプトを取得
				SetPropaty SetScript = hit.transform.GetComponent<SetPropaty> ();
				if (SetScript != null) {
					if (SetScript.category != "yuka" && SetScript.category != "jingi") {
						ENremove ();
					}//if (SetScript.category != "yuka" && SetScript.category != "jingi")
				}//if (SetScript != null)
			}//if (Physics.Raycast (origin, Vector3.down, out hit))
		}//if (gkModel.activeSelf && enActionFrag != 5)
	}



	//出現時のフェード処理
	IEnumerator gkFadeCor() {
		// This guard keeps a second respawn from starting an overlapping fade.
		if (dmFadeRunning) {
			yield break;
		}

		dmFadeRunning = true;

		//敵キャラ出現演出
		gkRend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 0.0f);
		if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			gkRend.sharedMaterial.SetFloat ("_Tweak_transparency", -1.0f);
		}
		// Alpha rises 0.025 per fixed step, so 0 to 1 takes 40 steps, about 0.8 s at a 0.02 s
		// step. When soutaiIDOU is active, transparency follows alpha from -1 to 0.
		while (gkRend.sharedMaterial.color.a < 1.0f) {
			gkRend.sharedMaterial.color += new Color (0.0f, 0.0f, 0.0f, 0.025f);
			if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
				gkRend.sharedMaterial.SetFloat ("_Tweak_transparency", (1.0f - gkRend.sharedMaterial.color.a)*-1);
			}
			yield return new WaitForFixedUpdate ();
		}
		// This snaps the material to exact values, because the float steps may not land on 1.
		gkRend.sharedMaterial.color = new Color (0.59f, 0.59f, 0.59f, 1.0f);
		if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			gkRend.sharedMaterial.SetFloat ("_Tweak_transparency", 0.0f);
		}//如月　描画設定の調整と操偶車移動時のカラーの保持

		dmFadeRunning = false;

		yield break;
	}



	//敵オブジェクトと相手攻撃の衝突時に取得する処理
	public void dmColData(GameObject WhatB,Vector3 WhereP) {

		//被弾中の場合は被弾しない
		if (enActionFrag == 4) {
			return;
		}
		enActionFrag = 4;

		//エフェクトの発生座標基準（相手攻撃方向ではなく、中心方向に衝撃が来るように設定）
		Vector3 effectBasePos = transform.position + new Vector3 (0f, 1.0f, 0f);

		// Damage depends on the attack object's name: 10 for the two slashes and 15 for the bomb
		// and the mirror. The bomb effect appears at the contact point raised by 0.2. The other
		// attacks use the body center raised by 1.
		switch (WhatB.name) {
		case "ef_slash":				//御刀：袈裟切り
			playSE_gk ( "OFF", SE_NGhit, 0.85f);
			HP_dm (effectBasePos, 10);
			break;
		case "ef_slash2":				//御刀：逆袈裟切り
			playSE_gk ( "OFF", SE_NGhit, 0.85f);
			HP_dm (effectBasePos, 10);
			break;
		case "ef_bomb1":				//飛び道具：目つぶし玉
			playSE_gk ( "OFF", SE_MThit, 0.85f);
			HP_dm (WhereP + new Vector3 (0f, 0.2f, 0f), 15);
			break;
		case "ef_kagami":				//飛び道具：真実の鏡
			playSE_gk ( "OFF", SE_KGhit, 0.85f);
			HP_dm (effectBasePos, 15);
			break;
		}

	}



	void HP_dm(Vector3 WhereP, int Datai) {
		//ヒットポイントの減算
		dm_HP = dm_HP - Datai;

		//赤色エミッシブ
		gkRend.sharedMaterial.SetColor ("_Color", new Color (1.0f, 0.7f, 0.7f, 1.0f));
		// The red tint set here lasts 0.1 s, until enEmissiveRev restores the grey.
		if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			gkRend.sharedMaterial.SetFloat ("_Unlit_Intensity", 2.0f);
		}

		//被弾エフェクト
		GameObject effectObj = (GameObject)Instantiate (PT_hitEN_prfb);				//指定したエフェクトを発生
		effectObj.name = PT_hitEN_prfb.name + transform.name;						//エフェクトの名前をプレファブ+親
		effectObj.transform.position = WhereP;		//エフェクトの位置を接触した物の位置に

		//耐久力が０もしくは以下なら消滅モーション
		//そうじゃない場合は被弾モーション
		if (dm_HP <= 0) {
			ENdead ();
		} else {
			ENdamage ();
		}

		//赤色エミッシブ
		Invoke ("enEmissiveRev",0.1f);
	}



	//赤色エミッシブの解除
	void enEmissiveRev(){
		gkRend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1.0f));
		if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {
			gkRend.sharedMaterial.SetFloat ("_Unlit_Intensity", 1.0f);
		}
	}//void enEmissiveRev()



	//ダメージ（ヒットしたが死んではいないとき）
	void ENdamage(){
		// The hit locks attacks through gkGamanFrag. At 0.666 s the enemy is free to face the
		// player and take hits again, and at 1.5 s it can attack again.
		gkGamanFrag = true;
		ENanimator.SetTrigger ("gkGoDamage");

		Invoke ("enActionFragRev",0.666f);
		Invoke ("gkGamanFragRev", 1.5f);
	}//void ENdamage()
		//被ダメージモーション中の一時バリア解除
	void gkGamanFragRev(){
		gkGamanFrag = false;
	}//void gkGamanFragRev()
		//被ダメージモーション終了時の行動再開
	void enActionFragRev(){
		enActionFrag = 0;
	}//void enActionFragRev()



	//ダメージ判定のON/OFF
	void ENattack(){

		//カメラ演出中は実行不可
		if (GlobalSetScript.EVcamfrag >= 1) {
			return;
		}

		//行動フラグ4未満の時に実行
		if (enActionFrag < 4) {
			colATDM.transform.localScale = new Vector3 (1f, 1f, 1f);
			colATDM.GetComponent<BoxCollider> ().enabled = true;

			// Random.Range with ints excludes the upper bound and returns 1 to 3. Case 3 has no
			// branch, so about one swing in three is silent.
			switch (Random.Range (1, 4)) {
			case 1:
				playSE_gk ( "OFF", SE_attack_gk1, 0.85f);
				break;
			case 2:
				playSE_gk ( "OFF", SE_attack_gk2, 0.85f);
				break;
			}
		}//if (enActionFrag < 4)
	}//void ENattack()



	void ENattackEnd(){
		colATDM.GetComponent<BoxCollider> ().enabled = false;
		colATDM.transform.localScale = new Vector3 (0f, 0f, 0f);
	}//void ENattackEnd()



	void ENattackAfter(){
		//行動フラグ4未満の時に実行
		if (enActionFrag < 4) {
			gkGamanFrag = false;
			enActionFrag = 0;
		}//if (enActionFrag < 4)
	}//void ENattackAfter()



	//消滅（こちらが指定の人形の場合は専用の処理へ）
	void ENdead(){
		// State 5 stops facing, movement and hit handling. Removal happens in the public
		// ENdeadAfter.
		colDM.GetComponent<MeshCollider> ().enabled = false;
		enActionFrag = 5;
		ENanimator.SetTrigger ("gkGoDead");

		playSE_gk ( "OFF", SE_dead_gk, 0.85f);
	}//void ENdead()
		//死亡モーション終了時の消滅処理
	public void ENdeadAfter(){
		GameObject effectRev = (GameObject)Instantiate (PT_OnRevEN_prfb);		//指定したエフェクトを発生
		effectRev.name = PT_OnRevEN_prfb.name + transform.name + "Rev";			//エフェクトの名前をプレファブ+親+Rev（復活）
		effectRev.transform.position = transform.position;						//エフェクトの位置を本オブジェクトと同じに

		playSE_gk ( "OFF", SE_syoshitsu, 0.85f);

		// The enemy's object name is passed to the jinkiKaifuku receiver on Global_Null.
		Global_Null.SendMessage ("jinkiKaifuku", this.transform.name);			//Global_Nullのメソッドへ丸パラメータのやりとり

		for (int i = 0; i <= 4; i++) {
			gameObject.transform.GetChild (i).gameObject.SetActive (false);
		}

		transform.localScale = new Vector3 (0, 0, 0);					//サイズをゼロに

		PCmotionScript.gkHaniFlag = false;								//典人形との対峙を解除
	}//void ENdeadAfter()



	//消滅（こちらは通常）
	void ENremove(){
		// Unlike ENdeadAfter, this removal sends no jinkiKaifuku message. Its sound uses
		// "NoLayer", which replaces whatever the source was playing.
		enActionFrag = 5;

		GameObject effectRev = (GameObject)Instantiate (PT_OnRevEN_prfb);		//指定したエフェクトを発生
		effectRev.name = PT_OnRevEN_prfb.name + transform.name + "Rev";			//エフェクトの名前をプレファブ+親+Rev（復活）
		effectRev.transform.position = transform.position;						//エフェクトの位置を本オブジェクトと同じに

		playSE_gk ( "NoLayer", SE_syoshitsu, 0.85f);

		colDM.GetComponent<MeshCollider> ().enabled = false;			//コライダーを停止

		for (int i = 0; i <= 4; i++) {
			gameObject.transform.GetChild (i).gameObject.SetActive (false);
		}

		transform.localScale = new Vector3 (0, 0, 0);					//サイズをゼロに

		PCmotionScript.gkHaniFlag = false;								//典人形との対峙を解除
	}//void ENremove()



	//人形効果音の取り扱いメソッド
	public void playSE_gk(string loopOnOff,AudioClip SEname,float onryou){
		//カメラ演出中／無効時の効果音停止
		if (GlobalSetScript.EVcamfrag == 1000 || PCmotionScript.ATfrag >= 8) {
			audioS.Stop ();
			return;
		}

		//第一引数：ループするか否か／ループ処理は停止のみ
		//第二引数：効果音ファイル名
		//第三引数：再生音量（音量0.0f〜1.0f）

		switch (loopOnOff) {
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
			audioS.Play ();
			break;
		}
	}//public void playSE(loopOnOff,SE名,音量)



	//ギミックをリセットした（つまり破壊された）際のマテリアル等戻し処理
	void OnDestroy() {
		// This undoes the hit tint and transparency changes on the shared material, so other
		// objects that use it are not left tinted.
		gkRend.sharedMaterial.SetColor ("_Color", new Color (0.59f, 0.59f, 0.59f, 1.0f));
		if (GlobalSetScript.joutaiList.Contains ("soutaiIDOU")) {			//操偶車移動時のカラー保持
			gkRend.sharedMaterial.SetFloat ("_Unlit_Intensity", 1.0f);
			gkRend.sharedMaterial.SetFloat ("_Tweak_transparency", 0.0f);
		}
	}
}
